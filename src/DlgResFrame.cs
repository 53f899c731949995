/*
 * Edits a copy from CFrameData.CopyResFrame, with the request and response frames each bound to a
 * frame view and the wait and label bound to text boxes. The response channel follows the request
 * channel: it is set once at start and again in RxFrame_PropertyChanged, and its own channel box
 * is disabled. CheckCh hides the response side whenever the request channel is not a CAN one. OK
 * marks the copy as holding data and hands it to SetResFrame at the same index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
	/// <summary>
	/// Edits one response row: the request frame the device waits for and the response frame
	/// it sends back on the same channel after the wait. A working copy is edited; OK stores it
	/// with fData set, Cancel leaves the row as it was.
	/// </summary>
	public class DlgResFrame : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the copy on OK.
		/// </summary>
		private CFrameData m_FrameData;
		/// <summary>
		/// Working copy that the bindings and both frame views edit.
		/// </summary>
		private CFrameData.RES_FRAME m_ResFrame;
		/// <summary>
		/// Row read and written, shown 1-based in the title.
		/// </summary>
		private int m_Index;

		private System.Windows.Forms.GroupBox groupBoxRx;
		private System.Windows.Forms.GroupBox groupBoxTx;
		private ElementHost elementHostRx;
		private ElementHost elementHostTx;
		private PkgViewControl pkgViewControlRx;
		private PkgViewControl pkgViewControlTx;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.TextBox textBoxWait;
		private System.Windows.Forms.Label labelWaitUt;
		private System.Windows.Forms.Label labelLabel;
		private System.Windows.Forms.TextBox textBoxLabel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		public DlgResFrame(CFrameData FrameData, int Index)
		{
			InitializeComponent();

			m_Index = Index;
			m_FrameData = FrameData;

			// 応答データ複製作成
			m_ResFrame = FrameData.CopyResFrame(m_Index);
			if (!m_ResFrame.fData)
			{
				// 新しい行は応答有効
				m_ResFrame.fEnRes = true;
			}
			// 応答は要求と同じチャネル
			m_ResFrame.TxFrame.Ch = m_ResFrame.RxFrame.Ch;

			this.Text = CMultiLang.GetCultureString("TITLE_DLG_RESFRAME");
			this.Text += CMultiLang.GetCultureString("TITLE_DLG_LIST");
			this.Text += (m_Index + 1).ToString();

			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;

			pkgViewControlRx.DataContext = m_ResFrame.RxFrame;
			pkgViewControlTx.DataContext = m_ResFrame.TxFrame;
			// Neither view lets the direction be changed, and the response channel can only follow
			// the request.
			pkgViewControlRx.dirComboBox.IsEnabled = false;
			pkgViewControlTx.dirComboBox.IsEnabled = false;
			pkgViewControlTx.chComboBox.IsEnabled = false;
			m_ResFrame.RxFrame.PropertyChanged += RxFrame_PropertyChanged;

			// Formatting is on and a null value shows as an empty box; each change is written to
			// the copy at once.
			textBoxWait.DataBindings.Add("Text", m_ResFrame, "TxWait", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			textBoxLabel.DataBindings.Add("Text", m_ResFrame, "Label", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			// Sets the initial visibility, because RxFrame_PropertyChanged runs only on later
			// channel changes.
			CheckCh();
		}

		/* 要求のチャネルに応答を合わせる */
		private void RxFrame_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Ch")
			{
				m_ResFrame.TxFrame.Ch = m_ResFrame.RxFrame.Ch;
				CheckCh();
			}
		}

		/// <summary>
		/// A LIN entry answers with the request row's own data, so the response frame and the
		/// wait are shown for CAN only.
		/// </summary>
		private void CheckCh()
		{
			// Channel numbers below CCmnDef.LIN_CH count as CAN.
			bool fCan = m_ResFrame.RxFrame.Ch < CCmnDef.LIN_CH;
			groupBoxTx.Visible = fCan;
			labelWait.Visible = textBoxWait.Visible = labelWaitUt.Visible = fCan;
		}

		private void textBoxWait_Leave(object sender, EventArgs e)
		{
			// 0..60000 ms, anything else unreadable gives 0
			ushort wait;
			// TryParse fails for text, negatives and values over 65535, so "70000" becomes 0 while
			// "65000" becomes 60000.
			if (!ushort.TryParse(textBoxWait.Text, out wait))
			{
				wait = 0;
			}
			// Rewriting the text pushes the corrected value into TxWait through the binding.
			textBoxWait.Text = Math.Min(wait, (ushort)60000).ToString();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			buttonOk.Focus();

			// fData is set even for a new row, so OK on an untouched row still fills it.
			m_ResFrame.fData = true;
			m_FrameData.SetResFrame(m_ResFrame, m_Index);
		}

		/// <summary>
		/// Detaches the WPF children before the hosts are disposed, as DlgSendFrame does.
		/// </summary>
		public new void Dispose()
		{
			// Unhooks the channel handler from the copy's request frame before the hosts are
			// released.
			m_ResFrame.RxFrame.PropertyChanged -= RxFrame_PropertyChanged;
			elementHostRx.Child = null;
			elementHostTx.Child = null;
			elementHostRx.Dispose();
			elementHostTx.Dispose();
			base.Dispose();
		}

		private void InitializeComponent()
		{
			groupBoxRx = new System.Windows.Forms.GroupBox();
			groupBoxTx = new System.Windows.Forms.GroupBox();
			elementHostRx = new ElementHost();
			elementHostTx = new ElementHost();
			pkgViewControlRx = new PkgViewControl();
			pkgViewControlTx = new PkgViewControl();
			labelWait = new System.Windows.Forms.Label();
			textBoxWait = new System.Windows.Forms.TextBox();
			labelWaitUt = new System.Windows.Forms.Label();
			labelLabel = new System.Windows.Forms.Label();
			textBoxLabel = new System.Windows.Forms.TextBox();
			buttonOk = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			SuspendLayout();

			groupBoxRx.Text = "Request (Rx)";
			groupBoxRx.Location = new Point(12, 8);
			groupBoxRx.Size = new Size(340, 260);
			groupBoxRx.Controls.Add(elementHostRx);
			elementHostRx.Dock = DockStyle.Fill;
			elementHostRx.Child = pkgViewControlRx;

			groupBoxTx.Text = "Response (Tx)";
			groupBoxTx.Location = new Point(364, 8);
			groupBoxTx.Size = new Size(340, 260);
			groupBoxTx.Controls.Add(elementHostTx);
			elementHostTx.Dock = DockStyle.Fill;
			elementHostTx.Child = pkgViewControlTx;

			labelWait.Text = "Wait";
			labelWait.AutoSize = true;
			labelWait.Location = new Point(364, 281);
			textBoxWait.Location = new Point(430, 278);
			textBoxWait.Size = new Size(60, 20);
			textBoxWait.MaxLength = 5;
			textBoxWait.Leave += textBoxWait_Leave;
			labelWaitUt.Text = "ms";
			labelWaitUt.AutoSize = true;
			labelWaitUt.Location = new Point(496, 281);

			labelLabel.Text = "Label";
			labelLabel.AutoSize = true;
			labelLabel.Location = new Point(12, 281);
			textBoxLabel.Location = new Point(60, 278);
			textBoxLabel.Size = new Size(290, 20);

			buttonOk.Text = "OK";
			buttonOk.Location = new Point(548, 314);
			buttonOk.Size = new Size(75, 25);
			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Click += buttonOk_Click;
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(629, 314);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(716, 351);
			Controls.AddRange(new System.Windows.Forms.Control[] { groupBoxRx, groupBoxTx, labelWait, textBoxWait, labelWaitUt, labelLabel, textBoxLabel, buttonOk, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
