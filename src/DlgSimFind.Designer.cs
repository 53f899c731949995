namespace ViCSiM
{
    partial class DlgSimFind
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSimFind));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripform = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelCondData = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCondEnaData = new System.Windows.Forms.Panel();
            this.comboBoxEnableSimData = new System.Windows.Forms.ComboBox();
            this.checkBoxEnableSimData = new System.Windows.Forms.CheckBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.condViewControl = new CondViewControl();
            this.panelCondWaitLabel = new System.Windows.Forms.Panel();
            this.labelWaitUt = new System.Windows.Forms.Label();
            this.checkBoxWait = new System.Windows.Forms.CheckBox();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.checkBoxLabel = new System.Windows.Forms.CheckBox();
            this.textBoxWait = new System.Windows.Forms.TextBox();
            this.textBoxRes = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.panelCondTitle = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxCondTitleLine = new System.Windows.Forms.GroupBox();
            this.panelCondMsg = new System.Windows.Forms.Panel();
            this.flowLayoutPanelCondTitleMsg = new System.Windows.Forms.FlowLayoutPanel();
            this.panelResult = new System.Windows.Forms.Panel();
            this.labelResult = new System.Windows.Forms.Label();
            this.groupBoxResultLine = new System.Windows.Forms.GroupBox();
            this.dataGridViewRes = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanelCond = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelResultPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelCondAll = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelAll = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelResult = new System.Windows.Forms.FlowLayoutPanel();
            this.panelButton = new System.Windows.Forms.Panel();
            this.contextMenuStripform.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.flowLayoutPanelCondData.SuspendLayout();
            this.panelCondEnaData.SuspendLayout();
            this.panelCondWaitLabel.SuspendLayout();
            this.panelCondTitle.SuspendLayout();
            this.panelCondMsg.SuspendLayout();
            this.flowLayoutPanelCondTitleMsg.SuspendLayout();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).BeginInit();
            this.flowLayoutPanelCond.SuspendLayout();
            this.flowLayoutPanelResultPanel.SuspendLayout();
            this.flowLayoutPanelCondAll.SuspendLayout();
            this.flowLayoutPanelAll.SuspendLayout();
            this.flowLayoutPanelResult.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripform
            // 
            this.contextMenuStripform.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripMenuItem});
            this.contextMenuStripform.Name = "contextMenuStripform";
            resources.ApplyResources(this.contextMenuStripform, "contextMenuStripform");
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // groupBoxData
            // 
            resources.ApplyResources(this.groupBoxData, "groupBoxData");
            this.groupBoxData.Controls.Add(this.flowLayoutPanelCondData);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.TabStop = false;
            // 
            // flowLayoutPanelCondData
            // 
            resources.ApplyResources(this.flowLayoutPanelCondData, "flowLayoutPanelCondData");
            this.flowLayoutPanelCondData.Controls.Add(this.panelCondEnaData);
            this.flowLayoutPanelCondData.Controls.Add(this.elementHost1);
            this.flowLayoutPanelCondData.Controls.Add(this.panelCondWaitLabel);
            this.flowLayoutPanelCondData.Name = "flowLayoutPanelCondData";
            // 
            // panelCondEnaData
            // 
            resources.ApplyResources(this.panelCondEnaData, "panelCondEnaData");
            this.panelCondEnaData.Controls.Add(this.comboBoxEnableSimData);
            this.panelCondEnaData.Controls.Add(this.checkBoxEnableSimData);
            this.panelCondEnaData.Name = "panelCondEnaData";
            // 
            // comboBoxEnableSimData
            // 
            this.comboBoxEnableSimData.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxEnableSimData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnableSimData.ForeColor = System.Drawing.SystemColors.WindowText;
            this.comboBoxEnableSimData.FormattingEnabled = true;
            this.comboBoxEnableSimData.Items.AddRange(new object[] {
            resources.GetString("comboBoxEnableSimData.Items"),
            resources.GetString("comboBoxEnableSimData.Items1")});
            resources.ApplyResources(this.comboBoxEnableSimData, "comboBoxEnableSimData");
            this.comboBoxEnableSimData.Name = "comboBoxEnableSimData";
            // 
            // checkBoxEnableSimData
            // 
            resources.ApplyResources(this.checkBoxEnableSimData, "checkBoxEnableSimData");
            this.checkBoxEnableSimData.Name = "checkBoxEnableSimData";
            this.checkBoxEnableSimData.UseVisualStyleBackColor = true;
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.condViewControl;
            // 
            // panelCondWaitLabel
            // 
            resources.ApplyResources(this.panelCondWaitLabel, "panelCondWaitLabel");
            this.panelCondWaitLabel.Controls.Add(this.labelWaitUt);
            this.panelCondWaitLabel.Controls.Add(this.checkBoxWait);
            this.panelCondWaitLabel.Controls.Add(this.textBoxLabel);
            this.panelCondWaitLabel.Controls.Add(this.checkBoxLabel);
            this.panelCondWaitLabel.Controls.Add(this.textBoxWait);
            this.panelCondWaitLabel.Name = "panelCondWaitLabel";
            // 
            // labelWaitUt
            // 
            resources.ApplyResources(this.labelWaitUt, "labelWaitUt");
            this.labelWaitUt.Name = "labelWaitUt";
            // 
            // checkBoxWait
            // 
            resources.ApplyResources(this.checkBoxWait, "checkBoxWait");
            this.checkBoxWait.Name = "checkBoxWait";
            this.checkBoxWait.UseVisualStyleBackColor = true;
            // 
            // textBoxLabel
            // 
            resources.ApplyResources(this.textBoxLabel, "textBoxLabel");
            this.textBoxLabel.Name = "textBoxLabel";
            // 
            // checkBoxLabel
            // 
            resources.ApplyResources(this.checkBoxLabel, "checkBoxLabel");
            this.checkBoxLabel.Name = "checkBoxLabel";
            this.checkBoxLabel.UseVisualStyleBackColor = true;
            // 
            // textBoxWait
            // 
            resources.ApplyResources(this.textBoxWait, "textBoxWait");
            this.textBoxWait.Name = "textBoxWait";
            this.textBoxWait.Leave += new System.EventHandler(this.textBoxWait_Leave);
            // 
            // textBoxRes
            // 
            this.textBoxRes.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxRes, "textBoxRes");
            this.textBoxRes.Name = "textBoxRes";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonFind
            // 
            resources.ApplyResources(this.buttonFind, "buttonFind");
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // panelCondTitle
            // 
            resources.ApplyResources(this.panelCondTitle, "panelCondTitle");
            this.panelCondTitle.Controls.Add(this.label1);
            this.panelCondTitle.Controls.Add(this.groupBoxCondTitleLine);
            this.panelCondTitle.Name = "panelCondTitle";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBoxCondTitleLine
            // 
            resources.ApplyResources(this.groupBoxCondTitleLine, "groupBoxCondTitleLine");
            this.groupBoxCondTitleLine.Name = "groupBoxCondTitleLine";
            this.groupBoxCondTitleLine.TabStop = false;
            // 
            // panelCondMsg
            // 
            resources.ApplyResources(this.panelCondMsg, "panelCondMsg");
            this.panelCondMsg.Controls.Add(this.label5);
            this.panelCondMsg.Controls.Add(this.label2);
            this.panelCondMsg.Name = "panelCondMsg";
            // 
            // flowLayoutPanelCondTitleMsg
            // 
            resources.ApplyResources(this.flowLayoutPanelCondTitleMsg, "flowLayoutPanelCondTitleMsg");
            this.flowLayoutPanelCondTitleMsg.Controls.Add(this.panelCondTitle);
            this.flowLayoutPanelCondTitleMsg.Controls.Add(this.panelCondMsg);
            this.flowLayoutPanelCondTitleMsg.Name = "flowLayoutPanelCondTitleMsg";
            // 
            // panelResult
            // 
            resources.ApplyResources(this.panelResult, "panelResult");
            this.panelResult.Controls.Add(this.labelResult);
            this.panelResult.Controls.Add(this.groupBoxResultLine);
            this.panelResult.Name = "panelResult";
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // groupBoxResultLine
            // 
            resources.ApplyResources(this.groupBoxResultLine, "groupBoxResultLine");
            this.groupBoxResultLine.Name = "groupBoxResultLine";
            this.groupBoxResultLine.TabStop = false;
            // 
            // dataGridViewRes
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewRes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewRes, "dataGridViewRes");
            this.dataGridViewRes.Name = "dataGridViewRes";
            this.dataGridViewRes.RowTemplate.Height = 21;
            this.dataGridViewRes.SelectionChanged += new System.EventHandler(this.dataGridViewRes_SelectionChanged);
            // 
            // flowLayoutPanelCond
            // 
            resources.ApplyResources(this.flowLayoutPanelCond, "flowLayoutPanelCond");
            this.flowLayoutPanelCond.Controls.Add(this.flowLayoutPanelCondTitleMsg);
            this.flowLayoutPanelCond.Controls.Add(this.groupBoxData);
            this.flowLayoutPanelCond.Name = "flowLayoutPanelCond";
            // 
            // flowLayoutPanelResultPanel
            // 
            resources.ApplyResources(this.flowLayoutPanelResultPanel, "flowLayoutPanelResultPanel");
            this.flowLayoutPanelResultPanel.Controls.Add(this.panelResult);
            this.flowLayoutPanelResultPanel.Name = "flowLayoutPanelResultPanel";
            // 
            // flowLayoutPanelCondAll
            // 
            resources.ApplyResources(this.flowLayoutPanelCondAll, "flowLayoutPanelCondAll");
            this.flowLayoutPanelCondAll.Controls.Add(this.flowLayoutPanelCond);
            this.flowLayoutPanelCondAll.Name = "flowLayoutPanelCondAll";
            // 
            // flowLayoutPanelAll
            // 
            resources.ApplyResources(this.flowLayoutPanelAll, "flowLayoutPanelAll");
            this.flowLayoutPanelAll.Controls.Add(this.flowLayoutPanelCondAll);
            this.flowLayoutPanelAll.Controls.Add(this.flowLayoutPanelResult);
            this.flowLayoutPanelAll.Name = "flowLayoutPanelAll";
            // 
            // flowLayoutPanelResult
            // 
            resources.ApplyResources(this.flowLayoutPanelResult, "flowLayoutPanelResult");
            this.flowLayoutPanelResult.Controls.Add(this.panelButton);
            this.flowLayoutPanelResult.Controls.Add(this.flowLayoutPanelResultPanel);
            this.flowLayoutPanelResult.Controls.Add(this.dataGridViewRes);
            this.flowLayoutPanelResult.Name = "flowLayoutPanelResult";
            // 
            // panelButton
            // 
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Controls.Add(this.buttonFind);
            this.panelButton.Controls.Add(this.textBoxRes);
            this.panelButton.Controls.Add(this.buttonClose);
            this.panelButton.Name = "panelButton";
            // 
            // DlgSimFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelAll);
            this.ContextMenuStrip = this.contextMenuStripform;
            this.KeyPreview = true;
            this.Name = "DlgSimFind";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DlgSimFind_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgSimFind_FormClosed);
            this.contextMenuStripform.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxData.PerformLayout();
            this.flowLayoutPanelCondData.ResumeLayout(false);
            this.flowLayoutPanelCondData.PerformLayout();
            this.panelCondEnaData.ResumeLayout(false);
            this.panelCondEnaData.PerformLayout();
            this.panelCondWaitLabel.ResumeLayout(false);
            this.panelCondWaitLabel.PerformLayout();
            this.panelCondTitle.ResumeLayout(false);
            this.panelCondTitle.PerformLayout();
            this.panelCondMsg.ResumeLayout(false);
            this.panelCondMsg.PerformLayout();
            this.flowLayoutPanelCondTitleMsg.ResumeLayout(false);
            this.flowLayoutPanelCondTitleMsg.PerformLayout();
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).EndInit();
            this.flowLayoutPanelCond.ResumeLayout(false);
            this.flowLayoutPanelCond.PerformLayout();
            this.flowLayoutPanelResultPanel.ResumeLayout(false);
            this.flowLayoutPanelResultPanel.PerformLayout();
            this.flowLayoutPanelCondAll.ResumeLayout(false);
            this.flowLayoutPanelCondAll.PerformLayout();
            this.flowLayoutPanelAll.ResumeLayout(false);
            this.flowLayoutPanelAll.PerformLayout();
            this.flowLayoutPanelResult.ResumeLayout(false);
            this.flowLayoutPanelResult.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.panelButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStripform;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.Label labelWaitUt;
        private System.Windows.Forms.TextBox textBoxLabel;
        private System.Windows.Forms.TextBox textBoxWait;
        private System.Windows.Forms.CheckBox checkBoxLabel;
        private System.Windows.Forms.CheckBox checkBoxWait;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private CondViewControl condViewControl;
        private System.Windows.Forms.TextBox textBoxRes;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.CheckBox checkBoxEnableSimData;
        private System.Windows.Forms.ComboBox comboBoxEnableSimData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCondData;
        private System.Windows.Forms.Panel panelCondEnaData;
        private System.Windows.Forms.Panel panelCondWaitLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCondTitleMsg;
        private System.Windows.Forms.Panel panelCondTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxCondTitleLine;
        private System.Windows.Forms.Panel panelCondMsg;
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.GroupBox groupBoxResultLine;
        private System.Windows.Forms.DataGridView dataGridViewRes;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCond;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelResultPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCondAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelResult;
        private System.Windows.Forms.Panel panelButton;
    }
}
