namespace ViCSiM
{
	/// <summary>
	/// Results of the device commands as the views compare them (the values CUsbCtrl returns).
	/// </summary>
	public static class CBULIB_APL
	{
		public const uint CM_LIB_RSP_NOMAL = 240;		/* 正常 */
		public const uint CM_LIB_IFERR_SENDING = 244;	/* 送信中(状態エラー) */
	}
}
