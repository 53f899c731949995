using System.ComponentModel;
using System.Windows.Forms;

namespace ViCSiM
{
    partial class DlgAlarm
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAlarm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxAlarm = new System.Windows.Forms.GroupBox();
            this.buttonFore = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.labelBack = new System.Windows.Forms.Label();
            this.labelFore = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.contextMenuStripform = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.elementHost = new System.Windows.Forms.Integration.ElementHost();
            this.condViewControl = new CondViewControl();
            this.groupBoxAlarm.SuspendLayout();
            this.contextMenuStripform.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            // groupBoxAlarm
            // 
            resources.ApplyResources(this.groupBoxAlarm, "groupBoxAlarm");
            this.groupBoxAlarm.Controls.Add(this.buttonFore);
            this.groupBoxAlarm.Controls.Add(this.buttonBack);
            this.groupBoxAlarm.Controls.Add(this.labelBack);
            this.groupBoxAlarm.Controls.Add(this.labelFore);
            this.groupBoxAlarm.Name = "groupBoxAlarm";
            this.groupBoxAlarm.TabStop = false;
            // 
            // buttonFore
            // 
            resources.ApplyResources(this.buttonFore, "buttonFore");
            this.buttonFore.Name = "buttonFore";
            this.buttonFore.UseVisualStyleBackColor = true;
            this.buttonFore.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // labelBack
            // 
            resources.ApplyResources(this.labelBack, "labelBack");
            this.labelBack.Name = "labelBack";
            // 
            // labelFore
            // 
            resources.ApplyResources(this.labelFore, "labelFore");
            this.labelFore.Name = "labelFore";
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.elementHost);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxAlarm);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // elementHost
            // 
            resources.ApplyResources(this.elementHost, "elementHost");
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = this.condViewControl;
            // 
            // DlgAlarm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.ContextMenuStrip = this.contextMenuStripform;
            this.Name = "DlgAlarm";
            this.Load += new System.EventHandler(this.DlgAlarm_Load);
            this.groupBoxAlarm.ResumeLayout(false);
            this.groupBoxAlarm.PerformLayout();
            this.contextMenuStripform.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button buttonCancel;
        private Button buttonOk;
        private GroupBox groupBoxAlarm;
        private Button buttonFore;
        private Button buttonBack;
        private Label labelBack;
        private Label labelFore;
        private ColorDialog colorDialog1;
        private ContextMenuStrip contextMenuStripform;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.Integration.ElementHost elementHost;
        private CondViewControl condViewControl;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
