namespace ViCSiM
{
    partial class DlgLogSettings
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLogSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.contextMenuStripGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.graphCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphDataCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphDataPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.graphUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabAlarm = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxAlarm = new System.Windows.Forms.CheckBox();
            this.dataGridViewAlarm = new System.Windows.Forms.DataGridView();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxGraph = new System.Windows.Forms.CheckBox();
            this.dataGridViewGraph = new System.Windows.Forms.DataGridView();
            this.groupBoxGraph = new System.Windows.Forms.GroupBox();
            this.buttonCursor1 = new System.Windows.Forms.Button();
            this.buttonCursor2 = new System.Windows.Forms.Button();
            this.labelCursor2 = new System.Windows.Forms.Label();
            this.labelCursor1 = new System.Windows.Forms.Label();
            this.labelXUnit = new System.Windows.Forms.Label();
            this.comboBoxXWidth = new System.Windows.Forms.ComboBox();
            this.labelXWidth = new System.Windows.Forms.Label();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxLogOutputType = new System.Windows.Forms.ComboBox();
            this.buttonLogOutputPath = new System.Windows.Forms.Button();
            this.textBoxLogOutputPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxLogOutput = new System.Windows.Forms.CheckBox();
            this.groupBoxLogImage = new System.Windows.Forms.GroupBox();
            this.panelImage = new System.Windows.Forms.Panel();
            this.dataGridViewImage = new System.Windows.Forms.DataGridView();
            this.groupBoxLogColor = new System.Windows.Forms.GroupBox();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTxBack = new System.Windows.Forms.Button();
            this.buttonErrorBack = new System.Windows.Forms.Button();
            this.buttonRxBack = new System.Windows.Forms.Button();
            this.buttonTxFore = new System.Windows.Forms.Button();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.labelTx = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.labelRx = new System.Windows.Forms.Label();
            this.labelForeColor = new System.Windows.Forms.Label();
            this.buttonRxFore = new System.Windows.Forms.Button();
            this.buttonErrorFore = new System.Windows.Forms.Button();
            this.groupBoxLogMode = new System.Windows.Forms.GroupBox();
            this.checkBoxStatus = new System.Windows.Forms.CheckBox();
            this.checkBoxId = new System.Windows.Forms.CheckBox();
            this.numericUpDownLine = new System.Windows.Forms.NumericUpDown();
            this.labelLinesUnit = new System.Windows.Forms.Label();
            this.labelLines = new System.Windows.Forms.Label();
            this.checkBoxDt = new System.Windows.Forms.CheckBox();
            this.tabItems = new System.Windows.Forms.TabControl();
            this.tabOption = new System.Windows.Forms.TabPage();
            this.checkBoxDuringRun = new System.Windows.Forms.CheckBox();
            this.checkBoxProjectOpenRun = new System.Windows.Forms.CheckBox();
            this.contextMenuStripAlarm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alarmCutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDataCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDataPasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.alarmUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panelButton.SuspendLayout();
            this.contextMenuStripGraph.SuspendLayout();
            this.tabAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarm)).BeginInit();
            this.tabGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGraph)).BeginInit();
            this.groupBoxGraph.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxLogImage.SuspendLayout();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImage)).BeginInit();
            this.groupBoxLogColor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxLogMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).BeginInit();
            this.tabItems.SuspendLayout();
            this.tabOption.SuspendLayout();
            this.contextMenuStripAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.buttonCancel);
            this.panelButton.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Name = "panelButton";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // contextMenuStripGraph
            // 
            this.contextMenuStripGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphCutToolStripMenuItem,
            this.graphDataCopyToolStripMenuItem,
            this.graphDataPasteToolStripMenuItem,
            this.graphDeleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.graphUpToolStripMenuItem,
            this.graphDownToolStripMenuItem});
            this.contextMenuStripGraph.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripGraph, "contextMenuStripGraph");
            this.contextMenuStripGraph.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripGraph_Opening);
            // 
            // graphCutToolStripMenuItem
            // 
            this.graphCutToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.cut;
            this.graphCutToolStripMenuItem.Name = "graphCutToolStripMenuItem";
            resources.ApplyResources(this.graphCutToolStripMenuItem, "graphCutToolStripMenuItem");
            this.graphCutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // graphDataCopyToolStripMenuItem
            // 
            this.graphDataCopyToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.copy;
            this.graphDataCopyToolStripMenuItem.Name = "graphDataCopyToolStripMenuItem";
            resources.ApplyResources(this.graphDataCopyToolStripMenuItem, "graphDataCopyToolStripMenuItem");
            this.graphDataCopyToolStripMenuItem.Click += new System.EventHandler(this.dataCopyToolStripMenuItem_Click);
            // 
            // graphDataPasteToolStripMenuItem
            // 
            this.graphDataPasteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.graphDataPasteToolStripMenuItem.Name = "graphDataPasteToolStripMenuItem";
            resources.ApplyResources(this.graphDataPasteToolStripMenuItem, "graphDataPasteToolStripMenuItem");
            this.graphDataPasteToolStripMenuItem.Click += new System.EventHandler(this.dataPasteToolStripMenuItem_Click);
            // 
            // graphDeleteToolStripMenuItem
            // 
            this.graphDeleteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.delete;
            this.graphDeleteToolStripMenuItem.Name = "graphDeleteToolStripMenuItem";
            resources.ApplyResources(this.graphDeleteToolStripMenuItem, "graphDeleteToolStripMenuItem");
            this.graphDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // graphUpToolStripMenuItem
            // 
            this.graphUpToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_up;
            this.graphUpToolStripMenuItem.Name = "graphUpToolStripMenuItem";
            resources.ApplyResources(this.graphUpToolStripMenuItem, "graphUpToolStripMenuItem");
            this.graphUpToolStripMenuItem.Click += new System.EventHandler(this.graphUpToolStripMenuItem_Click);
            // 
            // graphDownToolStripMenuItem
            // 
            this.graphDownToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_down;
            this.graphDownToolStripMenuItem.Name = "graphDownToolStripMenuItem";
            resources.ApplyResources(this.graphDownToolStripMenuItem, "graphDownToolStripMenuItem");
            this.graphDownToolStripMenuItem.Click += new System.EventHandler(this.graphDownToolStripMenuItem_Click);
            // 
            // tabAlarm
            // 
            this.tabAlarm.Controls.Add(this.label2);
            this.tabAlarm.Controls.Add(this.checkBoxAlarm);
            this.tabAlarm.Controls.Add(this.dataGridViewAlarm);
            resources.ApplyResources(this.tabAlarm, "tabAlarm");
            this.tabAlarm.Name = "tabAlarm";
            this.tabAlarm.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxAlarm
            // 
            resources.ApplyResources(this.checkBoxAlarm, "checkBoxAlarm");
            this.checkBoxAlarm.Name = "checkBoxAlarm";
            this.checkBoxAlarm.UseVisualStyleBackColor = true;
            // 
            // dataGridViewAlarm
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAlarm.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAlarm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewAlarm, "dataGridViewAlarm");
            this.dataGridViewAlarm.Name = "dataGridViewAlarm";
            this.dataGridViewAlarm.RowTemplate.Height = 21;
            this.dataGridViewAlarm.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
            this.dataGridViewAlarm.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridViewAlarm.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridViewAlarm.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridViewAlarm.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dataGridViewAlarm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.label1);
            this.tabGraph.Controls.Add(this.checkBoxGraph);
            this.tabGraph.Controls.Add(this.dataGridViewGraph);
            this.tabGraph.Controls.Add(this.groupBoxGraph);
            resources.ApplyResources(this.tabGraph, "tabGraph");
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxGraph
            // 
            resources.ApplyResources(this.checkBoxGraph, "checkBoxGraph");
            this.checkBoxGraph.Name = "checkBoxGraph";
            this.checkBoxGraph.UseVisualStyleBackColor = true;
            // 
            // dataGridViewGraph
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewGraph.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewGraph.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewGraph, "dataGridViewGraph");
            this.dataGridViewGraph.Name = "dataGridViewGraph";
            this.dataGridViewGraph.RowTemplate.Height = 21;
            this.dataGridViewGraph.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
            this.dataGridViewGraph.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridViewGraph.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridViewGraph.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridViewGraph.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dataGridViewGraph.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // groupBoxGraph
            // 
            this.groupBoxGraph.Controls.Add(this.buttonCursor1);
            this.groupBoxGraph.Controls.Add(this.buttonCursor2);
            this.groupBoxGraph.Controls.Add(this.labelCursor2);
            this.groupBoxGraph.Controls.Add(this.labelCursor1);
            this.groupBoxGraph.Controls.Add(this.labelXUnit);
            this.groupBoxGraph.Controls.Add(this.comboBoxXWidth);
            this.groupBoxGraph.Controls.Add(this.labelXWidth);
            resources.ApplyResources(this.groupBoxGraph, "groupBoxGraph");
            this.groupBoxGraph.Name = "groupBoxGraph";
            this.groupBoxGraph.TabStop = false;
            // 
            // buttonCursor1
            // 
            resources.ApplyResources(this.buttonCursor1, "buttonCursor1");
            this.buttonCursor1.Name = "buttonCursor1";
            this.buttonCursor1.UseVisualStyleBackColor = true;
            this.buttonCursor1.Click += new System.EventHandler(this.buttonCursor1_Click);
            // 
            // buttonCursor2
            // 
            resources.ApplyResources(this.buttonCursor2, "buttonCursor2");
            this.buttonCursor2.Name = "buttonCursor2";
            this.buttonCursor2.UseVisualStyleBackColor = true;
            this.buttonCursor2.Click += new System.EventHandler(this.buttonCursor2_Click);
            // 
            // labelCursor2
            // 
            resources.ApplyResources(this.labelCursor2, "labelCursor2");
            this.labelCursor2.Name = "labelCursor2";
            // 
            // labelCursor1
            // 
            resources.ApplyResources(this.labelCursor1, "labelCursor1");
            this.labelCursor1.Name = "labelCursor1";
            // 
            // labelXUnit
            // 
            resources.ApplyResources(this.labelXUnit, "labelXUnit");
            this.labelXUnit.Name = "labelXUnit";
            // 
            // comboBoxXWidth
            // 
            this.comboBoxXWidth.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxXWidth, "comboBoxXWidth");
            this.comboBoxXWidth.Name = "comboBoxXWidth";
            // 
            // labelXWidth
            // 
            resources.ApplyResources(this.labelXWidth, "labelXWidth");
            this.labelXWidth.Name = "labelXWidth";
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.groupBox1);
            this.tabLog.Controls.Add(this.groupBoxLogImage);
            this.tabLog.Controls.Add(this.groupBoxLogColor);
            this.tabLog.Controls.Add(this.groupBoxLogMode);
            resources.ApplyResources(this.tabLog, "tabLog");
            this.tabLog.Name = "tabLog";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxLogOutputType);
            this.groupBox1.Controls.Add(this.buttonLogOutputPath);
            this.groupBox1.Controls.Add(this.textBoxLogOutputPath);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.checkBoxLogOutput);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxLogOutputType
            // 
            this.comboBoxLogOutputType.FormattingEnabled = true;
            this.comboBoxLogOutputType.Items.AddRange(new object[] {
            resources.GetString("comboBoxLogOutputType.Items"),
            resources.GetString("comboBoxLogOutputType.Items1"),
            resources.GetString("comboBoxLogOutputType.Items2")});
            resources.ApplyResources(this.comboBoxLogOutputType, "comboBoxLogOutputType");
            this.comboBoxLogOutputType.Name = "comboBoxLogOutputType";
            // 
            // buttonLogOutputPath
            // 
            resources.ApplyResources(this.buttonLogOutputPath, "buttonLogOutputPath");
            this.buttonLogOutputPath.Name = "buttonLogOutputPath";
            this.buttonLogOutputPath.UseVisualStyleBackColor = true;
            this.buttonLogOutputPath.Click += new System.EventHandler(this.buttonLogOutputPath_Click);
            // 
            // textBoxLogOutputPath
            // 
            resources.ApplyResources(this.textBoxLogOutputPath, "textBoxLogOutputPath");
            this.textBoxLogOutputPath.Name = "textBoxLogOutputPath";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkBoxLogOutput
            // 
            resources.ApplyResources(this.checkBoxLogOutput, "checkBoxLogOutput");
            this.checkBoxLogOutput.Name = "checkBoxLogOutput";
            this.checkBoxLogOutput.UseVisualStyleBackColor = true;
            // 
            // groupBoxLogImage
            // 
            this.groupBoxLogImage.Controls.Add(this.panelImage);
            resources.ApplyResources(this.groupBoxLogImage, "groupBoxLogImage");
            this.groupBoxLogImage.Name = "groupBoxLogImage";
            this.groupBoxLogImage.TabStop = false;
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.dataGridViewImage);
            resources.ApplyResources(this.panelImage, "panelImage");
            this.panelImage.Name = "panelImage";
            // 
            // dataGridViewImage
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImage.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewImage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewImage, "dataGridViewImage");
            this.dataGridViewImage.Name = "dataGridViewImage";
            this.dataGridViewImage.RowTemplate.Height = 21;
            this.dataGridViewImage.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // groupBoxLogColor
            // 
            this.groupBoxLogColor.Controls.Add(this.buttonDefault);
            this.groupBoxLogColor.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBoxLogColor, "groupBoxLogColor");
            this.groupBoxLogColor.Name = "groupBoxLogColor";
            this.groupBoxLogColor.TabStop = false;
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonTxBack, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonErrorBack, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonRxBack, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonTxFore, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelBackColor, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelTx, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelError, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelRx, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelForeColor, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonRxFore, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonErrorFore, 5, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonTxBack
            // 
            resources.ApplyResources(this.buttonTxBack, "buttonTxBack");
            this.buttonTxBack.Name = "buttonTxBack";
            this.buttonTxBack.UseVisualStyleBackColor = true;
            this.buttonTxBack.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonErrorBack
            // 
            resources.ApplyResources(this.buttonErrorBack, "buttonErrorBack");
            this.buttonErrorBack.Name = "buttonErrorBack";
            this.buttonErrorBack.UseVisualStyleBackColor = true;
            this.buttonErrorBack.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonRxBack
            // 
            resources.ApplyResources(this.buttonRxBack, "buttonRxBack");
            this.buttonRxBack.Name = "buttonRxBack";
            this.buttonRxBack.UseVisualStyleBackColor = true;
            this.buttonRxBack.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonTxFore
            // 
            resources.ApplyResources(this.buttonTxFore, "buttonTxFore");
            this.buttonTxFore.Name = "buttonTxFore";
            this.buttonTxFore.UseVisualStyleBackColor = true;
            this.buttonTxFore.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // labelBackColor
            // 
            resources.ApplyResources(this.labelBackColor, "labelBackColor");
            this.labelBackColor.Name = "labelBackColor";
            // 
            // labelTx
            // 
            resources.ApplyResources(this.labelTx, "labelTx");
            this.labelTx.Name = "labelTx";
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.Name = "labelError";
            // 
            // labelRx
            // 
            resources.ApplyResources(this.labelRx, "labelRx");
            this.labelRx.Name = "labelRx";
            // 
            // labelForeColor
            // 
            resources.ApplyResources(this.labelForeColor, "labelForeColor");
            this.labelForeColor.Name = "labelForeColor";
            // 
            // buttonRxFore
            // 
            resources.ApplyResources(this.buttonRxFore, "buttonRxFore");
            this.buttonRxFore.Name = "buttonRxFore";
            this.buttonRxFore.UseVisualStyleBackColor = true;
            this.buttonRxFore.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonErrorFore
            // 
            resources.ApplyResources(this.buttonErrorFore, "buttonErrorFore");
            this.buttonErrorFore.Name = "buttonErrorFore";
            this.buttonErrorFore.UseVisualStyleBackColor = true;
            this.buttonErrorFore.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // groupBoxLogMode
            // 
            this.groupBoxLogMode.Controls.Add(this.checkBoxStatus);
            this.groupBoxLogMode.Controls.Add(this.checkBoxId);
            this.groupBoxLogMode.Controls.Add(this.numericUpDownLine);
            this.groupBoxLogMode.Controls.Add(this.labelLinesUnit);
            this.groupBoxLogMode.Controls.Add(this.labelLines);
            this.groupBoxLogMode.Controls.Add(this.checkBoxDt);
            resources.ApplyResources(this.groupBoxLogMode, "groupBoxLogMode");
            this.groupBoxLogMode.Name = "groupBoxLogMode";
            this.groupBoxLogMode.TabStop = false;
            // 
            // checkBoxStatus
            // 
            resources.ApplyResources(this.checkBoxStatus, "checkBoxStatus");
            this.checkBoxStatus.Name = "checkBoxStatus";
            this.checkBoxStatus.UseVisualStyleBackColor = true;
            // 
            // checkBoxId
            // 
            resources.ApplyResources(this.checkBoxId, "checkBoxId");
            this.checkBoxId.Name = "checkBoxId";
            this.checkBoxId.UseVisualStyleBackColor = true;
            // 
            // numericUpDownLine
            // 
            resources.ApplyResources(this.numericUpDownLine, "numericUpDownLine");
            this.numericUpDownLine.Name = "numericUpDownLine";
            // 
            // labelLinesUnit
            // 
            resources.ApplyResources(this.labelLinesUnit, "labelLinesUnit");
            this.labelLinesUnit.Name = "labelLinesUnit";
            // 
            // labelLines
            // 
            resources.ApplyResources(this.labelLines, "labelLines");
            this.labelLines.Name = "labelLines";
            // 
            // checkBoxDt
            // 
            resources.ApplyResources(this.checkBoxDt, "checkBoxDt");
            this.checkBoxDt.Name = "checkBoxDt";
            this.checkBoxDt.UseVisualStyleBackColor = true;
            // 
            // tabItems
            // 
            this.tabItems.Controls.Add(this.tabLog);
            this.tabItems.Controls.Add(this.tabGraph);
            this.tabItems.Controls.Add(this.tabAlarm);
            this.tabItems.Controls.Add(this.tabOption);
            resources.ApplyResources(this.tabItems, "tabItems");
            this.tabItems.Name = "tabItems";
            this.tabItems.SelectedIndex = 0;
            // 
            // tabOption
            // 
            this.tabOption.Controls.Add(this.checkBoxDuringRun);
            this.tabOption.Controls.Add(this.checkBoxProjectOpenRun);
            resources.ApplyResources(this.tabOption, "tabOption");
            this.tabOption.Name = "tabOption";
            this.tabOption.UseVisualStyleBackColor = true;
            // 
            // checkBoxDuringRun
            // 
            resources.ApplyResources(this.checkBoxDuringRun, "checkBoxDuringRun");
            this.checkBoxDuringRun.Name = "checkBoxDuringRun";
            this.checkBoxDuringRun.UseVisualStyleBackColor = true;
            // 
            // checkBoxProjectOpenRun
            // 
            resources.ApplyResources(this.checkBoxProjectOpenRun, "checkBoxProjectOpenRun");
            this.checkBoxProjectOpenRun.Name = "checkBoxProjectOpenRun";
            this.checkBoxProjectOpenRun.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripAlarm
            // 
            this.contextMenuStripAlarm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmCutToolStripMenuItem,
            this.alarmDataCopyToolStripMenuItem,
            this.alarmDataPasteToolStripMenuItem,
            this.alarmDeleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.alarmUpToolStripMenuItem,
            this.alarmDownToolStripMenuItem});
            this.contextMenuStripAlarm.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripAlarm, "contextMenuStripAlarm");
            this.contextMenuStripAlarm.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripAlarm_Opening);
            // 
            // alarmCutToolStripMenuItem
            // 
            this.alarmCutToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.cut;
            this.alarmCutToolStripMenuItem.Name = "alarmCutToolStripMenuItem";
            resources.ApplyResources(this.alarmCutToolStripMenuItem, "alarmCutToolStripMenuItem");
            this.alarmCutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // alarmDataCopyToolStripMenuItem
            // 
            this.alarmDataCopyToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.copy;
            this.alarmDataCopyToolStripMenuItem.Name = "alarmDataCopyToolStripMenuItem";
            resources.ApplyResources(this.alarmDataCopyToolStripMenuItem, "alarmDataCopyToolStripMenuItem");
            this.alarmDataCopyToolStripMenuItem.Click += new System.EventHandler(this.dataCopyToolStripMenuItem_Click);
            // 
            // alarmDataPasteToolStripMenuItem
            // 
            this.alarmDataPasteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.alarmDataPasteToolStripMenuItem.Name = "alarmDataPasteToolStripMenuItem";
            resources.ApplyResources(this.alarmDataPasteToolStripMenuItem, "alarmDataPasteToolStripMenuItem");
            this.alarmDataPasteToolStripMenuItem.Click += new System.EventHandler(this.dataPasteToolStripMenuItem_Click);
            // 
            // alarmDeleteToolStripMenuItem
            // 
            this.alarmDeleteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.delete;
            this.alarmDeleteToolStripMenuItem.Name = "alarmDeleteToolStripMenuItem";
            resources.ApplyResources(this.alarmDeleteToolStripMenuItem, "alarmDeleteToolStripMenuItem");
            this.alarmDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // alarmUpToolStripMenuItem
            // 
            this.alarmUpToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_up;
            this.alarmUpToolStripMenuItem.Name = "alarmUpToolStripMenuItem";
            resources.ApplyResources(this.alarmUpToolStripMenuItem, "alarmUpToolStripMenuItem");
            this.alarmUpToolStripMenuItem.Click += new System.EventHandler(this.alarmUpToolStripMenuItem_Click);
            // 
            // alarmDownToolStripMenuItem
            // 
            this.alarmDownToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_down;
            this.alarmDownToolStripMenuItem.Name = "alarmDownToolStripMenuItem";
            resources.ApplyResources(this.alarmDownToolStripMenuItem, "alarmDownToolStripMenuItem");
            this.alarmDownToolStripMenuItem.Click += new System.EventHandler(this.alarmDownToolStripMenuItem_Click);
            // 
            // DlgLogSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabItems);
            this.Controls.Add(this.panelButton);
            this.Name = "DlgLogSettings";
            this.Load += new System.EventHandler(this.DlgLogSettings_Load);
            this.panelButton.ResumeLayout(false);
            this.contextMenuStripGraph.ResumeLayout(false);
            this.tabAlarm.ResumeLayout(false);
            this.tabAlarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarm)).EndInit();
            this.tabGraph.ResumeLayout(false);
            this.tabGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGraph)).EndInit();
            this.groupBoxGraph.ResumeLayout(false);
            this.groupBoxGraph.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxLogImage.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImage)).EndInit();
            this.groupBoxLogColor.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxLogMode.ResumeLayout(false);
            this.groupBoxLogMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLine)).EndInit();
            this.tabItems.ResumeLayout(false);
            this.tabOption.ResumeLayout(false);
            this.tabOption.PerformLayout();
            this.contextMenuStripAlarm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGraph;
        private System.Windows.Forms.ToolStripMenuItem graphDeleteToolStripMenuItem;
        private System.Windows.Forms.TabPage tabAlarm;
        private System.Windows.Forms.CheckBox checkBoxAlarm;
        private System.Windows.Forms.DataGridView dataGridViewAlarm;
        private System.Windows.Forms.TabPage tabGraph;
        private System.Windows.Forms.CheckBox checkBoxGraph;
        private System.Windows.Forms.DataGridView dataGridViewGraph;
        private System.Windows.Forms.GroupBox groupBoxGraph;
        private System.Windows.Forms.Label labelXUnit;
        private System.Windows.Forms.ComboBox comboBoxXWidth;
        private System.Windows.Forms.Label labelXWidth;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.GroupBox groupBoxLogImage;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.DataGridView dataGridViewImage;
        private System.Windows.Forms.GroupBox groupBoxLogColor;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonTxBack;
        private System.Windows.Forms.Button buttonRxFore;
        private System.Windows.Forms.Button buttonRxBack;
        private System.Windows.Forms.Button buttonTxFore;
        private System.Windows.Forms.Label labelBackColor;
        private System.Windows.Forms.Label labelTx;
        private System.Windows.Forms.Label labelRx;
        private System.Windows.Forms.Label labelForeColor;
        private System.Windows.Forms.GroupBox groupBoxLogMode;
        private System.Windows.Forms.NumericUpDown numericUpDownLine;
        private System.Windows.Forms.Label labelLinesUnit;
        private System.Windows.Forms.Label labelLines;
        private System.Windows.Forms.CheckBox checkBoxDt;
        private System.Windows.Forms.CheckBox checkBoxId;
        private System.Windows.Forms.TabControl tabItems;
        private System.Windows.Forms.ToolStripMenuItem graphDataCopyToolStripMenuItem;
        private System.Windows.Forms.Button buttonCursor1;
        private System.Windows.Forms.Button buttonCursor2;
        private System.Windows.Forms.Label labelCursor2;
        private System.Windows.Forms.Label labelCursor1;
        private System.Windows.Forms.ToolStripMenuItem graphCutToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAlarm;
        private System.Windows.Forms.ToolStripMenuItem alarmCutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDataCopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphDataPasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDataPasteToolStripMenuItem;
        private System.Windows.Forms.Button buttonErrorFore;
        private System.Windows.Forms.Button buttonErrorBack;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TabPage tabOption;
        private System.Windows.Forms.CheckBox checkBoxProjectOpenRun;
        private System.Windows.Forms.CheckBox checkBoxDuringRun;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem graphUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmDownToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxLogOutput;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLogOutputPath;
        private System.Windows.Forms.TextBox textBoxLogOutputPath;
        private System.Windows.Forms.ComboBox comboBoxLogOutputType;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox checkBoxStatus;
    }
}
