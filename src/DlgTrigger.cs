/*
 * Edits the start and stop settings of the external trigger through data binding on a deep copy of
 * setting.exTrigger. Each of the two group boxes binds its check boxes and condition combo to
 * properties of the copy named by string, and the Use box's Checked drives the Enabled state of
 * the other four controls in its group. OK puts the copy into the setting; Cancel drops it,
 * leaving the setting as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Edits the external trigger port: when it starts and stops, on which condition, and
	/// whether it acts on the simulation, the monitor and the responses (in monitor mode only
	/// the monitor). A copy is edited and stored on OK only.
	/// </summary>
	public class DlgTrigger : Form
	{
		/// <summary>
		/// The combo's SelectedIndex is the stored condition, so 0 means rising edge and 3 low
		/// level.
		/// </summary>
		private static readonly string[] TRIG_COND = { "Rising edge", "Falling edge", "High level", "Low level" };

		private CTriggerSetting m_Setting;
		private CPortTrigger m_Trigger;

		private CheckBox checkBoxStart;
		private ComboBox comboBoxStartCond;
		private CheckBox checkBoxStartSim;
		private CheckBox checkBoxStartMon;
		private CheckBox checkBoxStartRes;
		private CheckBox checkBoxStop;
		private ComboBox comboBoxStopCond;
		private CheckBox checkBoxStopSim;
		private CheckBox checkBoxStopMon;
		private CheckBox checkBoxStopRes;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgTrigger(CTriggerSetting setting, byte mode)
		{
			InitializeComponent();

			m_Setting = setting;
			// The bindings write into this copy, so nothing reaches the setting before OK.
			m_Trigger = CCmnDef.DeepCopy(setting.exTrigger);

			this.Text = CMultiLang.GetCultureString("TITLE_APP");
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;

			// Property names are passed as strings, so a renamed member of CPortTrigger shows up
			// only as a binding error at run time.
			Bind(checkBoxStart, "fEnStart", comboBoxStartCond, "startCond", checkBoxStartSim, "fStartSim", checkBoxStartMon, "fStartMon", checkBoxStartRes, "fStartRes");
			Bind(checkBoxStop, "fEnStop", comboBoxStopCond, "stopCond", checkBoxStopSim, "fStopSim", checkBoxStopMon, "fStopMon", checkBoxStopRes, "fStopRes");

			// モニタモードではモニタのみ
			if (mode == (byte)CCmnDef.Mode.Monitor)
			{
				// Hidden boxes stay bound, so the copy keeps whatever simulation and response
				// flags it already had.
				checkBoxStartSim.Visible = checkBoxStartRes.Visible = false;
				checkBoxStopSim.Visible = checkBoxStopRes.Visible = false;
			}
		}

		private void Bind(CheckBox enable, string fEnable, ComboBox cond, string condName, CheckBox sim, string fSim, CheckBox mon, string fMon, CheckBox res, string fRes)
		{
			// OnPropertyChanged pushes each change into the copy at once rather than when the
			// control is validated.
			enable.DataBindings.Add("Checked", m_Trigger, fEnable, false, DataSourceUpdateMode.OnPropertyChanged);
			CCmnDef.PrepareComboBox(cond, TRIG_COND);
			cond.DataBindings.Add("SelectedIndex", m_Trigger, condName, false, DataSourceUpdateMode.OnPropertyChanged);
			sim.DataBindings.Add("Checked", m_Trigger, fSim, false, DataSourceUpdateMode.OnPropertyChanged);
			mon.DataBindings.Add("Checked", m_Trigger, fMon, false, DataSourceUpdateMode.OnPropertyChanged);
			res.DataBindings.Add("Checked", m_Trigger, fRes, false, DataSourceUpdateMode.OnPropertyChanged);
			foreach (Control ctrl in new Control[] { cond, sim, mon, res })
			{
				// Enabled follows the Use box, so clearing Use greys out the condition and the
				// three targets.
				ctrl.DataBindings.Add("Enabled", enable, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// Taking focus from the control being edited ends its edit before the copy is stored.
			buttonOk.Focus();
			// The setting now holds the edited copy itself.
			m_Setting.exTrigger = m_Trigger;
			CCmnDef.UpdatePROJFS();
		}

		/* 開始または停止の欄 */
		private GroupBox Group(string text, int y, string name, out CheckBox enable, out ComboBox cond, out CheckBox sim, out CheckBox mon, out CheckBox res)
		{
			// Control names are built from name: "Start" gives checkBoxStart, comboBoxStartCond
			// and so on.
			var group = new GroupBox { Text = text, Location = new Point(12, y), Size = new Size(340, 78) };
			enable = new CheckBox { Name = "checkBox" + name, Text = "Use", Location = new Point(12, 20), AutoSize = true };
			cond = new ComboBox { Name = "comboBox" + name + "Cond", Location = new Point(90, 18), Size = new Size(120, 21) };
			sim = new CheckBox { Name = "checkBox" + name + "Sim", Text = CMultiLang.GetCultureString("TITLE_FORM_SIM"), Location = new Point(12, 48), Size = new Size(100, 22) };
			mon = new CheckBox { Name = "checkBox" + name + "Mon", Text = CMultiLang.GetCultureString("TITLE_FORM_MON"), Location = new Point(118, 48), Size = new Size(100, 22) };
			res = new CheckBox { Name = "checkBox" + name + "Res", Text = CMultiLang.GetCultureString("TITLE_TAB_RES"), Location = new Point(224, 48), Size = new Size(100, 22) };
			group.Controls.AddRange(new Control[] { enable, cond, sim, mon, res });
			return group;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Controls.Add(Group("Start", 8, "Start", out checkBoxStart, out comboBoxStartCond, out checkBoxStartSim, out checkBoxStartMon, out checkBoxStartRes));
			Controls.Add(Group("Stop", 92, "Stop", out checkBoxStop, out comboBoxStopCond, out checkBoxStopSim, out checkBoxStopMon, out checkBoxStopRes));
			buttonOk = new Button { Name = "buttonOk", Text = "OK", Location = new Point(196, 180), Size = new Size(75, 25), DialogResult = DialogResult.OK };
			buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", Location = new Point(277, 180), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
			buttonOk.Click += buttonOk_Click;
			Controls.AddRange(new Control[] { buttonOk, buttonCancel });
			ClientSize = new Size(364, 217);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
