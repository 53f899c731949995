using System;

namespace ViCSiM
{
	/// <summary>
	/// Field values of the frame data as they are written in the project file.
	/// </summary>
	public static class CFileDef
	{
		public enum FRAMEDATAINF_W : byte { DIR_RX = 0, DIR_TX = 1, CH_CAN1 = 0, CH_CAN2 = 1, CH_LIN1 = 2, CH_LIN2 = 3 }
		public enum DATA_TYPE_W : byte { STD_DATA = 0, RMT_DATA = 1 }
	}
}
