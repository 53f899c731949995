using System.Windows.Forms;

namespace ViCSiM
{
	// Until FormMain.cs is in the build: the FormMain members that the compiled files use.
	public partial class FormMain : Form
	{
		public static CUsbCtrl m_UsbCtrl;
	}
}
