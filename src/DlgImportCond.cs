/*
 * Binds the caller's Cond straight to the condition view and the check box without making a copy,
 * so edits reach it as they are made. A second binding enables the condition view only while the
 * box is ticked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
	/// <summary>
	/// Edits the condition of a send table import: when "Use condition" (fEnable) is off every
	/// frame of the log is taken, otherwise only the frames matching the condition.
	/// </summary>
	public class DlgImportCond : Form
	{
		private CheckBox checkBoxEnable;
		private ElementHost elementHost;
		private CondViewControl condViewControl;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgImportCond(Cond cond)
		{
			InitializeComponent();

			this.Text = CMultiLang.GetCultureString("TITLE_DLG_IMPORT");
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;

			condViewControl.DataContext = cond;
			// OnPropertyChanged writes fEnable on each click rather than when the box loses focus.
			checkBoxEnable.DataBindings.Add("Checked", cond, "fEnable", false, DataSourceUpdateMode.OnPropertyChanged);
			elementHost.DataBindings.Add("Enabled", checkBoxEnable, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
		}

		public new void Dispose()
		{
			elementHost.Child = null;
			base.Dispose();
		}

		private void InitializeComponent()
		{
			checkBoxEnable = new CheckBox();
			elementHost = new ElementHost();
			condViewControl = new CondViewControl();
			buttonOk = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			checkBoxEnable.Text = "Use condition";
			checkBoxEnable.AutoSize = true;
			checkBoxEnable.Location = new Point(12, 10);

			elementHost.Location = new Point(12, 34);
			elementHost.Size = new Size(660, 80);
			elementHost.Child = condViewControl;

			buttonOk.Text = "OK";
			buttonOk.Location = new Point(516, 124);
			buttonOk.Size = new Size(75, 25);
			buttonOk.DialogResult = DialogResult.OK;
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(597, 124);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(684, 161);
			Controls.AddRange(new Control[] { checkBoxEnable, elementHost, buttonOk, buttonCancel });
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
