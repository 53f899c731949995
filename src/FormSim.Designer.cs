using System;
using System.Windows.Forms;
using System.Drawing;

namespace ViCSiM
{
    partial class FormSim
    {
        #region ソース
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridView dataGridViewSim;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton startToolStripButton;
        private System.Windows.Forms.ToolStripButton currentToolStripButton;
        private System.Windows.Forms.ToolStripButton stopToolStripButton;
        private System.Windows.Forms.ToolStripButton stepToolStripButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton breakToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton newDataToolStripButton;
        private System.Windows.Forms.ToolStripButton importToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteDataToolStripButton;
        private System.Windows.Forms.Timer timerStatus;
        private System.Windows.Forms.ToolStripButton loopCountToolStripButton;
        private System.Windows.Forms.ToolStripButton loopDeleteToolStripButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripSplitButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripSplitButton;
        private System.Windows.Forms.ToolStripButton clearToolStripButton;
        private System.Windows.Forms.ImageList imageListCheck;
        private System.Windows.Forms.ToolStripButton insertCopiedToolStripButton;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem insertCopiedToolStripMenuItem;
        private ToolStripButton continueToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripButton insertToolStripButton;
        private ImageList imageListBreak;
        private ImageList imageListLoop;
        private ToolStripButton findToolStripButton;
        private ToolStripButton replaceToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSplitButton loopToolStripButton;
        private ToolStripMenuItem loopStartEndToolStripMenuItem;
        private ToolStripMenuItem loopDeleteToolStripMenuItem;
        private ToolStripMenuItem loopCountSettingToolStripMenuItem;
        private ToolStripButton upToolStripButton;
        private ToolStripButton downToolStripButton;
        private ToolStripMenuItem upToolStripMenuItem;
        private ToolStripMenuItem downToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSplitButton portToolSplitButton;
        private ToolStripButton exportToolStripButton;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;


        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSim));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.portToolSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.continueToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.currentToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stepToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.breakToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.loopToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.loopStartEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopCountSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loopDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.loopCountToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.newDataToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.insertToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripSplitButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripSplitButton = new System.Windows.Forms.ToolStripButton();
            this.insertCopiedToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteDataToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.downToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.replaceToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewSim = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.imageListCheck = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertCopiedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListBreak = new System.Windows.Forms.ImageList(this.components);
            this.imageListLoop = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSim)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.portToolSplitButton,
            this.importToolStripButton,
            this.exportToolStripButton,
            this.toolStripSeparator1,
            this.startToolStripButton,
            this.continueToolStripButton,
            this.currentToolStripButton,
            this.stopToolStripButton,
            this.stepToolStripButton,
            this.toolStripSeparator2,
            this.breakToolStripButton,
            this.loopToolStripButton,
            this.loopDeleteToolStripButton,
            this.loopCountToolStripButton,
            this.toolStripSeparator3,
            this.newDataToolStripButton,
            this.insertToolStripButton,
            this.cutToolStripButton,
            this.copyToolStripSplitButton,
            this.pasteToolStripSplitButton,
            this.insertCopiedToolStripButton,
            this.deleteDataToolStripButton,
            this.toolStripSeparator8,
            this.upToolStripButton,
            this.downToolStripButton,
            this.toolStripSeparator6,
            this.findToolStripButton,
            this.replaceToolStripButton,
            this.toolStripSeparator9,
            this.toolStripSeparator10,
            this.clearToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::ViCSiM.Properties.Resources.open;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::ViCSiM.Properties.Resources.save;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // portToolSplitButton
            // 
            this.portToolSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.portToolSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.portToolSplitButton.Image = global::ViCSiM.Properties.Resources.import;
            resources.ApplyResources(this.portToolSplitButton, "portToolSplitButton");
            this.portToolSplitButton.Name = "portToolSplitButton";
            this.portToolSplitButton.ButtonClick += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.import;
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.export;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // importToolStripButton
            // 
            this.importToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importToolStripButton.Image = global::ViCSiM.Properties.Resources.import;
            resources.ApplyResources(this.importToolStripButton, "importToolStripButton");
            this.importToolStripButton.Name = "importToolStripButton";
            this.importToolStripButton.Click += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportToolStripButton.Image = global::ViCSiM.Properties.Resources.export;
            resources.ApplyResources(this.exportToolStripButton, "exportToolStripButton");
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // startToolStripButton
            // 
            this.startToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_start_top;
            resources.ApplyResources(this.startToolStripButton, "startToolStripButton");
            this.startToolStripButton.Name = "startToolStripButton";
            this.startToolStripButton.Click += new System.EventHandler(this.startToolStripButton_Click);
            // 
            // continueToolStripButton
            // 
            this.continueToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.continueToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_continue;
            resources.ApplyResources(this.continueToolStripButton, "continueToolStripButton");
            this.continueToolStripButton.Name = "continueToolStripButton";
            this.continueToolStripButton.Click += new System.EventHandler(this.continueToolStripButton_Click);
            // 
            // currentToolStripButton
            // 
            this.currentToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.currentToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_start_cur;
            resources.ApplyResources(this.currentToolStripButton, "currentToolStripButton");
            this.currentToolStripButton.Name = "currentToolStripButton";
            this.currentToolStripButton.Click += new System.EventHandler(this.currentToolStripButton_Click);
            // 
            // stopToolStripButton
            // 
            this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_stop;
            resources.ApplyResources(this.stopToolStripButton, "stopToolStripButton");
            this.stopToolStripButton.Name = "stopToolStripButton";
            this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
            // 
            // stepToolStripButton
            // 
            this.stepToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stepToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_step;
            resources.ApplyResources(this.stepToolStripButton, "stepToolStripButton");
            this.stepToolStripButton.Name = "stepToolStripButton";
            this.stepToolStripButton.Click += new System.EventHandler(this.stepToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // breakToolStripButton
            // 
            this.breakToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.breakToolStripButton.Image = global::ViCSiM.Properties.Resources.break_point;
            resources.ApplyResources(this.breakToolStripButton, "breakToolStripButton");
            this.breakToolStripButton.Name = "breakToolStripButton";
            this.breakToolStripButton.Click += new System.EventHandler(this.breakToolStripButton_Click);
            // 
            // loopToolStripButton
            // 
            this.loopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loopToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loopStartEndToolStripMenuItem,
            this.loopDeleteToolStripMenuItem,
            this.loopCountSettingToolStripMenuItem});
            this.loopToolStripButton.Image = global::ViCSiM.Properties.Resources.loop;
            resources.ApplyResources(this.loopToolStripButton, "loopToolStripButton");
            this.loopToolStripButton.Name = "loopToolStripButton";
            this.loopToolStripButton.ButtonClick += new System.EventHandler(this.loopToolStripButton_Click);
            // 
            // loopStartEndToolStripMenuItem
            // 
            this.loopStartEndToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.loop;
            this.loopStartEndToolStripMenuItem.Name = "loopStartEndToolStripMenuItem";
            resources.ApplyResources(this.loopStartEndToolStripMenuItem, "loopStartEndToolStripMenuItem");
            this.loopStartEndToolStripMenuItem.Click += new System.EventHandler(this.loopToolStripButton_Click);
            // 
            // loopDeleteToolStripMenuItem
            // 
            this.loopDeleteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.loop_delete;
            this.loopDeleteToolStripMenuItem.Name = "loopDeleteToolStripMenuItem";
            resources.ApplyResources(this.loopDeleteToolStripMenuItem, "loopDeleteToolStripMenuItem");
            this.loopDeleteToolStripMenuItem.Click += new System.EventHandler(this.loopDeleteToolStripButton_Click);
            // 
            // loopCountSettingToolStripMenuItem
            // 
            this.loopCountSettingToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.loop_count;
            this.loopCountSettingToolStripMenuItem.Name = "loopCountSettingToolStripMenuItem";
            resources.ApplyResources(this.loopCountSettingToolStripMenuItem, "loopCountSettingToolStripMenuItem");
            this.loopCountSettingToolStripMenuItem.Click += new System.EventHandler(this.loopCountToolStripButton_Click);
            // 
            // loopDeleteToolStripButton
            // 
            this.loopDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loopDeleteToolStripButton.Image = global::ViCSiM.Properties.Resources.loop_delete;
            resources.ApplyResources(this.loopDeleteToolStripButton, "loopDeleteToolStripButton");
            this.loopDeleteToolStripButton.Name = "loopDeleteToolStripButton";
            this.loopDeleteToolStripButton.Click += new System.EventHandler(this.loopDeleteToolStripButton_Click);
            // 
            // loopCountToolStripButton
            // 
            this.loopCountToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loopCountToolStripButton.Image = global::ViCSiM.Properties.Resources.loop_count;
            resources.ApplyResources(this.loopCountToolStripButton, "loopCountToolStripButton");
            this.loopCountToolStripButton.Name = "loopCountToolStripButton";
            this.loopCountToolStripButton.Click += new System.EventHandler(this.loopCountToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // newDataToolStripButton
            // 
            this.newDataToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newDataToolStripButton.Image = global::ViCSiM.Properties.Resources.sim_new2;
            resources.ApplyResources(this.newDataToolStripButton, "newDataToolStripButton");
            this.newDataToolStripButton.Name = "newDataToolStripButton";
            this.newDataToolStripButton.Click += new System.EventHandler(this.newDataToolStripButton_Click);
            // 
            // insertToolStripButton
            // 
            this.insertToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertToolStripButton.Image = global::ViCSiM.Properties.Resources.insert_new;
            this.insertToolStripButton.Name = "insertToolStripButton";
            resources.ApplyResources(this.insertToolStripButton, "insertToolStripButton");
            this.insertToolStripButton.Click += new System.EventHandler(this.insertToolStripButton_Click);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = global::ViCSiM.Properties.Resources.cut;
            resources.ApplyResources(this.cutToolStripButton, "cutToolStripButton");
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripSplitButton
            // 
            this.copyToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripSplitButton.Image = global::ViCSiM.Properties.Resources.copy;
            resources.ApplyResources(this.copyToolStripSplitButton, "copyToolStripSplitButton");
            this.copyToolStripSplitButton.Name = "copyToolStripSplitButton";
            this.copyToolStripSplitButton.Click += new System.EventHandler(this.copyToolStripSplitButton_Click);
            // 
            // pasteToolStripSplitButton
            // 
            this.pasteToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripSplitButton.Image = global::ViCSiM.Properties.Resources.paste;
            resources.ApplyResources(this.pasteToolStripSplitButton, "pasteToolStripSplitButton");
            this.pasteToolStripSplitButton.Name = "pasteToolStripSplitButton";
            this.pasteToolStripSplitButton.Click += new System.EventHandler(this.pasteToolStripSplitButton_Click);
            // 
            // insertCopiedToolStripButton
            // 
            this.insertCopiedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertCopiedToolStripButton.Image = global::ViCSiM.Properties.Resources.insert;
            resources.ApplyResources(this.insertCopiedToolStripButton, "insertCopiedToolStripButton");
            this.insertCopiedToolStripButton.Name = "insertCopiedToolStripButton";
            this.insertCopiedToolStripButton.Click += new System.EventHandler(this.insertCopiedToolStripButton_Click);
            // 
            // deleteDataToolStripButton
            // 
            this.deleteDataToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteDataToolStripButton.Image = global::ViCSiM.Properties.Resources.delete;
            resources.ApplyResources(this.deleteDataToolStripButton, "deleteDataToolStripButton");
            this.deleteDataToolStripButton.Name = "deleteDataToolStripButton";
            this.deleteDataToolStripButton.Click += new System.EventHandler(this.deleteDataToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // upToolStripButton
            // 
            this.upToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.upToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_up;
            resources.ApplyResources(this.upToolStripButton, "upToolStripButton");
            this.upToolStripButton.Name = "upToolStripButton";
            this.upToolStripButton.Click += new System.EventHandler(this.upToolStripButton_Click);
            // 
            // downToolStripButton
            // 
            this.downToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.downToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_down;
            resources.ApplyResources(this.downToolStripButton, "downToolStripButton");
            this.downToolStripButton.Name = "downToolStripButton";
            this.downToolStripButton.Click += new System.EventHandler(this.downToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.findToolStripButton.Image = global::ViCSiM.Properties.Resources.find;
            resources.ApplyResources(this.findToolStripButton, "findToolStripButton");
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Click += new System.EventHandler(this.findToolStripButton_Click);
            // 
            // replaceToolStripButton
            // 
            this.replaceToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.replaceToolStripButton.Image = global::ViCSiM.Properties.Resources.replace;
            resources.ApplyResources(this.replaceToolStripButton, "replaceToolStripButton");
            this.replaceToolStripButton.Name = "replaceToolStripButton";
            this.replaceToolStripButton.Click += new System.EventHandler(this.replaceToolStripButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // clearToolStripButton
            // 
            this.clearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clearToolStripButton.Image = global::ViCSiM.Properties.Resources.clear;
            resources.ApplyResources(this.clearToolStripButton, "clearToolStripButton");
            this.clearToolStripButton.Name = "clearToolStripButton";
            this.clearToolStripButton.Click += new System.EventHandler(this.clearToolStripButton_Click);
            // 
            // dataGridViewSim
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSim.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSim.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSim, "dataGridViewSim");
            this.dataGridViewSim.Name = "dataGridViewSim";
            this.dataGridViewSim.RowTemplate.Height = 21;
            this.dataGridViewSim.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSim_CellMouseDoubleClick);
            this.dataGridViewSim.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSim_CellMouseDown);
            this.dataGridViewSim.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSim_CellMouseUp);
            this.dataGridViewSim.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewSim_KeyDown);
            this.dataGridViewSim.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSim_MouseDown);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timerStatus
            // 
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // imageListCheck
            // 
            this.imageListCheck.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCheck.ImageStream")));
            this.imageListCheck.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCheck.Images.SetKeyName(0, "simcheck_disable.png");
            this.imageListCheck.Images.SetKeyName(1, "simcheck_enable.png");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.toolStripSeparator4,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.insertCopiedToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator5,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.toolStripSeparator7,
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.sim_new2;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newDataToolStripButton_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.insert_new;
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            resources.ApplyResources(this.insertToolStripMenuItem, "insertToolStripMenuItem");
            this.insertToolStripMenuItem.Click += new System.EventHandler(this.insertToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.cut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripSplitButton_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripSplitButton_Click);
            // 
            // insertCopiedToolStripMenuItem
            // 
            this.insertCopiedToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.insert;
            this.insertCopiedToolStripMenuItem.Name = "insertCopiedToolStripMenuItem";
            resources.ApplyResources(this.insertCopiedToolStripMenuItem, "insertCopiedToolStripMenuItem");
            this.insertCopiedToolStripMenuItem.Click += new System.EventHandler(this.insertCopiedToolStripButton_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteDataToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_up;
            this.upToolStripMenuItem.Name = "upToolStripMenuItem";
            resources.ApplyResources(this.upToolStripMenuItem, "upToolStripMenuItem");
            this.upToolStripMenuItem.Click += new System.EventHandler(this.upToolStripButton_Click);
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_down;
            this.downToolStripMenuItem.Name = "downToolStripMenuItem";
            resources.ApplyResources(this.downToolStripMenuItem, "downToolStripMenuItem");
            this.downToolStripMenuItem.Click += new System.EventHandler(this.downToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.find;
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            resources.ApplyResources(this.findToolStripMenuItem, "findToolStripMenuItem");
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripButton_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.replace;
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            resources.ApplyResources(this.replaceToolStripMenuItem, "replaceToolStripMenuItem");
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripButton_Click);
            // 
            // imageListBreak
            // 
            this.imageListBreak.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBreak.ImageStream")));
            this.imageListBreak.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBreak.Images.SetKeyName(0, "Break");
            this.imageListBreak.Images.SetKeyName(1, "Run");
            this.imageListBreak.Images.SetKeyName(2, "RunBreak");
            // 
            // imageListLoop
            // 
            this.imageListLoop.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLoop.ImageStream")));
            this.imageListLoop.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLoop.Images.SetKeyName(0, "loop_start.png");
            this.imageListLoop.Images.SetKeyName(1, "loop_end.png");
            // 
            // FormSim
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dataGridViewSim);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormSim";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSim_FormClosing);
            this.Load += new System.EventHandler(this.FormSim_Load);
            this.VisibleChanged += new System.EventHandler(this.FormSim_VisibleChanged);
            this.Resize += new System.EventHandler(this.FormSim_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSim)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
