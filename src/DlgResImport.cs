/*
 * Binds the two Cond objects passed by the caller straight to two condition views, request above
 * response. No copy is made, so edits reach the caller's objects as they are made, and OK and
 * Cancel differ only in the DialogResult returned.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
	/// <summary>
	/// Edits the conditions of a response table import: which log lines are requests (resCond)
	/// and which are their responses (sendCond). A condition with no field ticked takes every
	/// line.
	/// </summary>
	public class DlgResImport : Form
	{
		private GroupBox groupBoxRes;
		private GroupBox groupBoxSend;
		private ElementHost elementHostRes;
		private ElementHost elementHostSend;
		private CondViewControl condViewControlRes;
		private CondViewControl condViewControlSend;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgResImport(Cond sendCond, Cond resCond)
		{
			InitializeComponent();

			this.Text = CMultiLang.GetCultureString("TITLE_DLG_IMPORT");
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;

			condViewControlRes.DataContext = resCond;
			condViewControlSend.DataContext = sendCond;
		}

		/// <summary>
		/// Detaches the WPF children before the hosts are disposed, as DlgAlarm does.
		/// </summary>
		public new void Dispose()
		{
			// The hosts are not disposed here directly; base.Dispose disposes the form's nested
			// controls.
			elementHostRes.Child = null;
			elementHostSend.Child = null;
			base.Dispose();
		}

		private void InitializeComponent()
		{
			groupBoxRes = new GroupBox();
			groupBoxSend = new GroupBox();
			elementHostRes = new ElementHost();
			elementHostSend = new ElementHost();
			condViewControlRes = new CondViewControl();
			condViewControlSend = new CondViewControl();
			buttonOk = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			groupBoxRes.Text = "Request (Rx) condition";
			groupBoxRes.Location = new Point(12, 8);
			groupBoxRes.Size = new Size(660, 90);
			groupBoxRes.Controls.Add(elementHostRes);
			elementHostRes.Dock = DockStyle.Fill;
			elementHostRes.Child = condViewControlRes;

			groupBoxSend.Text = "Response (Tx) condition";
			groupBoxSend.Location = new Point(12, 104);
			groupBoxSend.Size = new Size(660, 90);
			groupBoxSend.Controls.Add(elementHostSend);
			elementHostSend.Dock = DockStyle.Fill;
			elementHostSend.Child = condViewControlSend;

			buttonOk.Text = "OK";
			buttonOk.Location = new Point(516, 204);
			buttonOk.Size = new Size(75, 25);
			buttonOk.DialogResult = DialogResult.OK;
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(597, 204);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(684, 241);
			Controls.AddRange(new Control[] { groupBoxRes, groupBoxSend, buttonOk, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
