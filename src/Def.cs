namespace ViCSiM
{
	/// <summary>
	/// Data mask bits of a frame condition (the same bits as CCmnDef.MASK_DATA_X/VAR).
	/// </summary>
	public static class Def
	{
		public const int MASK_XX = 0x200;		/* バイト全体がDon't care("XX") */
		public const int MASK_S = 0x100;		/* ビット単位のDon't care("**") */
		public const int MASK_RXXOR = 0xFF;		/* Don't careのビット */
	}
}
