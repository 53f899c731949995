/*
 * Holds one CAN channel's settings as XML-serializable data: a baud-rate index, three flags and a
 * nested acceptance filter of two mask filters and ten ID filters. The constructors fill in
 * defaults. After an older file is loaded, ConvertBaudrate remaps the index from the old rate
 * table into the current one.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ViCSiM
{
	[Serializable]
	public class CCanSetting
	{
		/// <summary>
		/// Default index into BAUDRATE; BAUDRATE[7] is "500kbps". ConvertBaudrate also falls back
		/// to this value.
		/// </summary>
		private const int DEF_SPEED = 7;

		public byte baudrate { get; set; }		/* 通信速度 */
		public bool fTerminator { get; set; }	/* 終端設定 */
		public bool fListenOnly { get; set; }	/* モニターモード */
		public bool fBoffRecover { get; set; }	/* バスオフの自動復帰 */
		public Filter filter { get; set; }

		public CCanSetting()
		{
			this.baudrate = DEF_SPEED;
			this.fTerminator = true;
			this.fListenOnly = true;
			this.fBoffRecover = true;

			this.filter = new Filter();
		}

		/// <summary>
		/// Same defaults as the parameterless constructor except fListenOnly, which is false only
		/// when mode is Monitor and true for every other mode.
		/// </summary>
		public CCanSetting( CCmnDef.Mode mode )
		{
			this.baudrate = DEF_SPEED;
			this.fTerminator = true;

			if( mode == CCmnDef.Mode.Monitor )
			{
				this.fListenOnly = false;
			}
			else
			{
				this.fListenOnly = true;
			}
			this.fBoffRecover = true;

			this.filter = new Filter();
		}

		public readonly static string[] BAUDRATE = { "10kbps", "20kbps", "33.3kbps", "83.3kbps", "100kbps", "125kbps", "250kbps", "500kbps", "800kbps", "1Mbps" };
		public readonly static string[] BAUDRATE_OLD = { "5kbps", "8kbps", "10kbps", "12.5kbps", "16kbps", "20kbps", "25kbps", "32kbps", "40kbps", "50kbps", "64kbps", "80kbps", "100kbps", "125kbps", "160kbps", "200kbps", "250kbps", "320kbps", "400kbps", "500kbps", "800kbps", "1Mbps" };

		/// <summary>
		/// Looks up the text at BAUDRATE_OLD[baudrate] and stores the index of the same text in
		/// BAUDRATE. For example, 19 gives "500kbps", found at 7, so baudrate becomes 7. Text with
		/// no match, such as "5kbps" at 0, throws. So does an index past 21. Both cases end in the
		/// catch and reset baudrate to DEF_SPEED.
		/// </summary>
		public void ConvertBaudrate()
		{
			// 255 means "not found"; it can never be a real result because BAUDRATE has only ten
			// entries.
			byte newValue = 255;
			try
			{
				foreach (var v in BAUDRATE.Select((value, index) => new { value, index }))
				{
					if (BAUDRATE_OLD[this.baudrate] == v.value)
					{
						newValue = (byte)v.index;
						break;
					}
				}
				if( newValue != 255 )
				{
					this.baudrate = newValue;
				}
				else
				{
					throw new Exception("該当値が見つかりません");
				}
			}
			catch
			{
				this.baudrate = DEF_SPEED;
			}
		}

		[Serializable]
		public class Filter
		{
			public bool isOn { get; set; }
			public bool isIdMode { get; set; }
			[XmlArray]
			[XmlArrayItem( typeof( MaskFilter ) )]
			public MaskFilter[] maskFilter { get; set; }
			[XmlArray]
			[XmlArrayItem( typeof( IdFilter ) )]
			public IdFilter[] idFilter { get; set; }

			public Filter()
			{
				this.maskFilter = new MaskFilter[2];
				for( int i = 0; i < 2; i++ )
				{
					this.maskFilter[i] = new MaskFilter();
				}

				this.idFilter = new IdFilter[10];
				for( int i = 0; i < 10; i++ )
				{
					this.idFilter[i] = new IdFilter();
				}
			}
		}

		[Serializable]
		public class IdFilter
		{
			public bool fEnId { get; set; }
			public bool fExId { get; set; }
			[XmlArray]
			[XmlArrayItem( typeof( uint ) )]
			public uint[] id { get; set; }

			public IdFilter()
			{
				this.id = new uint[2];
				for( int i = 0; i < 2; i++ )
				{
					this.id[i] = CCmnDef.MAX_ID[i];
				}
			}
		}
	}
}
