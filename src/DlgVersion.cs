using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Shows the program's name, version and copyright, and the versions of the device's
	/// firmware and of its driver.
	/// </summary>
	public class DlgVersion : Form
	{
		private Label labelApp;
		private Label labelCopyright;
		private Label labelDevice;
		private Button buttonOk;

		public DlgVersion(string fwVer, string dllVer)
		{
			InitializeComponent();

			Assembly asm = Assembly.GetExecutingAssembly();
			Version ver = asm.GetName().Version;
			var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));

			this.Text = CMultiLang.GetCultureString("TITLE_APP");
			// Minor is padded to two digits: version 1.5 shows as "1.05".
			labelApp.Text = CMultiLang.GetCultureString("TITLE_APP") + "  Version " + string.Format("{0}.{1:D2}", ver.Major, ver.Minor);
			labelCopyright.Text = (copyright != null) ? copyright.Copyright : string.Empty;
			labelDevice.Text = "Firmware: " + fwVer + Environment.NewLine + "Driver: " + dllVer;
			AcceptButton = buttonOk;
		}

		private void InitializeComponent()
		{
			labelApp = new Label { Name = "labelApp", Location = new Point(16, 16), Size = new Size(360, 18), Font = new Font(Font, FontStyle.Bold) };
			labelCopyright = new Label { Name = "labelCopyright", Location = new Point(16, 40), Size = new Size(360, 18) };
			labelDevice = new Label { Name = "labelDevice", Location = new Point(16, 70), Size = new Size(360, 36) };
			buttonOk = new Button { Name = "buttonOk", Text = "OK", Location = new Point(301, 114), Size = new Size(75, 25), DialogResult = DialogResult.OK };

			SuspendLayout();
			ClientSize = new Size(392, 151);
			Controls.AddRange(new Control[] { labelApp, labelCopyright, labelDevice, buttonOk });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
