/*
 * Edits a copy from CCmnDef.DeepCopy of logSim.simData through a frame view and two bound text
 * boxes. A PropertyChanged handler on the copy runs CheckDir again whenever Dir changes, so the
 * wait box is enabled only for sent rows. OK replaces logSim.simData with the copy as a whole.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
	/// <summary>
	/// Edits one row of the simulation list: the frame, the wait before a sent row and the
	/// label. A copy of logSim.simData is edited and assigned back on OK only.
	/// </summary>
	public class DlgSimData : Form
	{
		private CLogSim m_LogSim;
		/// <summary>
		/// Working copy that the bindings and the frame view edit.
		/// </summary>
		private CLogSim.SIM_DATA m_SimData;

		private GroupBox groupBoxFrame;
		private ElementHost elementHost;
		private PkgViewControl pkgViewControl;
		private Label labelWait;
		private TextBox textBoxWait;
		private Label labelWaitUt;
		private Label labelLabel;
		private TextBox textBoxLabel;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgSimData(CLogSim logSim)
		{
			InitializeComponent();

			m_LogSim = logSim;
			m_SimData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(logSim.simData);

			this.Text = CMultiLang.GetCultureString("TITLE_FORM_SIM");
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;

			pkgViewControl.DataContext = m_SimData;
			// Subscribed before the first CheckDir so that later direction changes keep the wait
			// box in step; Dispose unsubscribes.
			m_SimData.PropertyChanged += SimData_PropertyChanged;
			textBoxWait.DataBindings.Add("Text", m_SimData, "TxWait", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			textBoxLabel.DataBindings.Add("Text", m_SimData, "Label", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
			CheckDir();
		}

		private void SimData_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Dir")
			{
				CheckDir();
			}
		}

		/* 待ち時間は送信行だけ */
		private void CheckDir()
		{
			// Disabling the box keeps its value, so a received row's TxWait is not cleared.
			textBoxWait.Enabled = (m_SimData.Dir == (byte)CCmnDef.DIR.TX);
		}

		private void textBoxWait_Leave(object sender, EventArgs e)
		{
			// 0..60000 ms, anything else unreadable gives 0
			ushort wait;
			// Same clamp as in DlgResFrame: "abc" or "-1" give 0, and "61000" gives 60000.
			if (!ushort.TryParse(textBoxWait.Text, out wait))
			{
				wait = 0;
			}
			textBoxWait.Text = Math.Min(wait, (ushort)60000).ToString();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			buttonOk.Focus();
			// The whole copy replaces logSim.simData; nothing is merged field by field.
			m_LogSim.simData = m_SimData;
		}

		public new void Dispose()
		{
			m_SimData.PropertyChanged -= SimData_PropertyChanged;
			elementHost.Child = null;
			elementHost.Dispose();
			base.Dispose();
		}

		private void InitializeComponent()
		{
			groupBoxFrame = new GroupBox();
			elementHost = new ElementHost();
			pkgViewControl = new PkgViewControl();
			labelWait = new Label();
			textBoxWait = new TextBox();
			labelWaitUt = new Label();
			labelLabel = new Label();
			textBoxLabel = new TextBox();
			buttonOk = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			groupBoxFrame.Text = "Frame";
			groupBoxFrame.Location = new Point(12, 8);
			groupBoxFrame.Size = new Size(340, 260);
			groupBoxFrame.Controls.Add(elementHost);
			elementHost.Dock = DockStyle.Fill;
			elementHost.Child = pkgViewControl;

			labelWait.Text = "Wait";
			labelWait.AutoSize = true;
			labelWait.Location = new Point(12, 281);
			textBoxWait.Location = new Point(70, 278);
			textBoxWait.Size = new Size(60, 20);
			textBoxWait.MaxLength = 5;
			textBoxWait.Leave += textBoxWait_Leave;
			labelWaitUt.Text = "ms";
			labelWaitUt.AutoSize = true;
			labelWaitUt.Location = new Point(136, 281);

			labelLabel.Text = "Label";
			labelLabel.AutoSize = true;
			labelLabel.Location = new Point(12, 309);
			textBoxLabel.Location = new Point(70, 306);
			textBoxLabel.Size = new Size(282, 20);

			buttonOk.Text = "OK";
			buttonOk.Location = new Point(196, 340);
			buttonOk.Size = new Size(75, 25);
			buttonOk.DialogResult = DialogResult.OK;
			buttonOk.Click += buttonOk_Click;
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(277, 340);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(364, 377);
			Controls.AddRange(new Control[] { groupBoxFrame, labelWait, textBoxWait, labelWaitUt, labelLabel, textBoxLabel, buttonOk, buttonCancel });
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
