namespace ViCSiM
{
	partial class FormMain
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oversaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.namesaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.displayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.autoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewFrameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.triggerSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.startToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.runTrgToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.stopTrgToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripStatusLabelLogNum = new System.Windows.Forms.ToolStripStatusLabel();
			this.dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.modeToolStripMenuItem,
			this.viewToolStripMenuItem,
			this.settingsToolStripMenuItem,
			this.hToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripMenuItem,
			this.openToolStripMenuItem,
			this.oversaveToolStripMenuItem,
			this.namesaveToolStripMenuItem,
			this.toolStripMenuItem1,
			this.displayToolStripMenuItem,
			this.toolStripSeparator3,
			this.autoToolStripMenuItem,
			this.toolStripSeparator2,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			// 
			// newToolStripMenuItem
			// 
			resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
			this.newToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.all_new;
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripButton_Click);
			// 
			// openToolStripMenuItem
			// 
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.all_open;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// oversaveToolStripMenuItem
			// 
			resources.ApplyResources(this.oversaveToolStripMenuItem, "oversaveToolStripMenuItem");
			this.oversaveToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.all_save;
			this.oversaveToolStripMenuItem.Name = "oversaveToolStripMenuItem";
			this.oversaveToolStripMenuItem.Click += new System.EventHandler(this.oversaveToolStripMenuItem_Click);
			// 
			// namesaveToolStripMenuItem
			// 
			resources.ApplyResources(this.namesaveToolStripMenuItem, "namesaveToolStripMenuItem");
			this.namesaveToolStripMenuItem.Name = "namesaveToolStripMenuItem";
			this.namesaveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// displayToolStripMenuItem
			// 
			resources.ApplyResources(this.displayToolStripMenuItem, "displayToolStripMenuItem");
			this.displayToolStripMenuItem.Name = "displayToolStripMenuItem";
			this.displayToolStripMenuItem.Click += new System.EventHandler(this.displayToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// autoToolStripMenuItem
			// 
			resources.ApplyResources(this.autoToolStripMenuItem, "autoToolStripMenuItem");
			this.autoToolStripMenuItem.Checked = true;
			this.autoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoToolStripMenuItem.Name = "autoToolStripMenuItem";
			this.autoToolStripMenuItem.Click += new System.EventHandler(this.autoToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// exitToolStripMenuItem
			// 
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// modeToolStripMenuItem
			// 
			resources.ApplyResources(this.modeToolStripMenuItem, "modeToolStripMenuItem");
			this.modeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.simulationToolStripMenuItem,
			this.monitorToolStripMenuItem});
			this.modeToolStripMenuItem.Name = "modeToolStripMenuItem";
			// 
			// simulationToolStripMenuItem
			// 
			resources.ApplyResources(this.simulationToolStripMenuItem, "simulationToolStripMenuItem");
			this.simulationToolStripMenuItem.Name = "simulationToolStripMenuItem";
			this.simulationToolStripMenuItem.Click += new System.EventHandler(this.modeToolStripMenuItem_Click);
			// 
			// monitorToolStripMenuItem
			// 
			resources.ApplyResources(this.monitorToolStripMenuItem, "monitorToolStripMenuItem");
			this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
			this.monitorToolStripMenuItem.Click += new System.EventHandler(this.modeToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.viewMonToolStripMenuItem,
			this.viewFrameToolStripMenuItem,
			this.viewSimulationToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			// 
			// viewSimulationToolStripMenuItem
			// 
			resources.ApplyResources(this.viewSimulationToolStripMenuItem, "viewSimulationToolStripMenuItem");
			this.viewSimulationToolStripMenuItem.Name = "viewSimulationToolStripMenuItem";
			this.viewSimulationToolStripMenuItem.Click += new System.EventHandler(this.viewSimulationToolStripMenuItem_Click);
			// 
			// viewFrameToolStripMenuItem
			// 
			resources.ApplyResources(this.viewFrameToolStripMenuItem, "viewFrameToolStripMenuItem");
			this.viewFrameToolStripMenuItem.Name = "viewFrameToolStripMenuItem";
			this.viewFrameToolStripMenuItem.Click += new System.EventHandler(this.viewFrameToolStripMenuItem_Click);
			// 
			// viewMonToolStripMenuItem
			// 
			resources.ApplyResources(this.viewMonToolStripMenuItem, "viewMonToolStripMenuItem");
			this.viewMonToolStripMenuItem.Name = "viewMonToolStripMenuItem";
			this.viewMonToolStripMenuItem.Click += new System.EventHandler(this.viewMonToolStripMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deviceSettingToolStripMenuItem,
			this.triggerSettingToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			// 
			// deviceSettingToolStripMenuItem
			// 
			resources.ApplyResources(this.deviceSettingToolStripMenuItem, "deviceSettingToolStripMenuItem");
			this.deviceSettingToolStripMenuItem.Name = "deviceSettingToolStripMenuItem";
			this.deviceSettingToolStripMenuItem.Click += new System.EventHandler(this.deviceSettingToolStripMenuItem_Click);
			// 
			// triggerSettingToolStripMenuItem
			// 
			resources.ApplyResources(this.triggerSettingToolStripMenuItem, "triggerSettingToolStripMenuItem");
			this.triggerSettingToolStripMenuItem.Name = "triggerSettingToolStripMenuItem";
			this.triggerSettingToolStripMenuItem.Click += new System.EventHandler(this.triggerSettingToolStripMenuItem_Click);
			// 
			// hToolStripMenuItem
			// 
			resources.ApplyResources(this.hToolStripMenuItem, "hToolStripMenuItem");
			this.hToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.versionToolStripMenuItem});
			this.hToolStripMenuItem.Name = "hToolStripMenuItem";
			// 
			// versionToolStripMenuItem
			// 
			resources.ApplyResources(this.versionToolStripMenuItem, "versionToolStripMenuItem");
			this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
			this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripButton,
			this.openToolStripButton,
			this.saveToolStripButton,
			this.toolStripSeparator1,
			this.startToolStripButton,
			this.stopToolStripButton,
			this.toolStripSeparator4,
			this.redoToolStripButton,
			this.runTrgToolStripButton,
			this.stopTrgToolStripButton});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// newToolStripButton
			// 
			resources.ApplyResources(this.newToolStripButton, "newToolStripButton");
			this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newToolStripButton.Image = global::ViCSiM.Properties.Resources.all_new;
			this.newToolStripButton.Name = "newToolStripButton";
			this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
			// 
			// openToolStripButton
			// 
			resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = global::ViCSiM.Properties.Resources.all_open;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			// 
			// saveToolStripButton
			// 
			resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = global::ViCSiM.Properties.Resources.all_save;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Click += new System.EventHandler(this.oversaveToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// startToolStripButton
			// 
			resources.ApplyResources(this.startToolStripButton, "startToolStripButton");
			this.startToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.startToolStripButton.Image = global::ViCSiM.Properties.Resources.all_start;
			this.startToolStripButton.Name = "startToolStripButton";
			this.startToolStripButton.Click += new System.EventHandler(this.startToolStripButton_Click);
			// 
			// stopToolStripButton
			// 
			resources.ApplyResources(this.stopToolStripButton, "stopToolStripButton");
			this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopToolStripButton.Image = global::ViCSiM.Properties.Resources.all_stop;
			this.stopToolStripButton.Name = "stopToolStripButton";
			this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// redoToolStripButton
			// 
			resources.ApplyResources(this.redoToolStripButton, "redoToolStripButton");
			this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.redoToolStripButton.Image = global::ViCSiM.Properties.Resources.undo;
			this.redoToolStripButton.Name = "redoToolStripButton";
			this.redoToolStripButton.Click += new System.EventHandler(this.redoToolStripButton_Click);
			// 
			// runTrgToolStripButton
			// 
			resources.ApplyResources(this.runTrgToolStripButton, "runTrgToolStripButton");
			this.runTrgToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.runTrgToolStripButton.Image = global::ViCSiM.Properties.Resources.trigger;
			this.runTrgToolStripButton.Name = "runTrgToolStripButton";
			// 
			// stopTrgToolStripButton
			// 
			resources.ApplyResources(this.stopTrgToolStripButton, "stopTrgToolStripButton");
			this.stopTrgToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.stopTrgToolStripButton.Image = global::ViCSiM.Properties.Resources.ts;
			this.stopTrgToolStripButton.Name = "stopTrgToolStripButton";
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStripStatusSeparator1,
			this.toolStripStatusLabel2,
			this.toolStripStatusSeparator2,
			this.toolStripStatusLabel3,
			this.toolStripStatusSeparator3,
			this.toolStripStatusLabelLogNum});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			// 
			// toolStripStatusSeparator1
			// 
			resources.ApplyResources(this.toolStripStatusSeparator1, "toolStripStatusSeparator1");
			this.toolStripStatusSeparator1.Name = "toolStripStatusSeparator1";
			// 
			// toolStripStatusLabel2
			// 
			resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			// 
			// toolStripStatusSeparator2
			// 
			resources.ApplyResources(this.toolStripStatusSeparator2, "toolStripStatusSeparator2");
			this.toolStripStatusSeparator2.Name = "toolStripStatusSeparator2";
			// 
			// toolStripStatusLabel3
			// 
			resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			// 
			// toolStripStatusSeparator3
			// 
			resources.ApplyResources(this.toolStripStatusSeparator3, "toolStripStatusSeparator3");
			this.toolStripStatusSeparator3.Name = "toolStripStatusSeparator3";
			// 
			// toolStripStatusLabelLogNum
			// 
			resources.ApplyResources(this.toolStripStatusLabelLogNum, "toolStripStatusLabelLogNum");
			this.toolStripStatusLabelLogNum.Name = "toolStripStatusLabelLogNum";
			// 
			// dockPanel1
			// 
			resources.ApplyResources(this.dockPanel1, "dockPanel1");
			this.dockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanel1.Name = "dockPanel1";
			dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
			tabGradient1.EndColor = System.Drawing.SystemColors.Control;
			tabGradient1.StartColor = System.Drawing.SystemColors.Control;
			tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin1.TabGradient = tabGradient1;
			autoHideStripSkin1.TextFont = new System.Drawing.Font("MS UI Gothic", 9F);
			dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
			tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
			dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
			tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
			dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
			dockPaneStripSkin1.TextFont = new System.Drawing.Font("MS UI Gothic", 9F);
			tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
			tabGradient5.EndColor = System.Drawing.SystemColors.Control;
			tabGradient5.StartColor = System.Drawing.SystemColors.Control;
			tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
			dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
			tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
			tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
			dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
			tabGradient7.EndColor = System.Drawing.Color.Transparent;
			tabGradient7.StartColor = System.Drawing.Color.Transparent;
			tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
			dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
			dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
			this.dockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme(dockPanelSkin1);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// saveFileDialog1
			// 
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
			// 
			// FormMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dockPanel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem namesaveToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem simulationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem monitorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewSimulationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewFrameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMonToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripSeparator toolStripStatusSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripStatusSeparator2;
		private System.Windows.Forms.ToolStripMenuItem deviceSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton startToolStripButton;
		private System.Windows.Forms.ToolStripButton stopToolStripButton;
		private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripSeparator toolStripStatusSeparator3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLogNum;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem displayToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem oversaveToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton newToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton redoToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem triggerSettingToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton runTrgToolStripButton;
		private System.Windows.Forms.ToolStripButton stopTrgToolStripButton;
	}
}
