using System;
using System.Collections.Generic;

namespace ViCSiM
{
	/// <summary>
	/// Working data of the simulator view: the row being edited, the import choice, the loop
	/// count and the loop counter the device reports.
	/// </summary>
	public class CLogSim
	{
		public SIM_DATA simData;			/* 編集中の行 */
		public IMPORT import;				/* インポート条件 */
		public int LoopCount;				/* ループ回数 */
		public bool fLoopCount;				/* ループ回数指定の可否 */
		public uint LoopStatus;				/* デバイスのループ回数 */

		public CLogSim()
		{
			this.simData = new SIM_DATA();
			this.import = new IMPORT();
			this.LoopCount = 1;
		}

		/* ループ範囲(-1は未設定) */
		[Serializable]
		public class LOOP_POINT
		{
			public int Start;
			public int End;

			public LOOP_POINT()
			{
				this.Start = -1;
				this.End = -1;
			}
		}

		[Serializable]
		public class LOOP_COUNT
		{
			public bool fLoopCount;
			public int LoopCount;

			public LOOP_COUNT()
			{
				this.LoopCount = 1;
			}
		}

		/// <summary>
		/// One row of the simulation list. fEnData is the row's enable flag.
		/// </summary>
		[Serializable]
		public class SIM_DATA : PkgInfo
		{
			public bool fEnData { get; set; }		/* 行の有効/無効 */
			public bool fBreak { get; set; }		/* ブレークポイント */
			public ushort TxWait { get; set; }		/* 送信待ち時間(ms) */

			public SIM_DATA()
			{
				this.fEnData = true;
			}

			public SIM_DATA( CCmnDef.LOG log ) : base( log )
			{
				this.fEnData = true;
			}

			public bool match( SimCond cond )
			{
				if (!base.match(cond)) return false;
				if (cond.fSimDataEnable && this.fEnData != cond.fEnable) return false;
				if (cond.fEnWait && this.TxWait != cond.TxWait) return false;
				if (cond.fEnLabel && this.Label != cond.Label) return false;
				return true;
			}

			/// <summary>
			/// Writes the fields whose flag is set in rep into this row. The data mask is
			/// taken only when maskMode (don't care allowed) is set, otherwise it is cleared.
			/// </summary>
			public void replace( SimCond rep, bool maskMode )
			{
				if (rep.fEnDir) this.Dir = rep.Dir;
				if (rep.fEnCh) this.Ch = rep.Ch;
				if (rep.fEnType)
				{
					this.Type = rep.Type;
					this.CsType = rep.CsType;
				}
				if (rep.fEnId)
				{
					this.fExId = rep.fExId;
					this.Id = (uint[])rep.Id.Clone();
				}
				if (rep.fEnDlc) this.Dlc = rep.Dlc;
				if (rep.fEnData)
				{
					this.Data = (byte[])rep.Data.Clone();
					this.DataMask = maskMode ? (int[])rep.DataMask.Clone() : new int[8];
				}
				if (rep.fSimDataEnable) this.fEnData = rep.fEnable;
				if (rep.fEnWait) this.TxWait = rep.TxWait;
				if (rep.fEnLabel) this.Label = rep.Label;
			}
		}

		/* インポート対象(ログの文字列のまま) */
		public struct IMPORT_DATA
		{
			public string Ch;
			public string Id;
			public string Dir;
		}

		/// <summary>
		/// What DlgSimImport chose. Mode 0: the frames in dataList (Ch, Id, Dir); Mode 1: the
		/// frames in dataList by Ch and Id, with the Dir given there; otherwise the frames
		/// matching an enabled cond.
		/// </summary>
		public class IMPORT
		{
			public int Mode;
			public List<IMPORT_DATA> dataList = new List<IMPORT_DATA>();
			public Cond[] cond = new Cond[0];
		}
	}
}
