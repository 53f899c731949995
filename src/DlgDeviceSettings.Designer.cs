using System;

namespace ViCSiM {
    partial class DlgDeviceSettings {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDeviceSettings));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelButton = new System.Windows.Forms.Panel();
            this.tabLin2 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.filterPanelLin2 = new System.Windows.Forms.Panel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.maskModRadioBtnLin2 = new System.Windows.Forms.RadioButton();
            this.idModRadioBtnLin2 = new System.Windows.Forms.RadioButton();
            this.groupBoxMaskLin2 = new System.Windows.Forms.GroupBox();
            this.checkBoxMaskLin2 = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.dataGridViewBitLin2 = new ViCSiM.DataGridViewBit();
            this.groupBoxIdLin2 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.onRadioBtnLin2 = new System.Windows.Forms.RadioButton();
            this.offRadioBtnLin2 = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.checkBoxPrLin2 = new System.Windows.Forms.CheckBox();
            this.comboBoxBrLin2 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabLin1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.filterPanelLin1 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.maskModRadioBtnLin1 = new System.Windows.Forms.RadioButton();
            this.idModRadioBtnLin1 = new System.Windows.Forms.RadioButton();
            this.groupBoxMaskLin1 = new System.Windows.Forms.GroupBox();
            this.checkBoxMaskLin1 = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.dataGridViewBitLin1 = new ViCSiM.DataGridViewBit();
            this.groupBoxIdLin1 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.onRadioBtnLin1 = new System.Windows.Forms.RadioButton();
            this.offRadioBtnLin1 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.checkBoxPrLin1 = new System.Windows.Forms.CheckBox();
            this.comboBoxBrLin1 = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tabCan2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.filterPanelCan2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.maskModRadioBtnCan2 = new System.Windows.Forms.RadioButton();
            this.idModRadioBtnCan2 = new System.Windows.Forms.RadioButton();
            this.groupBoxMaskCan2 = new System.Windows.Forms.GroupBox();
            this.checkBoxMaskSCan2 = new System.Windows.Forms.CheckBox();
            this.checkBoxMaskECan2 = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridViewBitSCan2 = new ViCSiM.DataGridViewBit();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridViewBitECan2 = new ViCSiM.DataGridViewBit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxIdCan2 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.onRadioBtnCan2 = new System.Windows.Forms.RadioButton();
            this.offRadioBtnCan2 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBoxBoffCan2 = new System.Windows.Forms.CheckBox();
            this.checkBoxLmCan2 = new System.Windows.Forms.CheckBox();
            this.checkBoxTmCan2 = new System.Windows.Forms.CheckBox();
            this.comboBoxBrCan2 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabCan1 = new System.Windows.Forms.TabPage();
            this.filter0GrpBox = new System.Windows.Forms.GroupBox();
            this.filterPanelCan1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.maskModRadioBtnCan1 = new System.Windows.Forms.RadioButton();
            this.idModRadioBtnCan1 = new System.Windows.Forms.RadioButton();
            this.groupBoxMaskCan1 = new System.Windows.Forms.GroupBox();
            this.checkBoxMaskSCan1 = new System.Windows.Forms.CheckBox();
            this.checkBoxMaskECan1 = new System.Windows.Forms.CheckBox();
            this.panelMaskE1 = new System.Windows.Forms.Panel();
            this.labelMaskE10 = new System.Windows.Forms.Label();
            this.panelMaskS1 = new System.Windows.Forms.Panel();
            this.labelMaskS10 = new System.Windows.Forms.Label();
            this.labelMaskE11 = new System.Windows.Forms.Label();
            this.dataGridViewBitSCan1 = new ViCSiM.DataGridViewBit();
            this.labelMaskE12 = new System.Windows.Forms.Label();
            this.labelMaskS11 = new System.Windows.Forms.Label();
            this.dataGridViewBitECan1 = new ViCSiM.DataGridViewBit();
            this.labelMask1 = new System.Windows.Forms.Label();
            this.labelMaskE13 = new System.Windows.Forms.Label();
            this.groupBoxIdCan1 = new System.Windows.Forms.GroupBox();
            this.swRdioGrpBoxCan1 = new System.Windows.Forms.GroupBox();
            this.onRadioBtnCan1 = new System.Windows.Forms.RadioButton();
            this.offRadioBtnCan1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.com0GrpBox = new System.Windows.Forms.GroupBox();
            this.checkBoxBoffCan1 = new System.Windows.Forms.CheckBox();
            this.checkBoxLmCan1 = new System.Windows.Forms.CheckBox();
            this.checkBoxTmCan1 = new System.Windows.Forms.CheckBox();
            this.comboBoxBrCan1 = new System.Windows.Forms.ComboBox();
            this.labelBrCan1 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.panelButton.SuspendLayout();
            this.tabLin2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.filterPanelLin2.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBoxMaskLin2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitLin2)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tabLin1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.filterPanelLin1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxMaskLin1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitLin1)).BeginInit();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.tabCan2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.filterPanelCan2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxMaskCan2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitSCan2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitECan2)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabCan1.SuspendLayout();
            this.filter0GrpBox.SuspendLayout();
            this.filterPanelCan1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxMaskCan1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitSCan1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitECan1)).BeginInit();
            this.swRdioGrpBoxCan1.SuspendLayout();
            this.com0GrpBox.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelButton
            // 
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Controls.Add(this.buttonCancel);
            this.panelButton.Controls.Add(this.buttonOk);
            this.panelButton.Name = "panelButton";
            // 
            // tabLin2
            // 
            resources.ApplyResources(this.tabLin2, "tabLin2");
            this.tabLin2.Controls.Add(this.groupBox6);
            this.tabLin2.Controls.Add(this.groupBox15);
            this.tabLin2.Name = "tabLin2";
            this.tabLin2.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.filterPanelLin2);
            this.groupBox6.Controls.Add(this.groupBox14);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // filterPanelLin2
            // 
            resources.ApplyResources(this.filterPanelLin2, "filterPanelLin2");
            this.filterPanelLin2.Controls.Add(this.groupBox9);
            this.filterPanelLin2.Controls.Add(this.groupBoxMaskLin2);
            this.filterPanelLin2.Controls.Add(this.groupBoxIdLin2);
            this.filterPanelLin2.Name = "filterPanelLin2";
            // 
            // groupBox9
            // 
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Controls.Add(this.maskModRadioBtnLin2);
            this.groupBox9.Controls.Add(this.idModRadioBtnLin2);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // maskModRadioBtnLin2
            // 
            resources.ApplyResources(this.maskModRadioBtnLin2, "maskModRadioBtnLin2");
            this.maskModRadioBtnLin2.Checked = true;
            this.maskModRadioBtnLin2.Name = "maskModRadioBtnLin2";
            this.maskModRadioBtnLin2.TabStop = true;
            this.maskModRadioBtnLin2.UseVisualStyleBackColor = true;
            // 
            // idModRadioBtnLin2
            // 
            resources.ApplyResources(this.idModRadioBtnLin2, "idModRadioBtnLin2");
            this.idModRadioBtnLin2.Name = "idModRadioBtnLin2";
            this.idModRadioBtnLin2.UseVisualStyleBackColor = true;
            this.idModRadioBtnLin2.CheckedChanged += new System.EventHandler(this.idModRadioBtnLin2_CheckedChanged);
            // 
            // groupBoxMaskLin2
            // 
            resources.ApplyResources(this.groupBoxMaskLin2, "groupBoxMaskLin2");
            this.groupBoxMaskLin2.Controls.Add(this.checkBoxMaskLin2);
            this.groupBoxMaskLin2.Controls.Add(this.panel4);
            this.groupBoxMaskLin2.Controls.Add(this.label11);
            this.groupBoxMaskLin2.Controls.Add(this.dataGridViewBitLin2);
            this.groupBoxMaskLin2.Name = "groupBoxMaskLin2";
            this.groupBoxMaskLin2.TabStop = false;
            // 
            // checkBoxMaskLin2
            // 
            resources.ApplyResources(this.checkBoxMaskLin2, "checkBoxMaskLin2");
            this.checkBoxMaskLin2.Name = "checkBoxMaskLin2";
            this.checkBoxMaskLin2.UseVisualStyleBackColor = true;
            this.checkBoxMaskLin2.CheckedChanged += new System.EventHandler(this.checkBoxMaskLin2_CheckedChanged);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // dataGridViewBitLin2
            // 
            resources.ApplyResources(this.dataGridViewBitLin2, "dataGridViewBitLin2");
            this.dataGridViewBitLin2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitLin2.Name = "dataGridViewBitLin2";
            this.dataGridViewBitLin2.RowTemplate.Height = 21;
            // 
            // groupBoxIdLin2
            // 
            resources.ApplyResources(this.groupBoxIdLin2, "groupBoxIdLin2");
            this.groupBoxIdLin2.Name = "groupBoxIdLin2";
            this.groupBoxIdLin2.TabStop = false;
            // 
            // groupBox14
            // 
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Controls.Add(this.onRadioBtnLin2);
            this.groupBox14.Controls.Add(this.offRadioBtnLin2);
            this.groupBox14.Controls.Add(this.label12);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // onRadioBtnLin2
            // 
            resources.ApplyResources(this.onRadioBtnLin2, "onRadioBtnLin2");
            this.onRadioBtnLin2.Checked = true;
            this.onRadioBtnLin2.Name = "onRadioBtnLin2";
            this.onRadioBtnLin2.TabStop = true;
            this.onRadioBtnLin2.UseVisualStyleBackColor = true;
            this.onRadioBtnLin2.CheckedChanged += new System.EventHandler(this.onRadioBtnLin2_CheckedChanged);
            // 
            // offRadioBtnLin2
            // 
            resources.ApplyResources(this.offRadioBtnLin2, "offRadioBtnLin2");
            this.offRadioBtnLin2.Name = "offRadioBtnLin2";
            this.offRadioBtnLin2.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox15
            // 
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Controls.Add(this.checkBoxPrLin2);
            this.groupBox15.Controls.Add(this.comboBoxBrLin2);
            this.groupBox15.Controls.Add(this.label13);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // checkBoxPrLin2
            // 
            resources.ApplyResources(this.checkBoxPrLin2, "checkBoxPrLin2");
            this.checkBoxPrLin2.Name = "checkBoxPrLin2";
            this.checkBoxPrLin2.UseVisualStyleBackColor = true;
            // 
            // comboBoxBrLin2
            // 
            resources.ApplyResources(this.comboBoxBrLin2, "comboBoxBrLin2");
            this.comboBoxBrLin2.FormattingEnabled = true;
            this.comboBoxBrLin2.Name = "comboBoxBrLin2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tabLin1
            // 
            resources.ApplyResources(this.tabLin1, "tabLin1");
            this.tabLin1.Controls.Add(this.groupBox4);
            this.tabLin1.Controls.Add(this.groupBox12);
            this.tabLin1.Name = "tabLin1";
            this.tabLin1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.filterPanelLin1);
            this.groupBox4.Controls.Add(this.groupBox11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // filterPanelLin1
            // 
            resources.ApplyResources(this.filterPanelLin1, "filterPanelLin1");
            this.filterPanelLin1.Controls.Add(this.groupBox5);
            this.filterPanelLin1.Controls.Add(this.groupBoxMaskLin1);
            this.filterPanelLin1.Controls.Add(this.groupBoxIdLin1);
            this.filterPanelLin1.Name = "filterPanelLin1";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.maskModRadioBtnLin1);
            this.groupBox5.Controls.Add(this.idModRadioBtnLin1);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // maskModRadioBtnLin1
            // 
            resources.ApplyResources(this.maskModRadioBtnLin1, "maskModRadioBtnLin1");
            this.maskModRadioBtnLin1.Checked = true;
            this.maskModRadioBtnLin1.Name = "maskModRadioBtnLin1";
            this.maskModRadioBtnLin1.TabStop = true;
            this.maskModRadioBtnLin1.UseVisualStyleBackColor = true;
            // 
            // idModRadioBtnLin1
            // 
            resources.ApplyResources(this.idModRadioBtnLin1, "idModRadioBtnLin1");
            this.idModRadioBtnLin1.Name = "idModRadioBtnLin1";
            this.idModRadioBtnLin1.UseVisualStyleBackColor = true;
            this.idModRadioBtnLin1.CheckedChanged += new System.EventHandler(this.idModRadioBtnLin1_CheckedChanged);
            // 
            // groupBoxMaskLin1
            // 
            resources.ApplyResources(this.groupBoxMaskLin1, "groupBoxMaskLin1");
            this.groupBoxMaskLin1.Controls.Add(this.checkBoxMaskLin1);
            this.groupBoxMaskLin1.Controls.Add(this.panel5);
            this.groupBoxMaskLin1.Controls.Add(this.label16);
            this.groupBoxMaskLin1.Controls.Add(this.dataGridViewBitLin1);
            this.groupBoxMaskLin1.Name = "groupBoxMaskLin1";
            this.groupBoxMaskLin1.TabStop = false;
            // 
            // checkBoxMaskLin1
            // 
            resources.ApplyResources(this.checkBoxMaskLin1, "checkBoxMaskLin1");
            this.checkBoxMaskLin1.Name = "checkBoxMaskLin1";
            this.checkBoxMaskLin1.UseVisualStyleBackColor = true;
            this.checkBoxMaskLin1.CheckedChanged += new System.EventHandler(this.checkBoxMaskLin1_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dataGridViewBitLin1
            // 
            resources.ApplyResources(this.dataGridViewBitLin1, "dataGridViewBitLin1");
            this.dataGridViewBitLin1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitLin1.Name = "dataGridViewBitLin1";
            this.dataGridViewBitLin1.RowTemplate.Height = 21;
            // 
            // groupBoxIdLin1
            // 
            resources.ApplyResources(this.groupBoxIdLin1, "groupBoxIdLin1");
            this.groupBoxIdLin1.Name = "groupBoxIdLin1";
            this.groupBoxIdLin1.TabStop = false;
            // 
            // groupBox11
            // 
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Controls.Add(this.onRadioBtnLin1);
            this.groupBox11.Controls.Add(this.offRadioBtnLin1);
            this.groupBox11.Controls.Add(this.label18);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // onRadioBtnLin1
            // 
            resources.ApplyResources(this.onRadioBtnLin1, "onRadioBtnLin1");
            this.onRadioBtnLin1.Checked = true;
            this.onRadioBtnLin1.Name = "onRadioBtnLin1";
            this.onRadioBtnLin1.TabStop = true;
            this.onRadioBtnLin1.UseVisualStyleBackColor = true;
            this.onRadioBtnLin1.CheckedChanged += new System.EventHandler(this.onRadioBtnLin1_CheckedChanged);
            // 
            // offRadioBtnLin1
            // 
            resources.ApplyResources(this.offRadioBtnLin1, "offRadioBtnLin1");
            this.offRadioBtnLin1.Name = "offRadioBtnLin1";
            this.offRadioBtnLin1.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // groupBox12
            // 
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Controls.Add(this.checkBoxPrLin1);
            this.groupBox12.Controls.Add(this.comboBoxBrLin1);
            this.groupBox12.Controls.Add(this.label19);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // checkBoxPrLin1
            // 
            resources.ApplyResources(this.checkBoxPrLin1, "checkBoxPrLin1");
            this.checkBoxPrLin1.Name = "checkBoxPrLin1";
            this.checkBoxPrLin1.UseVisualStyleBackColor = true;
            // 
            // comboBoxBrLin1
            // 
            resources.ApplyResources(this.comboBoxBrLin1, "comboBoxBrLin1");
            this.comboBoxBrLin1.FormattingEnabled = true;
            this.comboBoxBrLin1.Name = "comboBoxBrLin1";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // tabCan2
            // 
            resources.ApplyResources(this.tabCan2, "tabCan2");
            this.tabCan2.Controls.Add(this.groupBox1);
            this.tabCan2.Controls.Add(this.groupBox8);
            this.tabCan2.Name = "tabCan2";
            this.tabCan2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.filterPanelCan2);
            this.groupBox1.Controls.Add(this.groupBox7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // filterPanelCan2
            // 
            resources.ApplyResources(this.filterPanelCan2, "filterPanelCan2");
            this.filterPanelCan2.Controls.Add(this.groupBox3);
            this.filterPanelCan2.Controls.Add(this.groupBoxMaskCan2);
            this.filterPanelCan2.Controls.Add(this.groupBoxIdCan2);
            this.filterPanelCan2.Name = "filterPanelCan2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.maskModRadioBtnCan2);
            this.groupBox3.Controls.Add(this.idModRadioBtnCan2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // maskModRadioBtnCan2
            // 
            resources.ApplyResources(this.maskModRadioBtnCan2, "maskModRadioBtnCan2");
            this.maskModRadioBtnCan2.Checked = true;
            this.maskModRadioBtnCan2.Name = "maskModRadioBtnCan2";
            this.maskModRadioBtnCan2.TabStop = true;
            this.maskModRadioBtnCan2.UseVisualStyleBackColor = true;
            // 
            // idModRadioBtnCan2
            // 
            resources.ApplyResources(this.idModRadioBtnCan2, "idModRadioBtnCan2");
            this.idModRadioBtnCan2.Name = "idModRadioBtnCan2";
            this.idModRadioBtnCan2.UseVisualStyleBackColor = true;
            this.idModRadioBtnCan2.CheckedChanged += new System.EventHandler(this.idModRadioBtnCan2_CheckedChanged);
            // 
            // groupBoxMaskCan2
            // 
            resources.ApplyResources(this.groupBoxMaskCan2, "groupBoxMaskCan2");
            this.groupBoxMaskCan2.Controls.Add(this.checkBoxMaskSCan2);
            this.groupBoxMaskCan2.Controls.Add(this.checkBoxMaskECan2);
            this.groupBoxMaskCan2.Controls.Add(this.panel3);
            this.groupBoxMaskCan2.Controls.Add(this.label2);
            this.groupBoxMaskCan2.Controls.Add(this.panel6);
            this.groupBoxMaskCan2.Controls.Add(this.label7);
            this.groupBoxMaskCan2.Controls.Add(this.label3);
            this.groupBoxMaskCan2.Controls.Add(this.dataGridViewBitSCan2);
            this.groupBoxMaskCan2.Controls.Add(this.label4);
            this.groupBoxMaskCan2.Controls.Add(this.label8);
            this.groupBoxMaskCan2.Controls.Add(this.dataGridViewBitECan2);
            this.groupBoxMaskCan2.Controls.Add(this.label5);
            this.groupBoxMaskCan2.Controls.Add(this.label6);
            this.groupBoxMaskCan2.Name = "groupBoxMaskCan2";
            this.groupBoxMaskCan2.TabStop = false;
            // 
            // checkBoxMaskSCan2
            // 
            resources.ApplyResources(this.checkBoxMaskSCan2, "checkBoxMaskSCan2");
            this.checkBoxMaskSCan2.Name = "checkBoxMaskSCan2";
            this.checkBoxMaskSCan2.UseVisualStyleBackColor = true;
            this.checkBoxMaskSCan2.CheckedChanged += new System.EventHandler(this.checkBoxMaskSCan2_CheckedChanged);
            // 
            // checkBoxMaskECan2
            // 
            resources.ApplyResources(this.checkBoxMaskECan2, "checkBoxMaskECan2");
            this.checkBoxMaskECan2.Name = "checkBoxMaskECan2";
            this.checkBoxMaskECan2.UseVisualStyleBackColor = true;
            this.checkBoxMaskECan2.CheckedChanged += new System.EventHandler(this.checkBoxMaskECan2_CheckedChanged);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dataGridViewBitSCan2
            // 
            resources.ApplyResources(this.dataGridViewBitSCan2, "dataGridViewBitSCan2");
            this.dataGridViewBitSCan2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitSCan2.Name = "dataGridViewBitSCan2";
            this.dataGridViewBitSCan2.RowTemplate.Height = 21;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dataGridViewBitECan2
            // 
            resources.ApplyResources(this.dataGridViewBitECan2, "dataGridViewBitECan2");
            this.dataGridViewBitECan2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitECan2.Name = "dataGridViewBitECan2";
            this.dataGridViewBitECan2.RowTemplate.Height = 21;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBoxIdCan2
            // 
            resources.ApplyResources(this.groupBoxIdCan2, "groupBoxIdCan2");
            this.groupBoxIdCan2.Name = "groupBoxIdCan2";
            this.groupBoxIdCan2.TabStop = false;
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.onRadioBtnCan2);
            this.groupBox7.Controls.Add(this.offRadioBtnCan2);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // onRadioBtnCan2
            // 
            resources.ApplyResources(this.onRadioBtnCan2, "onRadioBtnCan2");
            this.onRadioBtnCan2.Checked = true;
            this.onRadioBtnCan2.Name = "onRadioBtnCan2";
            this.onRadioBtnCan2.TabStop = true;
            this.onRadioBtnCan2.UseVisualStyleBackColor = true;
            this.onRadioBtnCan2.CheckedChanged += new System.EventHandler(this.onRadioBtnCan2_CheckedChanged);
            // 
            // offRadioBtnCan2
            // 
            resources.ApplyResources(this.offRadioBtnCan2, "offRadioBtnCan2");
            this.offRadioBtnCan2.Name = "offRadioBtnCan2";
            this.offRadioBtnCan2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.checkBoxBoffCan2);
            this.groupBox8.Controls.Add(this.checkBoxLmCan2);
            this.groupBox8.Controls.Add(this.checkBoxTmCan2);
            this.groupBox8.Controls.Add(this.comboBoxBrCan2);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // checkBoxBoffCan2
            // 
            resources.ApplyResources(this.checkBoxBoffCan2, "checkBoxBoffCan2");
            this.checkBoxBoffCan2.Name = "checkBoxBoffCan2";
            this.checkBoxBoffCan2.UseVisualStyleBackColor = true;
            // 
            // checkBoxLmCan2
            // 
            resources.ApplyResources(this.checkBoxLmCan2, "checkBoxLmCan2");
            this.checkBoxLmCan2.Name = "checkBoxLmCan2";
            this.checkBoxLmCan2.UseVisualStyleBackColor = true;
            // 
            // checkBoxTmCan2
            // 
            resources.ApplyResources(this.checkBoxTmCan2, "checkBoxTmCan2");
            this.checkBoxTmCan2.Name = "checkBoxTmCan2";
            this.checkBoxTmCan2.UseVisualStyleBackColor = true;
            // 
            // comboBoxBrCan2
            // 
            resources.ApplyResources(this.comboBoxBrCan2, "comboBoxBrCan2");
            this.comboBoxBrCan2.FormattingEnabled = true;
            this.comboBoxBrCan2.Name = "comboBoxBrCan2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tabCan1
            // 
            resources.ApplyResources(this.tabCan1, "tabCan1");
            this.tabCan1.Controls.Add(this.filter0GrpBox);
            this.tabCan1.Controls.Add(this.com0GrpBox);
            this.tabCan1.Name = "tabCan1";
            this.tabCan1.UseVisualStyleBackColor = true;
            // 
            // filter0GrpBox
            // 
            resources.ApplyResources(this.filter0GrpBox, "filter0GrpBox");
            this.filter0GrpBox.Controls.Add(this.filterPanelCan1);
            this.filter0GrpBox.Controls.Add(this.swRdioGrpBoxCan1);
            this.filter0GrpBox.Name = "filter0GrpBox";
            this.filter0GrpBox.TabStop = false;
            // 
            // filterPanelCan1
            // 
            resources.ApplyResources(this.filterPanelCan1, "filterPanelCan1");
            this.filterPanelCan1.Controls.Add(this.groupBox2);
            this.filterPanelCan1.Controls.Add(this.groupBoxMaskCan1);
            this.filterPanelCan1.Controls.Add(this.groupBoxIdCan1);
            this.filterPanelCan1.Name = "filterPanelCan1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.maskModRadioBtnCan1);
            this.groupBox2.Controls.Add(this.idModRadioBtnCan1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // maskModRadioBtnCan1
            // 
            resources.ApplyResources(this.maskModRadioBtnCan1, "maskModRadioBtnCan1");
            this.maskModRadioBtnCan1.Checked = true;
            this.maskModRadioBtnCan1.Name = "maskModRadioBtnCan1";
            this.maskModRadioBtnCan1.TabStop = true;
            this.maskModRadioBtnCan1.UseVisualStyleBackColor = true;
            // 
            // idModRadioBtnCan1
            // 
            resources.ApplyResources(this.idModRadioBtnCan1, "idModRadioBtnCan1");
            this.idModRadioBtnCan1.Name = "idModRadioBtnCan1";
            this.idModRadioBtnCan1.UseVisualStyleBackColor = true;
            this.idModRadioBtnCan1.CheckedChanged += new System.EventHandler(this.idModRadioBtnCan1_CheckedChanged);
            // 
            // groupBoxMaskCan1
            // 
            resources.ApplyResources(this.groupBoxMaskCan1, "groupBoxMaskCan1");
            this.groupBoxMaskCan1.Controls.Add(this.checkBoxMaskSCan1);
            this.groupBoxMaskCan1.Controls.Add(this.checkBoxMaskECan1);
            this.groupBoxMaskCan1.Controls.Add(this.panelMaskE1);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskE10);
            this.groupBoxMaskCan1.Controls.Add(this.panelMaskS1);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskS10);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskE11);
            this.groupBoxMaskCan1.Controls.Add(this.dataGridViewBitSCan1);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskE12);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskS11);
            this.groupBoxMaskCan1.Controls.Add(this.dataGridViewBitECan1);
            this.groupBoxMaskCan1.Controls.Add(this.labelMask1);
            this.groupBoxMaskCan1.Controls.Add(this.labelMaskE13);
            this.groupBoxMaskCan1.Name = "groupBoxMaskCan1";
            this.groupBoxMaskCan1.TabStop = false;
            // 
            // checkBoxMaskSCan1
            // 
            resources.ApplyResources(this.checkBoxMaskSCan1, "checkBoxMaskSCan1");
            this.checkBoxMaskSCan1.Name = "checkBoxMaskSCan1";
            this.checkBoxMaskSCan1.UseVisualStyleBackColor = true;
            this.checkBoxMaskSCan1.CheckedChanged += new System.EventHandler(this.checkBoxMaskSCan1_CheckedChanged);
            // 
            // checkBoxMaskECan1
            // 
            resources.ApplyResources(this.checkBoxMaskECan1, "checkBoxMaskECan1");
            this.checkBoxMaskECan1.Name = "checkBoxMaskECan1";
            this.checkBoxMaskECan1.UseVisualStyleBackColor = true;
            this.checkBoxMaskECan1.CheckedChanged += new System.EventHandler(this.checkBoxMaskECan1_CheckedChanged);
            // 
            // panelMaskE1
            // 
            resources.ApplyResources(this.panelMaskE1, "panelMaskE1");
            this.panelMaskE1.Name = "panelMaskE1";
            // 
            // labelMaskE10
            // 
            resources.ApplyResources(this.labelMaskE10, "labelMaskE10");
            this.labelMaskE10.Name = "labelMaskE10";
            // 
            // panelMaskS1
            // 
            resources.ApplyResources(this.panelMaskS1, "panelMaskS1");
            this.panelMaskS1.Name = "panelMaskS1";
            // 
            // labelMaskS10
            // 
            resources.ApplyResources(this.labelMaskS10, "labelMaskS10");
            this.labelMaskS10.Name = "labelMaskS10";
            // 
            // labelMaskE11
            // 
            resources.ApplyResources(this.labelMaskE11, "labelMaskE11");
            this.labelMaskE11.Name = "labelMaskE11";
            // 
            // dataGridViewBitSCan1
            // 
            resources.ApplyResources(this.dataGridViewBitSCan1, "dataGridViewBitSCan1");
            this.dataGridViewBitSCan1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitSCan1.Name = "dataGridViewBitSCan1";
            this.dataGridViewBitSCan1.RowTemplate.Height = 21;
            // 
            // labelMaskE12
            // 
            resources.ApplyResources(this.labelMaskE12, "labelMaskE12");
            this.labelMaskE12.Name = "labelMaskE12";
            // 
            // labelMaskS11
            // 
            resources.ApplyResources(this.labelMaskS11, "labelMaskS11");
            this.labelMaskS11.Name = "labelMaskS11";
            // 
            // dataGridViewBitECan1
            // 
            resources.ApplyResources(this.dataGridViewBitECan1, "dataGridViewBitECan1");
            this.dataGridViewBitECan1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBitECan1.Name = "dataGridViewBitECan1";
            this.dataGridViewBitECan1.RowTemplate.Height = 21;
            // 
            // labelMask1
            // 
            resources.ApplyResources(this.labelMask1, "labelMask1");
            this.labelMask1.Name = "labelMask1";
            // 
            // labelMaskE13
            // 
            resources.ApplyResources(this.labelMaskE13, "labelMaskE13");
            this.labelMaskE13.Name = "labelMaskE13";
            // 
            // groupBoxIdCan1
            // 
            resources.ApplyResources(this.groupBoxIdCan1, "groupBoxIdCan1");
            this.groupBoxIdCan1.Name = "groupBoxIdCan1";
            this.groupBoxIdCan1.TabStop = false;
            // 
            // swRdioGrpBoxCan1
            // 
            resources.ApplyResources(this.swRdioGrpBoxCan1, "swRdioGrpBoxCan1");
            this.swRdioGrpBoxCan1.Controls.Add(this.onRadioBtnCan1);
            this.swRdioGrpBoxCan1.Controls.Add(this.offRadioBtnCan1);
            this.swRdioGrpBoxCan1.Controls.Add(this.label1);
            this.swRdioGrpBoxCan1.Name = "swRdioGrpBoxCan1";
            this.swRdioGrpBoxCan1.TabStop = false;
            // 
            // onRadioBtnCan1
            // 
            resources.ApplyResources(this.onRadioBtnCan1, "onRadioBtnCan1");
            this.onRadioBtnCan1.Checked = true;
            this.onRadioBtnCan1.Name = "onRadioBtnCan1";
            this.onRadioBtnCan1.TabStop = true;
            this.onRadioBtnCan1.UseVisualStyleBackColor = true;
            this.onRadioBtnCan1.CheckedChanged += new System.EventHandler(this.onRadioBtnCan1_CheckedChanged);
            // 
            // offRadioBtnCan1
            // 
            resources.ApplyResources(this.offRadioBtnCan1, "offRadioBtnCan1");
            this.offRadioBtnCan1.Name = "offRadioBtnCan1";
            this.offRadioBtnCan1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // com0GrpBox
            // 
            resources.ApplyResources(this.com0GrpBox, "com0GrpBox");
            this.com0GrpBox.Controls.Add(this.checkBoxBoffCan1);
            this.com0GrpBox.Controls.Add(this.checkBoxLmCan1);
            this.com0GrpBox.Controls.Add(this.checkBoxTmCan1);
            this.com0GrpBox.Controls.Add(this.comboBoxBrCan1);
            this.com0GrpBox.Controls.Add(this.labelBrCan1);
            this.com0GrpBox.Name = "com0GrpBox";
            this.com0GrpBox.TabStop = false;
            // 
            // checkBoxBoffCan1
            // 
            resources.ApplyResources(this.checkBoxBoffCan1, "checkBoxBoffCan1");
            this.checkBoxBoffCan1.Name = "checkBoxBoffCan1";
            this.checkBoxBoffCan1.UseVisualStyleBackColor = true;
            // 
            // checkBoxLmCan1
            // 
            resources.ApplyResources(this.checkBoxLmCan1, "checkBoxLmCan1");
            this.checkBoxLmCan1.Name = "checkBoxLmCan1";
            this.checkBoxLmCan1.UseVisualStyleBackColor = true;
            // 
            // checkBoxTmCan1
            // 
            resources.ApplyResources(this.checkBoxTmCan1, "checkBoxTmCan1");
            this.checkBoxTmCan1.Name = "checkBoxTmCan1";
            this.checkBoxTmCan1.UseVisualStyleBackColor = true;
            // 
            // comboBoxBrCan1
            // 
            resources.ApplyResources(this.comboBoxBrCan1, "comboBoxBrCan1");
            this.comboBoxBrCan1.FormattingEnabled = true;
            this.comboBoxBrCan1.Name = "comboBoxBrCan1";
            // 
            // labelBrCan1
            // 
            resources.ApplyResources(this.labelBrCan1, "labelBrCan1");
            this.labelBrCan1.Name = "labelBrCan1";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabCan1);
            this.tabControl.Controls.Add(this.tabCan2);
            this.tabControl.Controls.Add(this.tabLin1);
            this.tabControl.Controls.Add(this.tabLin2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // DlgDeviceSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelButton);
            this.Name = "DlgDeviceSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DlgDeviceSettings_Load);
            this.panelButton.ResumeLayout(false);
            this.tabLin2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.filterPanelLin2.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBoxMaskLin2.ResumeLayout(false);
            this.groupBoxMaskLin2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitLin2)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.tabLin1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.filterPanelLin1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxMaskLin1.ResumeLayout(false);
            this.groupBoxMaskLin1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitLin1)).EndInit();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.tabCan2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.filterPanelCan2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxMaskCan2.ResumeLayout(false);
            this.groupBoxMaskCan2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitSCan2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitECan2)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabCan1.ResumeLayout(false);
            this.filter0GrpBox.ResumeLayout(false);
            this.filterPanelCan1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxMaskCan1.ResumeLayout(false);
            this.groupBoxMaskCan1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitSCan1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBitECan1)).EndInit();
            this.swRdioGrpBoxCan1.ResumeLayout(false);
            this.swRdioGrpBoxCan1.PerformLayout();
            this.com0GrpBox.ResumeLayout(false);
            this.com0GrpBox.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.TabPage tabLin2;
        private System.Windows.Forms.TabPage tabLin1;
        private System.Windows.Forms.TabPage tabCan2;
        private System.Windows.Forms.TabPage tabCan1;
        private System.Windows.Forms.GroupBox groupBoxMaskCan1;
        private System.Windows.Forms.CheckBox checkBoxMaskECan1;
        private System.Windows.Forms.Panel panelMaskE1;
        private System.Windows.Forms.Label labelMaskE10;
        private System.Windows.Forms.Label labelMaskE11;
        private System.Windows.Forms.Label labelMaskE12;
        private System.Windows.Forms.Label labelMask1;
        private System.Windows.Forms.Label labelMaskE13;
        private System.Windows.Forms.CheckBox checkBoxMaskSCan1;
        private System.Windows.Forms.Panel panelMaskS1;
        private System.Windows.Forms.Label labelMaskS10;
        private System.Windows.Forms.Label labelMaskS11;
        private System.Windows.Forms.GroupBox groupBoxIdCan1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.GroupBox com0GrpBox;
        private System.Windows.Forms.CheckBox checkBoxBoffCan1;
        private System.Windows.Forms.CheckBox checkBoxLmCan1;
        private System.Windows.Forms.CheckBox checkBoxTmCan1;
        private System.Windows.Forms.ComboBox comboBoxBrCan1;
        private System.Windows.Forms.Label labelBrCan1;
        private System.Windows.Forms.GroupBox filter0GrpBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton maskModRadioBtnCan1;
        private System.Windows.Forms.RadioButton idModRadioBtnCan1;
        private System.Windows.Forms.GroupBox swRdioGrpBoxCan1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel filterPanelCan1;
        private System.Windows.Forms.RadioButton onRadioBtnCan1;
        private System.Windows.Forms.RadioButton offRadioBtnCan1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel filterPanelCan2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton maskModRadioBtnCan2;
        private System.Windows.Forms.RadioButton idModRadioBtnCan2;
        private System.Windows.Forms.GroupBox groupBoxMaskCan2;
        private System.Windows.Forms.CheckBox checkBoxMaskECan2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxMaskSCan2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxIdCan2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton onRadioBtnCan2;
        private System.Windows.Forms.RadioButton offRadioBtnCan2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox checkBoxBoffCan2;
        private System.Windows.Forms.CheckBox checkBoxLmCan2;
        private System.Windows.Forms.CheckBox checkBoxTmCan2;
        private System.Windows.Forms.ComboBox comboBoxBrCan2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel filterPanelLin1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton maskModRadioBtnLin1;
        private System.Windows.Forms.RadioButton idModRadioBtnLin1;
        private System.Windows.Forms.GroupBox groupBoxMaskLin1;
        private System.Windows.Forms.CheckBox checkBoxMaskLin1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBoxIdLin1;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.RadioButton onRadioBtnLin1;
        private System.Windows.Forms.RadioButton offRadioBtnLin1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.CheckBox checkBoxPrLin1;
        private System.Windows.Forms.ComboBox comboBoxBrLin1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Panel filterPanelLin2;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton maskModRadioBtnLin2;
        private System.Windows.Forms.RadioButton idModRadioBtnLin2;
        private System.Windows.Forms.GroupBox groupBoxMaskLin2;
        private System.Windows.Forms.CheckBox checkBoxMaskLin2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBoxIdLin2;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton onRadioBtnLin2;
        private System.Windows.Forms.RadioButton offRadioBtnLin2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.CheckBox checkBoxPrLin2;
        private System.Windows.Forms.ComboBox comboBoxBrLin2;
        private System.Windows.Forms.Label label13;
        private DataGridViewBit dataGridViewBitSCan1;
        private DataGridViewBit dataGridViewBitECan1;
        private DataGridViewBit dataGridViewBitSCan2;
        private DataGridViewBit dataGridViewBitECan2;
        private DataGridViewBit dataGridViewBitLin1;
        private DataGridViewBit dataGridViewBitLin2;
    }
}
