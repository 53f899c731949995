using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Runs the work subscribed to ProgressEvent once the dialog is shown, on the UI thread
	/// (the work calls Application.DoEvents between its steps), and shows its progress. Cancel
	/// sets IsCancel. When the work fails its ErrorMsg is shown until the dialog is closed.
	/// The dialog ends with OK only when the work was not cancelled.
	/// </summary>
	public class DlgProgress : System.Windows.Forms.Form
	{
		public class ProgressEventArgs : EventArgs
		{
			private DlgProgress m_Dlg;
			private int m_ProgressValue;
			private string m_Message = string.Empty;

			public ProgressEventArgs(DlgProgress dlg)
			{
				m_Dlg = dlg;
				ErrorMsg = string.Empty;
			}

			/* 進捗(0..100) */
			public int ProgressValue
			{
				get { return m_ProgressValue; }
				set
				{
					m_ProgressValue = Math.Max(0, Math.Min(100, value));
					m_Dlg.progressBar.Value = m_ProgressValue;
				}
			}

			public string Message
			{
				get { return m_Message; }
				set
				{
					m_Message = value;
					m_Dlg.labelMessage.Text = value;
				}
			}

			public string ErrorMsg { get; set; }

			public bool IsCancel { get; set; }
		}

		public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

		public event ProgressEventHandler ProgressEvent;

		private ProgressEventArgs m_Args;
		private bool m_fRunning;
		private ProgressBar progressBar;
		private Label labelMessage;
		private Button buttonCancel;

		public DlgProgress(string title)
		{
			InitializeComponent();

			this.Text = title;
			m_Args = new ProgressEventArgs(this);
		}

		private void DlgProgress_Shown(object sender, EventArgs e)
		{
			BeginInvoke(new MethodInvoker(Run));
		}

		/* 処理の実行 */
		private void Run()
		{
			m_fRunning = true;
			if (ProgressEvent != null)
			{
				ProgressEvent(this, m_Args);
			}
			m_fRunning = false;

			if (!m_Args.IsCancel)
			{
				DialogResult = DialogResult.OK;
			}
			else if (string.IsNullOrEmpty(m_Args.ErrorMsg))
			{
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				// the error stays on screen until the user closes the dialog
				progressBar.Visible = false;
				labelMessage.Text = m_Args.ErrorMsg;
				buttonCancel.Text = "OK";
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_Args.IsCancel = true;
			if (!m_fRunning)
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		private void DlgProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			// closing while the work runs only cancels it
			if (m_fRunning)
			{
				m_Args.IsCancel = true;
				e.Cancel = true;
			}
		}

		private void InitializeComponent()
		{
			progressBar = new ProgressBar();
			labelMessage = new Label();
			buttonCancel = new Button();
			SuspendLayout();

			progressBar.Name = "progressBar";
			progressBar.Location = new Point(12, 12);
			progressBar.Size = new Size(320, 20);
			progressBar.Maximum = 100;

			labelMessage.Name = "labelMessage";
			labelMessage.Location = new Point(12, 40);
			labelMessage.Size = new Size(320, 40);

			buttonCancel.Name = "buttonCancel";
			buttonCancel.Location = new Point(257, 86);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += buttonCancel_Click;

			ClientSize = new Size(344, 123);
			Controls.Add(progressBar);
			Controls.Add(labelMessage);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Shown += DlgProgress_Shown;
			FormClosing += DlgProgress_FormClosing;
			ResumeLayout(false);
		}
	}
}
