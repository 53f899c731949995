namespace ViCSiM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

public partial class DlgSimReplace : System.Windows.Forms.Form
{
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox groupBoxData;
      private System.Windows.Forms.Integration.ElementHost elementHost1;
      private CondViewControl condViewControl;
      private System.Windows.Forms.Button buttonFind;
      private System.Windows.Forms.Button buttonClose;
      private System.Windows.Forms.TextBox textBoxRes;
      private System.Windows.Forms.TextBox textBoxCondWait;
      private System.Windows.Forms.CheckBox checkBoxCondLabel;
      private System.Windows.Forms.CheckBox checkBoxCondWait;
      private System.Windows.Forms.TextBox textBoxCondLabel;
      private System.Windows.Forms.Label labelWaitUt;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox textBoxRepLabel;
      private System.Windows.Forms.TextBox textBoxRepWait;
      private System.Windows.Forms.CheckBox checkBoxRepLabel;
      private System.Windows.Forms.CheckBox checkBoxRepWait;
      private System.Windows.Forms.Integration.ElementHost elementHost2;
      private CondViewControl replaceViewControl;
      private System.Windows.Forms.Button buttonReplace;
      private System.Windows.Forms.Button buttonRepAll;
      private System.Windows.Forms.ComboBox comboBoxCondE;
      private System.Windows.Forms.CheckBox checkBoxCondE;
      private System.Windows.Forms.ComboBox comboBoxRepE;
      private System.Windows.Forms.CheckBox checkBoxRepE;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Timer timer;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelRx;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLabel4;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
      private System.Windows.Forms.Panel panel5;
      private System.Windows.Forms.Panel panel6;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
      private System.Windows.Forms.Panel panel7;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Panel panel8;
      private System.Windows.Forms.Panel panel9;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
      private System.Windows.Forms.Panel panel10;

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"> true if managed resources should be
    ///  disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
  {
      if (disposing && (components != null))
      {
          components.Dispose();
      }
      base.Dispose(disposing);
  }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSimReplace));
      this.groupBoxData = new System.Windows.Forms.GroupBox();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.comboBoxCondE = new System.Windows.Forms.ComboBox();
      this.checkBoxCondE = new System.Windows.Forms.CheckBox();
      this.panel3 = new System.Windows.Forms.Panel();
      this.labelWaitUt = new System.Windows.Forms.Label();
      this.checkBoxCondWait = new System.Windows.Forms.CheckBox();
      this.textBoxCondLabel = new System.Windows.Forms.TextBox();
      this.checkBoxCondLabel = new System.Windows.Forms.CheckBox();
      this.textBoxCondWait = new System.Windows.Forms.TextBox();
      this.buttonFind = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.textBoxRes = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel5 = new System.Windows.Forms.Panel();
      this.comboBoxRepE = new System.Windows.Forms.ComboBox();
      this.checkBoxRepE = new System.Windows.Forms.CheckBox();
      this.panel6 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.checkBoxRepWait = new System.Windows.Forms.CheckBox();
      this.textBoxRepLabel = new System.Windows.Forms.TextBox();
      this.checkBoxRepLabel = new System.Windows.Forms.CheckBox();
      this.textBoxRepWait = new System.Windows.Forms.TextBox();
      this.buttonReplace = new System.Windows.Forms.Button();
      this.buttonRepAll = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.timer = new System.Windows.Forms.Timer(this.components);
      this.flowLayoutPanelRx = new System.Windows.Forms.FlowLayoutPanel();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.flowLayoutPanelLabel4 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel9 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.label7 = new System.Windows.Forms.Label();
      this.panel4 = new System.Windows.Forms.Panel();
      this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel8 = new System.Windows.Forms.Panel();
      this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
      this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel7 = new System.Windows.Forms.Panel();
      this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
      this.panel10 = new System.Windows.Forms.Panel();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.condViewControl = new ViCSiM.CondViewControl();
      this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
      this.replaceViewControl = new ViCSiM.CondViewControl();
      this.groupBoxData.SuspendLayout();
      this.flowLayoutPanel2.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.flowLayoutPanel5.SuspendLayout();
      this.panel5.SuspendLayout();
      this.panel6.SuspendLayout();
      this.flowLayoutPanelRx.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.panel9.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel4.SuspendLayout();
      this.flowLayoutPanel4.SuspendLayout();
      this.panel8.SuspendLayout();
      this.flowLayoutPanel6.SuspendLayout();
      this.flowLayoutPanel7.SuspendLayout();
      this.flowLayoutPanel8.SuspendLayout();
      this.panel10.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxData
      // 
      resources.ApplyResources(this.groupBoxData, "groupBoxData");
      this.groupBoxData.Controls.Add(this.flowLayoutPanel2);
      this.groupBoxData.Name = "groupBoxData";
      this.groupBoxData.TabStop = false;
      // 
      // flowLayoutPanel2
      // 
      resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
      this.flowLayoutPanel2.Controls.Add(this.panel2);
      this.flowLayoutPanel2.Controls.Add(this.elementHost1);
      this.flowLayoutPanel2.Controls.Add(this.panel3);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Controls.Add(this.comboBoxCondE);
      this.panel2.Controls.Add(this.checkBoxCondE);
      this.panel2.Name = "panel2";
      // 
      // comboBoxCondE
      // 
      this.comboBoxCondE.BackColor = System.Drawing.SystemColors.Window;
      this.comboBoxCondE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxCondE.ForeColor = System.Drawing.SystemColors.WindowText;
      this.comboBoxCondE.FormattingEnabled = true;
      this.comboBoxCondE.Items.AddRange(new object[] {
            resources.GetString("comboBoxCondE.Items"),
            resources.GetString("comboBoxCondE.Items1")});
      resources.ApplyResources(this.comboBoxCondE, "comboBoxCondE");
      this.comboBoxCondE.Name = "comboBoxCondE";
      // 
      // checkBoxCondE
      // 
      resources.ApplyResources(this.checkBoxCondE, "checkBoxCondE");
      this.checkBoxCondE.Name = "checkBoxCondE";
      this.checkBoxCondE.UseVisualStyleBackColor = true;
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Controls.Add(this.labelWaitUt);
      this.panel3.Controls.Add(this.checkBoxCondWait);
      this.panel3.Controls.Add(this.textBoxCondLabel);
      this.panel3.Controls.Add(this.checkBoxCondLabel);
      this.panel3.Controls.Add(this.textBoxCondWait);
      this.panel3.Name = "panel3";
      // 
      // labelWaitUt
      // 
      resources.ApplyResources(this.labelWaitUt, "labelWaitUt");
      this.labelWaitUt.ImageKey = AppMsgs.MSG_FOUND;
      this.labelWaitUt.Name = "labelWaitUt";
      // 
      // checkBoxCondWait
      // 
      resources.ApplyResources(this.checkBoxCondWait, "checkBoxCondWait");
      this.checkBoxCondWait.ImageKey = AppMsgs.MSG_FOUND;
      this.checkBoxCondWait.Name = "checkBoxCondWait";
      this.checkBoxCondWait.UseVisualStyleBackColor = true;
      // 
      // textBoxCondLabel
      // 
      resources.ApplyResources(this.textBoxCondLabel, "textBoxCondLabel");
      this.textBoxCondLabel.Name = "textBoxCondLabel";
      // 
      // checkBoxCondLabel
      // 
      resources.ApplyResources(this.checkBoxCondLabel, "checkBoxCondLabel");
      this.checkBoxCondLabel.ImageKey = AppMsgs.MSG_FOUND;
      this.checkBoxCondLabel.Name = "checkBoxCondLabel";
      this.checkBoxCondLabel.UseVisualStyleBackColor = true;
      // 
      // textBoxCondWait
      // 
      resources.ApplyResources(this.textBoxCondWait, "textBoxCondWait");
      this.textBoxCondWait.Name = "textBoxCondWait";
      this.textBoxCondWait.Leave += new System.EventHandler(this.textBoxWait_Leave);
      // 
      // buttonFind
      // 
      resources.ApplyResources(this.buttonFind, "buttonFind");
      this.buttonFind.ImageKey = AppMsgs.MSG_FOUND;
      this.buttonFind.Name = "buttonFind";
      this.buttonFind.UseVisualStyleBackColor = true;
      this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
      // 
      // buttonClose
      // 
      resources.ApplyResources(this.buttonClose, "buttonClose");
      this.buttonClose.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonClose.ImageKey = AppMsgs.MSG_FOUND;
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // textBoxRes
      // 
      this.textBoxRes.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxRes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.textBoxRes, "textBoxRes");
      this.textBoxRes.Name = "textBoxRes";
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.flowLayoutPanel5);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // flowLayoutPanel5
      // 
      resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
      this.flowLayoutPanel5.Controls.Add(this.panel5);
      this.flowLayoutPanel5.Controls.Add(this.elementHost2);
      this.flowLayoutPanel5.Controls.Add(this.panel6);
      this.flowLayoutPanel5.Name = "flowLayoutPanel5";
      // 
      // panel5
      // 
      resources.ApplyResources(this.panel5, "panel5");
      this.panel5.Controls.Add(this.comboBoxRepE);
      this.panel5.Controls.Add(this.checkBoxRepE);
      this.panel5.Name = "panel5";
      // 
      // comboBoxRepE
      // 
      this.comboBoxRepE.BackColor = System.Drawing.SystemColors.Window;
      this.comboBoxRepE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxRepE.ForeColor = System.Drawing.SystemColors.WindowText;
      this.comboBoxRepE.FormattingEnabled = true;
      this.comboBoxRepE.Items.AddRange(new object[] {
            resources.GetString("comboBoxRepE.Items"),
            resources.GetString("comboBoxRepE.Items1")});
      resources.ApplyResources(this.comboBoxRepE, "comboBoxRepE");
      this.comboBoxRepE.Name = "comboBoxRepE";
      // 
      // checkBoxRepE
      // 
      resources.ApplyResources(this.checkBoxRepE, "checkBoxRepE");
      this.checkBoxRepE.Name = "checkBoxRepE";
      this.checkBoxRepE.UseVisualStyleBackColor = true;
      // 
      // panel6
      // 
      resources.ApplyResources(this.panel6, "panel6");
      this.panel6.Controls.Add(this.label1);
      this.panel6.Controls.Add(this.checkBoxRepWait);
      this.panel6.Controls.Add(this.textBoxRepLabel);
      this.panel6.Controls.Add(this.checkBoxRepLabel);
      this.panel6.Controls.Add(this.textBoxRepWait);
      this.panel6.Name = "panel6";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ImageKey = AppMsgs.MSG_FOUND;
      this.label1.Name = "label1";
      // 
      // checkBoxRepWait
      // 
      resources.ApplyResources(this.checkBoxRepWait, "checkBoxRepWait");
      this.checkBoxRepWait.ImageKey = AppMsgs.MSG_FOUND;
      this.checkBoxRepWait.Name = "checkBoxRepWait";
      this.checkBoxRepWait.UseVisualStyleBackColor = true;
      // 
      // textBoxRepLabel
      // 
      resources.ApplyResources(this.textBoxRepLabel, "textBoxRepLabel");
      this.textBoxRepLabel.Name = "textBoxRepLabel";
      // 
      // checkBoxRepLabel
      // 
      resources.ApplyResources(this.checkBoxRepLabel, "checkBoxRepLabel");
      this.checkBoxRepLabel.ImageKey = AppMsgs.MSG_FOUND;
      this.checkBoxRepLabel.Name = "checkBoxRepLabel";
      this.checkBoxRepLabel.UseVisualStyleBackColor = true;
      // 
      // textBoxRepWait
      // 
      resources.ApplyResources(this.textBoxRepWait, "textBoxRepWait");
      this.textBoxRepWait.Name = "textBoxRepWait";
      this.textBoxRepWait.Leave += new System.EventHandler(this.textBoxWait_Leave);
      // 
      // buttonReplace
      // 
      resources.ApplyResources(this.buttonReplace, "buttonReplace");
      this.buttonReplace.ImageKey = AppMsgs.MSG_FOUND;
      this.buttonReplace.Name = "buttonReplace";
      this.buttonReplace.UseVisualStyleBackColor = true;
      this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
      // 
      // buttonRepAll
      // 
      resources.ApplyResources(this.buttonRepAll, "buttonRepAll");
      this.buttonRepAll.ImageKey = AppMsgs.MSG_FOUND;
      this.buttonRepAll.Name = "buttonRepAll";
      this.buttonRepAll.UseVisualStyleBackColor = true;
      this.buttonRepAll.Click += new System.EventHandler(this.buttonRepAll_Click);
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // timer
      // 
      this.timer.Tick += new System.EventHandler(this.timer_Tick);
      // 
      // flowLayoutPanelRx
      // 
      resources.ApplyResources(this.flowLayoutPanelRx, "flowLayoutPanelRx");
      this.flowLayoutPanelRx.Controls.Add(this.flowLayoutPanel1);
      this.flowLayoutPanelRx.Controls.Add(this.groupBoxData);
      this.flowLayoutPanelRx.Name = "flowLayoutPanelRx";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanelLabel4);
      this.flowLayoutPanel1.Controls.Add(this.panel9);
      this.flowLayoutPanel1.Controls.Add(this.panel1);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // flowLayoutPanelLabel4
      // 
      resources.ApplyResources(this.flowLayoutPanelLabel4, "flowLayoutPanelLabel4");
      this.flowLayoutPanelLabel4.Name = "flowLayoutPanelLabel4";
      // 
      // panel9
      // 
      resources.ApplyResources(this.panel9, "panel9");
      this.panel9.Controls.Add(this.label4);
      this.panel9.Controls.Add(this.groupBox2);
      this.panel9.Name = "panel9";
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.label5);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Name = "panel1";
      // 
      // flowLayoutPanel3
      // 
      resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      // 
      // groupBox3
      // 
      resources.ApplyResources(this.groupBox3, "groupBox3");
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.TabStop = false;
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // panel4
      // 
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Controls.Add(this.label6);
      this.panel4.Controls.Add(this.label3);
      this.panel4.Name = "panel4";
      // 
      // flowLayoutPanel4
      // 
      resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
      this.flowLayoutPanel4.Controls.Add(this.panel8);
      this.flowLayoutPanel4.Controls.Add(this.flowLayoutPanel3);
      this.flowLayoutPanel4.Controls.Add(this.panel4);
      this.flowLayoutPanel4.Name = "flowLayoutPanel4";
      // 
      // panel8
      // 
      resources.ApplyResources(this.panel8, "panel8");
      this.panel8.Controls.Add(this.label7);
      this.panel8.Controls.Add(this.groupBox3);
      this.panel8.Name = "panel8";
      // 
      // flowLayoutPanel6
      // 
      resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
      this.flowLayoutPanel6.Controls.Add(this.flowLayoutPanel4);
      this.flowLayoutPanel6.Controls.Add(this.groupBox1);
      this.flowLayoutPanel6.Name = "flowLayoutPanel6";
      // 
      // flowLayoutPanel7
      // 
      resources.ApplyResources(this.flowLayoutPanel7, "flowLayoutPanel7");
      this.flowLayoutPanel7.Controls.Add(this.flowLayoutPanelRx);
      this.flowLayoutPanel7.Controls.Add(this.panel7);
      this.flowLayoutPanel7.Controls.Add(this.flowLayoutPanel6);
      this.flowLayoutPanel7.Name = "flowLayoutPanel7";
      // 
      // panel7
      // 
      resources.ApplyResources(this.panel7, "panel7");
      this.panel7.Name = "panel7";
      // 
      // flowLayoutPanel8
      // 
      resources.ApplyResources(this.flowLayoutPanel8, "flowLayoutPanel8");
      this.flowLayoutPanel8.Controls.Add(this.flowLayoutPanel7);
      this.flowLayoutPanel8.Controls.Add(this.panel10);
      this.flowLayoutPanel8.Name = "flowLayoutPanel8";
      // 
      // panel10
      // 
      resources.ApplyResources(this.panel10, "panel10");
      this.panel10.Controls.Add(this.buttonFind);
      this.panel10.Controls.Add(this.buttonClose);
      this.panel10.Controls.Add(this.textBoxRes);
      this.panel10.Controls.Add(this.buttonReplace);
      this.panel10.Controls.Add(this.buttonRepAll);
      this.panel10.Name = "panel10";
      // 
      // elementHost1
      // 
      resources.ApplyResources(this.elementHost1, "elementHost1");
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Child = this.condViewControl;
      // 
      // elementHost2
      // 
      resources.ApplyResources(this.elementHost2, "elementHost2");
      this.elementHost2.Name = "elementHost2";
      this.elementHost2.Child = this.replaceViewControl;
      // 
      // DlgSimReplace
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.flowLayoutPanel8);
      this.KeyPreview = true;
      this.Name = "DlgSimReplace";
      this.ShowIcon = false;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgSimReplace_FormClosed);
      this.Load += new System.EventHandler(this.DlgSimReplace_Load);
      this.groupBoxData.ResumeLayout(false);
      this.groupBoxData.PerformLayout();
      this.flowLayoutPanel2.ResumeLayout(false);
      this.flowLayoutPanel2.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.flowLayoutPanel5.ResumeLayout(false);
      this.flowLayoutPanel5.PerformLayout();
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      this.panel6.ResumeLayout(false);
      this.panel6.PerformLayout();
      this.flowLayoutPanelRx.ResumeLayout(false);
      this.flowLayoutPanelRx.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.panel9.ResumeLayout(false);
      this.panel9.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.flowLayoutPanel4.ResumeLayout(false);
      this.flowLayoutPanel4.PerformLayout();
      this.panel8.ResumeLayout(false);
      this.panel8.PerformLayout();
      this.flowLayoutPanel6.ResumeLayout(false);
      this.flowLayoutPanel6.PerformLayout();
      this.flowLayoutPanel7.ResumeLayout(false);
      this.flowLayoutPanel7.PerformLayout();
      this.flowLayoutPanel8.ResumeLayout(false);
      this.flowLayoutPanel8.PerformLayout();
      this.panel10.ResumeLayout(false);
      this.panel10.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

  }

    #endregion
    }
}
