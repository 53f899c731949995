using System.ComponentModel;
using System.Windows.Forms;

namespace ViCSiM
{
    partial class DlgDataBit
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDataBit));
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.labelD7 = new System.Windows.Forms.Label();
            this.labelD6 = new System.Windows.Forms.Label();
            this.labelD5 = new System.Windows.Forms.Label();
            this.labelD4 = new System.Windows.Forms.Label();
            this.labelB0 = new System.Windows.Forms.Label();
            this.labelD3 = new System.Windows.Forms.Label();
            this.labelD2 = new System.Windows.Forms.Label();
            this.labelD1 = new System.Windows.Forms.Label();
            this.dataGridViewBit = new ViCSiM.DataGridViewBit();
            this.labelD0 = new System.Windows.Forms.Label();
            this.textBoxD7 = new System.Windows.Forms.TextBox();
            this.textBoxD6 = new System.Windows.Forms.TextBox();
            this.textBoxD5 = new System.Windows.Forms.TextBox();
            this.textBoxD4 = new System.Windows.Forms.TextBox();
            this.textBoxD3 = new System.Windows.Forms.TextBox();
            this.textBoxD2 = new System.Windows.Forms.TextBox();
            this.textBoxD1 = new System.Windows.Forms.TextBox();
            this.textBoxD0 = new System.Windows.Forms.TextBox();
            this.labelData = new System.Windows.Forms.Label();
            this.labelB7 = new System.Windows.Forms.Label();
            this.panelButton.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBit)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButton
            // 
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Controls.Add(this.buttonCancel);
            this.panelButton.Controls.Add(this.buttonOk);
            this.panelButton.Name = "panelButton";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxData
            // 
            resources.ApplyResources(this.groupBoxData, "groupBoxData");
            this.groupBoxData.Controls.Add(this.labelD7);
            this.groupBoxData.Controls.Add(this.labelD6);
            this.groupBoxData.Controls.Add(this.labelD5);
            this.groupBoxData.Controls.Add(this.labelD4);
            this.groupBoxData.Controls.Add(this.labelB0);
            this.groupBoxData.Controls.Add(this.labelD3);
            this.groupBoxData.Controls.Add(this.labelD2);
            this.groupBoxData.Controls.Add(this.labelD1);
            this.groupBoxData.Controls.Add(this.dataGridViewBit);
            this.groupBoxData.Controls.Add(this.labelD0);
            this.groupBoxData.Controls.Add(this.textBoxD7);
            this.groupBoxData.Controls.Add(this.textBoxD6);
            this.groupBoxData.Controls.Add(this.textBoxD5);
            this.groupBoxData.Controls.Add(this.textBoxD4);
            this.groupBoxData.Controls.Add(this.textBoxD3);
            this.groupBoxData.Controls.Add(this.textBoxD2);
            this.groupBoxData.Controls.Add(this.textBoxD1);
            this.groupBoxData.Controls.Add(this.textBoxD0);
            this.groupBoxData.Controls.Add(this.labelData);
            this.groupBoxData.Controls.Add(this.labelB7);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.TabStop = false;
            // 
            // labelD7
            // 
            resources.ApplyResources(this.labelD7, "labelD7");
            this.labelD7.Name = "labelD7";
            // 
            // labelD6
            // 
            resources.ApplyResources(this.labelD6, "labelD6");
            this.labelD6.Name = "labelD6";
            // 
            // labelD5
            // 
            resources.ApplyResources(this.labelD5, "labelD5");
            this.labelD5.Name = "labelD5";
            // 
            // labelD4
            // 
            resources.ApplyResources(this.labelD4, "labelD4");
            this.labelD4.Name = "labelD4";
            // 
            // labelB0
            // 
            resources.ApplyResources(this.labelB0, "labelB0");
            this.labelB0.Name = "labelB0";
            // 
            // labelD3
            // 
            resources.ApplyResources(this.labelD3, "labelD3");
            this.labelD3.Name = "labelD3";
            // 
            // labelD2
            // 
            resources.ApplyResources(this.labelD2, "labelD2");
            this.labelD2.Name = "labelD2";
            // 
            // labelD1
            // 
            resources.ApplyResources(this.labelD1, "labelD1");
            this.labelD1.Name = "labelD1";
            // 
            // dataGridViewBit
            // 
            resources.ApplyResources(this.dataGridViewBit, "dataGridViewBit");
            this.dataGridViewBit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBit.Name = "dataGridViewBit";
            this.dataGridViewBit.RowTemplate.Height = 21;
            this.dataGridViewBit.StandardTab = true;
            this.dataGridViewBit.TabStop = false;
            this.dataGridViewBit.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBit_CellEndEdit);
            // 
            // labelD0
            // 
            resources.ApplyResources(this.labelD0, "labelD0");
            this.labelD0.Name = "labelD0";
            // 
            // textBoxD7
            // 
            resources.ApplyResources(this.textBoxD7, "textBoxD7");
            this.textBoxD7.Name = "textBoxD7";
            this.textBoxD7.TabStop = false;
            // 
            // textBoxD6
            // 
            resources.ApplyResources(this.textBoxD6, "textBoxD6");
            this.textBoxD6.Name = "textBoxD6";
            this.textBoxD6.TabStop = false;
            // 
            // textBoxD5
            // 
            resources.ApplyResources(this.textBoxD5, "textBoxD5");
            this.textBoxD5.Name = "textBoxD5";
            this.textBoxD5.TabStop = false;
            // 
            // textBoxD4
            // 
            resources.ApplyResources(this.textBoxD4, "textBoxD4");
            this.textBoxD4.Name = "textBoxD4";
            this.textBoxD4.TabStop = false;
            // 
            // textBoxD3
            // 
            resources.ApplyResources(this.textBoxD3, "textBoxD3");
            this.textBoxD3.Name = "textBoxD3";
            this.textBoxD3.TabStop = false;
            // 
            // textBoxD2
            // 
            resources.ApplyResources(this.textBoxD2, "textBoxD2");
            this.textBoxD2.Name = "textBoxD2";
            this.textBoxD2.TabStop = false;
            // 
            // textBoxD1
            // 
            resources.ApplyResources(this.textBoxD1, "textBoxD1");
            this.textBoxD1.Name = "textBoxD1";
            this.textBoxD1.TabStop = false;
            // 
            // textBoxD0
            // 
            resources.ApplyResources(this.textBoxD0, "textBoxD0");
            this.textBoxD0.Name = "textBoxD0";
            this.textBoxD0.TabStop = false;
            // 
            // labelData
            // 
            resources.ApplyResources(this.labelData, "labelData");
            this.labelData.Name = "labelData";
            // 
            // labelB7
            // 
            resources.ApplyResources(this.labelB7, "labelB7");
            this.labelB7.Name = "labelB7";
            // 
            // DlgDataBit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxData);
            this.Controls.Add(this.panelButton);
            this.Name = "DlgDataBit";
            this.Load += new System.EventHandler(this.DlgDataBit_Load);
            this.panelButton.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panelButton;
        private Button buttonCancel;
        private Button buttonOk;
        private GroupBox groupBoxData;
        private TextBox textBoxD7;
        private TextBox textBoxD6;
        private TextBox textBoxD5;
        private TextBox textBoxD4;
        private TextBox textBoxD3;
        private TextBox textBoxD2;
        private TextBox textBoxD1;
        private TextBox textBoxD0;
        private Label labelData;
        private Label labelD0;
        private DataGridViewBit dataGridViewBit;
        private Label labelD3;
        private Label labelD2;
        private Label labelD1;
        private Label labelB0;
        private Label labelB7;
        private Label labelD7;
        private Label labelD6;
        private Label labelD5;
        private Label labelD4;
    }
}
