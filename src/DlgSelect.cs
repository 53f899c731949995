/*
 * Offers two radio buttons with the simulator preselected; only the OK handler writes
 * CCmnDef.SelectMode, so Cancel or closing the window leaves it unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Asks at the first start whether the program runs as the simulator or as the monitor;
	/// OK sets CCmnDef.SelectMode to 1 (simulator) or 2 (monitor).
	/// </summary>
	public class DlgSelect : Form
	{
		private RadioButton radioButtonSim;
		private RadioButton radioButtonMon;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgSelect()
		{
			InitializeComponent();

			this.Text = CMultiLang.GetCultureString("TITLE_APP");
			radioButtonSim.Text = CMultiLang.GetCultureString("TITLE_FORM_SIM");
			radioButtonMon.Text = CMultiLang.GetCultureString("TITLE_FORM_MON");
			// Pressing Enter right away chooses the simulator.
			radioButtonSim.Checked = true;
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// The enum value is stored as a byte.
			CCmnDef.SelectMode = (byte)(radioButtonSim.Checked ? CCmnDef.Mode.Simulation : CCmnDef.Mode.Monitor);
		}

		private void InitializeComponent()
		{
			radioButtonSim = new RadioButton { Name = "radioButtonSim", Location = new Point(24, 16), Size = new Size(200, 22) };
			radioButtonMon = new RadioButton { Name = "radioButtonMon", Location = new Point(24, 42), Size = new Size(200, 22) };
			buttonOk = new Button { Name = "buttonOk", Text = "OK", Location = new Point(64, 78), Size = new Size(75, 25), DialogResult = DialogResult.OK };
			buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(145, 78), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
			buttonOk.Click += buttonOk_Click;

			SuspendLayout();
			ClientSize = new Size(232, 115);
			Controls.AddRange(new Control[] { radioButtonSim, radioButtonMon, buttonOk, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
