using System;
using System.Windows.Forms;
using System.Drawing;

namespace ViCSiM {
	public partial class DlgIdBit {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgIdBit));
            this.groupBoxId = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxIdBit = new System.Windows.Forms.TextBox();
            this.textBoxId = new System.Windows.Forms.TextBox();
            this.labelId0 = new System.Windows.Forms.Label();
            this.labelId1 = new System.Windows.Forms.Label();
            this.labelId2 = new System.Windows.Forms.Label();
            this.dataGridViewBit = new System.Windows.Forms.DataGridView();
            this.labelId3 = new System.Windows.Forms.Label();
            this.labelId = new System.Windows.Forms.Label();
            this.panelButton = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxId.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBit)).BeginInit();
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxId
            // 
            resources.ApplyResources(this.groupBoxId, "groupBoxId");
            this.groupBoxId.Controls.Add(this.panel1);
            this.groupBoxId.Controls.Add(this.textBoxIdBit);
            this.groupBoxId.Controls.Add(this.textBoxId);
            this.groupBoxId.Controls.Add(this.labelId0);
            this.groupBoxId.Controls.Add(this.labelId1);
            this.groupBoxId.Controls.Add(this.labelId2);
            this.groupBoxId.Controls.Add(this.dataGridViewBit);
            this.groupBoxId.Controls.Add(this.labelId3);
            this.groupBoxId.Controls.Add(this.labelId);
            this.groupBoxId.Name = "groupBoxId";
            this.groupBoxId.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // textBoxIdBit
            // 
            resources.ApplyResources(this.textBoxIdBit, "textBoxIdBit");
            this.textBoxIdBit.Name = "textBoxIdBit";
            // 
            // textBoxId
            // 
            resources.ApplyResources(this.textBoxId, "textBoxId");
            this.textBoxId.Name = "textBoxId";
            // 
            // labelId0
            // 
            resources.ApplyResources(this.labelId0, "labelId0");
            this.labelId0.Name = "labelId0";
            // 
            // labelId1
            // 
            resources.ApplyResources(this.labelId1, "labelId1");
            this.labelId1.Name = "labelId1";
            // 
            // labelId2
            // 
            resources.ApplyResources(this.labelId2, "labelId2");
            this.labelId2.Name = "labelId2";
            // 
            // dataGridViewBit
            // 
            resources.ApplyResources(this.dataGridViewBit, "dataGridViewBit");
            this.dataGridViewBit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBit.Name = "dataGridViewBit";
            this.dataGridViewBit.RowTemplate.Height = 21;
            this.dataGridViewBit.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBit_CellEndEdit);
            this.dataGridViewBit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewBit_KeyDown);
            // 
            // labelId3
            // 
            resources.ApplyResources(this.labelId3, "labelId3");
            this.labelId3.Name = "labelId3";
            // 
            // labelId
            // 
            resources.ApplyResources(this.labelId, "labelId");
            this.labelId.Name = "labelId";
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
            // DlgIdBit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxId);
            this.Controls.Add(this.panelButton);
            this.Name = "DlgIdBit";
            this.Load += new System.EventHandler(this.DlgIdBit_Load);
            this.groupBoxId.ResumeLayout(false);
            this.groupBoxId.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBit)).EndInit();
            this.panelButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.GroupBox groupBoxId;
		private System.Windows.Forms.Label labelId0;
		private System.Windows.Forms.Label labelId1;
		private System.Windows.Forms.Label labelId2;
		private System.Windows.Forms.DataGridView dataGridViewBit;
		private System.Windows.Forms.Label labelId3;
		private System.Windows.Forms.Label labelId;
		private System.Windows.Forms.Panel panelButton;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.TextBox textBoxId;
		private System.Windows.Forms.TextBox textBoxIdBit;
		private System.Windows.Forms.Panel panel1;
	}
}
