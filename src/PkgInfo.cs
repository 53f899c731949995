using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace ViCSiM
{
	/// <summary>
	/// One CAN or LIN frame. Ch 0/1 = CAN1/2, 2/3 = LIN1/2; Dir 0 = Rx, 1 = Tx; Id[0] standard,
	/// Id[1] extended, Id[2] LIN. DataMask bits: 0x200 whole byte don't care, 0x100 with the
	/// low byte holding the don't-care bits.
	/// </summary>
	[Serializable]
	public class PkgInfo : INotifyPropertyChanged
	{
		private byte m_Dir;
		private byte m_Ch;
		private byte m_Type;
		private byte m_Dlc;
		private byte m_CsType;
		private bool m_fExId;
		private string m_Label;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public byte Dir { get { return m_Dir; } set { SetValue(ref m_Dir, value, "Dir"); } }
		public byte Ch { get { return m_Ch; } set { SetValue(ref m_Ch, value, "Ch"); } }
		public byte Type { get { return m_Type; } set { SetValue(ref m_Type, value, "Type"); } }
		public bool fExId { get { return m_fExId; } set { SetValue(ref m_fExId, value, "fExId"); } }
		[XmlArray]
		[XmlArrayItem( typeof( uint ) )]
		public uint[] Id { get; set; }
		public byte Dlc { get { return m_Dlc; } set { SetValue(ref m_Dlc, value, "Dlc"); } }
		[XmlArray]
		[XmlArrayItem( typeof( byte ) )]
		public byte[] Data { get; set; }
		[XmlArray]
		[XmlArrayItem( typeof( int ) )]
		public int[] DataMask { get; set; }
		public byte CsType { get { return m_CsType; } set { SetValue(ref m_CsType, value, "CsType"); } }
		public string Label { get { return m_Label; } set { SetValue(ref m_Label, value, "Label"); } }

		public PkgInfo()
		{
			this.Id = new uint[3];
			this.Data = new byte[8];
			this.DataMask = new int[8];
			this.m_Dlc = 8;
			this.m_Label = string.Empty;
		}

		/// <summary>
		/// Builds the frame from a log line; a line that is not a frame ([Start], [Stop]) gets
		/// Ch = MODE_CH.PS.
		/// </summary>
		public PkgInfo( CCmnDef.LOG log ) : this()
		{
			int ch = Array.IndexOf(CCmnDef.CH_TYPE, log.Ch);
			if (ch < 0)
			{
				this.m_Ch = (byte)CCmnDef.MODE_CH.PS;
				return;
			}
			this.m_Ch = (byte)ch;
			this.m_Dir = (byte)Math.Max(0, Array.IndexOf(CCmnDef.DIR_TYPE, log.Dir));
			uint id = uint.Parse(log.Id, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			if (ch < CCmnDef.LIN_CH)
			{
				this.m_Type = (byte)Math.Max(0, Array.IndexOf(CCmnDef.CAN_FRAME_TYPE, log.Type));
				this.m_fExId = log.Id.Length > CCmnDef.ID_LEN[0];
				this.Id[this.m_fExId ? 1 : 0] = id;
			}
			else
			{
				string[] types = (this.m_Dir == (byte)CCmnDef.DIR.TX) ? CCmnDef.MASTER_SHORT_TYPE : CCmnDef.SLAVE_SHORT_TYPE;
				this.m_Type = (byte)Math.Max(0, Array.IndexOf(types, log.Type));
				this.Id[2] = id;
				this.m_CsType = (byte)Math.Max(0, Array.IndexOf(CCmnDef.CHECKSUM_TYPE, log.LinCsType));
			}
			this.m_Dlc = byte.Parse(log.Dlc, CultureInfo.InvariantCulture);
			for (int i = 0; i < log.Data.Length && i < this.Data.Length; i++)
			{
				this.Data[i] = byte.Parse(log.Data[i], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
		}

		public void raisePropertyChanged( string name )
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/* 値が変わった時だけ通知する */
		protected void SetValue<T>( ref T field, T value, string name )
		{
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				field = value;
				raisePropertyChanged(name);
			}
		}

		/// <summary>
		/// Index of the ID in use: 2 for LIN, otherwise 1 for extended and 0 for standard.
		/// </summary>
		private int IdIndex()
		{
			return (this.Ch >= CCmnDef.LIN_CH) ? 2 : (this.fExId ? 1 : 0);
		}

		/// <summary>
		/// True when every field whose flag is set in cond matches. Data bits set in the low
		/// byte of cond.DataMask are not compared.
		/// </summary>
		public bool match( Cond cond )
		{
			if (cond.fEnDir && this.Dir != cond.Dir) return false;
			if (cond.fEnCh && this.Ch != cond.Ch) return false;
			if (cond.fEnType && this.Type != cond.Type) return false;
			if (cond.fEnId)
			{
				if ((this.Ch >= CCmnDef.LIN_CH) != (cond.Ch >= CCmnDef.LIN_CH)) return false;
				if (this.Ch < CCmnDef.LIN_CH && this.fExId != cond.fExId) return false;
				if (this.Id[IdIndex()] != cond.Id[IdIndex()]) return false;
			}
			if (cond.fEnDlc && this.Dlc != cond.Dlc) return false;
			if (cond.fEnData && !(this.Ch < CCmnDef.LIN_CH && this.Type == (byte)CCmnDef.CAN_FRAME.Remote))
			{
				int len = Math.Min(cond.fEnDlc ? cond.Dlc : this.Data.Length, this.Data.Length);
				for (int i = 0; i < len; i++)
				{
					if (((this.Data[i] ^ cond.Data[i]) & ~cond.DataMask[i] & 0xFF) != 0) return false;
				}
			}
			return true;
		}

		/* 値が同じフレームは等しい(ラベルは比べない) */
		public override bool Equals( object obj )
		{
			PkgInfo pkg = obj as PkgInfo;
			if (pkg == null || this.Dir != pkg.Dir || this.Ch != pkg.Ch || this.Type != pkg.Type || this.fExId != pkg.fExId
				|| this.Dlc != pkg.Dlc || this.CsType != pkg.CsType || this.Id[IdIndex()] != pkg.Id[IdIndex()])
			{
				return false;
			}
			for (int i = 0; i < this.Dlc && i < this.Data.Length; i++)
			{
				if (this.Data[i] != pkg.Data[i] || this.DataMask[i] != pkg.DataMask[i]) return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return (int)this.Id[IdIndex()] ^ (this.Ch << 24) ^ (this.Dir << 28);
		}
	}

	/// <summary>
	/// A frame condition: the frame members plus a flag per field telling whether it is
	/// compared. fEnable tells whether the condition is in use.
	/// </summary>
	[Serializable]
	public class Cond : PkgInfo
	{
		private bool m_fEnable;
		private bool m_fEnDir;
		private bool m_fEnCh;
		private bool m_fEnType;
		private bool m_fEnId;
		private bool m_fEnDlc;
		private bool m_fEnData;

		public bool fEnable { get { return m_fEnable; } set { SetValue(ref m_fEnable, value, "fEnable"); } }
		public bool fEnDir { get { return m_fEnDir; } set { SetValue(ref m_fEnDir, value, "fEnDir"); } }
		public bool fEnCh { get { return m_fEnCh; } set { SetValue(ref m_fEnCh, value, "fEnCh"); } }
		public bool fEnType { get { return m_fEnType; } set { SetValue(ref m_fEnType, value, "fEnType"); } }
		public bool fEnId { get { return m_fEnId; } set { SetValue(ref m_fEnId, value, "fEnId"); } }
		public bool fEnDlc { get { return m_fEnDlc; } set { SetValue(ref m_fEnDlc, value, "fEnDlc"); } }
		public bool fEnData { get { return m_fEnData; } set { SetValue(ref m_fEnData, value, "fEnData"); } }

		public Cond()
		{
		}

		/* 全ての設定フラグを有効にする */
		public void setAllEnable()
		{
			this.fEnDir = true;
			this.fEnCh = true;
			this.fEnType = true;
			this.fEnId = true;
			this.fEnDlc = true;
			this.fEnData = true;
		}
	}

	/// <summary>
	/// Find and replace condition for the simulation list: the frame condition plus the row's
	/// enable flag (fEnable holds the value), the wait and the label.
	/// </summary>
	public class SimCond : Cond
	{
		private bool m_fSimDataEnable;
		private bool m_fEnWait;
		private bool m_fEnLabel;
		private ushort m_TxWait;

		public bool fSimDataEnable { get { return m_fSimDataEnable; } set { SetValue(ref m_fSimDataEnable, value, "fSimDataEnable"); } }
		public bool fEnWait { get { return m_fEnWait; } set { SetValue(ref m_fEnWait, value, "fEnWait"); } }
		public bool fEnLabel { get { return m_fEnLabel; } set { SetValue(ref m_fEnLabel, value, "fEnLabel"); } }
		public ushort TxWait { get { return m_TxWait; } set { SetValue(ref m_TxWait, value, "TxWait"); } }
	}
}
