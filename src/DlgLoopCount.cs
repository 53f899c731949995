/*
 * Shown modeless and driven by user window messages: one refreshes the counter label from
 * CLogSim.LoopStatus, one locks the inputs when a run starts and one unlocks them when it stops.
 * OK writes the flag and count to both objects and calls CCmnDef.UpdatePROJFS; closing discards
 * any input not saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Modeless: sets how often the loop range is played (on/off and the count) into both the
	/// simulator's working data and the project's loop count, and shows the loop counter the
	/// device reports while a run goes.
	/// </summary>
	public class DlgLoopCount : Form
	{
		private CLogSim m_LogSim;
		private CLogSim.LOOP_COUNT m_LoopCount;

		private CheckBox checkBoxCount;
		private NumericUpDown numericCount;
		private Label labelStatus;
		private Button buttonOk;
		private Button buttonClose;

		public DlgLoopCount(CLogSim logSim, CLogSim.LOOP_COUNT loopCount)
		{
			InitializeComponent();

			m_LogSim = logSim;
			// Project loop count record, written together with m_LogSim on OK.
			m_LoopCount = loopCount;

			this.Text = CMultiLang.GetCultureString("TITLE_FORM_SIM");
			// The control throws outside 1..65534, so the stored count is clamped below before it
			// is shown: 0 shows as 1 and 70000 as 65534.
			checkBoxCount.Checked = logSim.fLoopCount;
			// 65535 is sent for "no count", so a count is 1..65534
			numericCount.Value = Math.Max(1, Math.Min(65534, logSim.LoopCount));
			numericCount.Enabled = checkBoxCount.Checked;
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case (int)CCmnDef.USER_MSG.MSG_LOOP_STATUS_VIEW:
					labelStatus.Text = m_LogSim.LoopStatus.ToString();
					break;
				// 実行中は変更不可
				case (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_SIM_START:
					checkBoxCount.Enabled = numericCount.Enabled = buttonOk.Enabled = false;
					break;
				case (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_STOP:
					// The count box follows the check box again instead of simply being enabled.
					checkBoxCount.Enabled = buttonOk.Enabled = true;
					numericCount.Enabled = checkBoxCount.Checked;
					break;
			}
			// Every message, handled or not, still goes to the base window procedure.
			base.WndProc(ref m);
		}

		private void checkBoxCount_CheckedChanged(object sender, EventArgs e)
		{
			numericCount.Enabled = checkBoxCount.Checked;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			m_LogSim.fLoopCount = m_LoopCount.fLoopCount = checkBoxCount.Checked;
			m_LogSim.LoopCount = m_LoopCount.LoopCount = (int)numericCount.Value;
			CCmnDef.UpdatePROJFS();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			checkBoxCount = new CheckBox();
			numericCount = new NumericUpDown();
			labelStatus = new Label();
			buttonOk = new Button();
			buttonClose = new Button();
			Label labelStatusTitle = new Label();
			SuspendLayout();

			checkBoxCount.Name = "checkBoxCount";
			checkBoxCount.Text = "Loop count";
			checkBoxCount.AutoSize = true;
			checkBoxCount.Location = new Point(12, 14);
			checkBoxCount.CheckedChanged += checkBoxCount_CheckedChanged;

			numericCount.Name = "numericCount";
			numericCount.Location = new Point(110, 12);
			numericCount.Size = new Size(80, 20);
			numericCount.Minimum = 1;
			numericCount.Maximum = 65534;

			labelStatusTitle.Text = "Loops done";
			labelStatusTitle.AutoSize = true;
			labelStatusTitle.Location = new Point(12, 44);
			labelStatus.Name = "labelStatus";
			labelStatus.Location = new Point(110, 44);
			labelStatus.Size = new Size(80, 16);
			labelStatus.Text = "0";

			buttonOk.Name = "buttonOk";
			buttonOk.Text = "OK";
			buttonOk.Location = new Point(34, 72);
			buttonOk.Size = new Size(75, 25);
			buttonOk.Click += buttonOk_Click;
			buttonClose.Name = "buttonClose";
			buttonClose.Text = "Close";
			buttonClose.Location = new Point(115, 72);
			buttonClose.Size = new Size(75, 25);
			buttonClose.Click += buttonClose_Click;

			ClientSize = new Size(202, 109);
			Controls.AddRange(new Control[] { checkBoxCount, numericCount, labelStatusTitle, labelStatus, buttonOk, buttonClose });
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
