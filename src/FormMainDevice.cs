namespace ViCSiM
{
	// Until FormMain.cs is in the build: the one FormMain member that the device layer uses.
	public partial class FormMain
	{
		public static CUsbCtrl m_UsbCtrl;
	}
}
