/*
 * Holds the log view and log file options, five graph definitions, ten error-display (alarm)
 * entries, run options and trigger settings, together with the colours and limits they share.
 * Colours are stored as integers from CCmnDef.ConvetColorToRgb. Copy, CopyGraph and CopyAlarm make
 * deep copies through an in-memory XML round trip, so a caller can edit a copy. SetData, SetGraph
 * and SetAlarm then write the edited values back into the live instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ViCSiM
{
	[Serializable]
	public class CLogSettings
	{
		[Serializable]
		public class CONF
		{
			public bool fFixed { get; set; }		/* 表示開始位置の固定 */
			public bool fDt { get; set; }			/* フレームの時刻表示 */
			public bool fStatus { get; set; }		/* フレームのステータス表示 */
			public bool fScroll { get; set; }		/* スクロールの自動追尾 */
			public int MaxLines { get; set; }		/* 表示の最大行数 */
			public bool fOutput{ get; set; }		/* ログファイルの出力 */
			public int fileType{ get; set; }		/* 出力形式 */
			public string filePath{ get; set; }		/* ファイルの出力先 */
			public int RxForeColorRgb { get; set; }
			public int RxBackColorRgb { get; set; }
			public int TxForeColorRgb { get; set; }
			public int TxBackColorRgb { get; set; }
			public int ErrorForeColorRgb { get; set; }
			public int ErrorBackColorRgb { get; set; }

			public CONF()
			{
				this.fStatus = false;
				this.fScroll = true;
				// The default limit is 1,000,000 lines; fFixed and fDt are never set here and stay
				// false.
				this.MaxLines = 1000000;
				this.fOutput = false;
				this.fileType = 0;
				this.filePath = Environment.GetFolderPath(
									Environment.SpecialFolder.ApplicationData)
									+ @"\SampleWorks\ViCSiM_II";
				this.RxForeColorRgb = CCmnDef.ConvetColorToRgb(LOG_FORECOLOR);
				this.RxBackColorRgb = CCmnDef.ConvetColorToRgb(LOG_BACKCOLOR);
				this.TxForeColorRgb = CCmnDef.ConvetColorToRgb(LOG_FORECOLOR);
				this.TxBackColorRgb = CCmnDef.ConvetColorToRgb(LOG_BACKCOLOR);
				this.ErrorForeColorRgb = CCmnDef.ConvetColorToRgb(LOG_ERRORCOLOR);
				this.ErrorBackColorRgb = CCmnDef.ConvetColorToRgb(LOG_BACKCOLOR);
			}
		}

		[Serializable]
		public class GRAPH
		{
			public bool fEn;				/* メイン：ロググラフ利用の可否 */
			public int DataLen;				/* メイン：データ数(時間単位、最大取得データ数) */
			public byte XWidth;				/* メイン：表示周期(時間単位) */
			public bool fGraphCursor;		/* メイン：力ーソルカラー使用 */
			public int Cursor1ColorRgb;		/* メイン：カーソル色一段目 */
			public int Cursor2ColorRgb;		/* メイン：カーソル色交互 */
			[XmlArray]
			[XmlArrayItem(typeof(GRAPH_DATA))]
			public GRAPH_DATA[] Setting;	/* グラフの個別設定 */
			public GRAPH()
			{
				// Data length for the first display period: GRAPH_X_WIDTH[0] *
				// GRAPH_DEF_Y_INTERVAL / 50 + 1 = 1 * 1000 / 50 + 1 = 21.
				this.DataLen	= GRAPH_X_WIDTH[ 0 ] * GRAPH_DEF_Y_INTERVAL / 50 + 1;
				// XWidth is an index into GRAPH_X_WIDTH and GRAPH_X_WIDTH_STR, so 0 selects the
				// width 1.
				this.XWidth		= 0;	//初期値が 1
				this.fGraphCursor	= false;
				this.Cursor1ColorRgb = CCmnDef.ConvetColorToRgb( Color.Blue );
				this.Cursor2ColorRgb = CCmnDef.ConvetColorToRgb( Color.RoyalBlue );

				// One entry per graph. GRAPH_NUM matches the five colours in GRAPH_COLOR, and the
				// loop index picks each graph's default colour.
				this.Setting	= new GRAPH_DATA[GRAPH_NUM];
				for (int i = 0; i < GRAPH_NUM; i++ )
				{
					this.Setting[i] = new GRAPH_DATA( i );
				}
			}

		}
		[Serializable]
		public class GRAPH_DATA : Cond
		{
			public bool fData { get; set; }			/* データ保持フラグ */
			[XmlArray]
			[XmlArrayItem( typeof( GRAPH_PARAM_DATA ) )]
			public GRAPH_PARAM_DATA[] Param;		/* パラメータ情報 */
			public bool fOutput{ get; set; }		/* 出力 */
			public string outputFile{ get; set; }	/* 出力ファイル */
			public bool fEnOpe;						/* 演算式利用の可否 */
			public bool fEnB;						/* B利用の可否 */
			public bool fEnC;						/* C利用の可否 */
			public bool fEnD;						/* D利用の可否 */
			public decimal ConstValue;				/* 定数部分 */
			public string OpeExp;					/* くみ立てた式(aypr表記) */
			public int YMin;						/* Y軸下限 */
			public int YMax;						/* Y軸上限 */
			public int YInterval;					/* Y軸インターバル */
			public string Unit;						/* 単位 */
			public byte FormatDigit;				/* 表示フォーマットの桁数 */
			public string Format;					/* 表示フォーマット */
			public int ColorRgb;					/* 表示色 */
			/* デフォルトコンストラクタ */
			public GRAPH_DATA()
			{
				this.fEnDir = true;
				this.Dir = (byte)CFileDef.FRAMEDATAINF_W.DIR_RX;

				this.fEnType = true;
				this.Ch = (byte)CFileDef.FRAMEDATAINF_W.CH_CAN1;
				this.Type = (byte)CFileDef.DATA_TYPE_W.STD_DATA;
				this.fData = false;

				this.fEnable = false;
				this.fExId = false;
				// The ID array inherited from Cond gets three entries copied from CCmnDef.MAX_ID,
				// one more than IdFilter uses.
				this.Id = new uint[3];
				for( int i = 0; i < 3; i++ )
				{
					this.Id[i] = CCmnDef.MAX_ID[i];
				}

				this.Dlc = 8;
				this.Data = new byte[8];
				// GRAPH_PARAM_DATA is a struct, so the new array already holds four zeroed values,
				// and the loop below sets their members in place without creating them.
				this.Param = new GRAPH_PARAM_DATA[ GRAPH_PARAM_NUM ];	//A,B,C,Dの4つ分
				this.DataMask = new int[8];
				for( int n = 0; n < GRAPH_PARAM_NUM; n++ )
				{
					// Each parameter starts by taking a single bit: mask 1, from bit 0 to bit 0,
					// length 1.
					this.Param[n].DataMask = 0x00000000000000001;
					this.Param[n].BitBegin = 0;
					this.Param[n].BitEnd = 0;
					this.Param[n].BitLen = 1;
				}

				this.fEnOpe = false;
				this.fEnB = false;
				this.fEnC = false;
				this.fEnD = false;
				this.ConstValue = 1;
				this.OpeExp = string.Empty;
				// The Y axis defaults to the range -1000 to 10000 in steps of 1000.
				this.YMin = GRAPH_DEF_Y_MIN;
				this.YMax = GRAPH_MAX_Y_RANGE;
				this.YInterval = GRAPH_DEF_Y_INTERVAL;
				this.Label = string.Empty;
				this.Unit = string.Empty;
				this.FormatDigit = 0;
				this.Format = string.Empty;
				this.ColorRgb = CCmnDef.ConvetColorToRgb(GRAPH_COLOR[0]);
			}
			/* オーバーロードしたコンストラクタ */
			public GRAPH_DATA( int index ) : this()
			{
				// index selects the colour from GRAPH_COLOR, so it must lie in 0..4 or the lookup
				// throws IndexOutOfRangeException.
				this.ColorRgb = CCmnDef.ConvetColorToRgb( GRAPH_COLOR[ index ] );
				return;
			}

			/// <summary>
			/// Calls Cond's version first. Then, for channel numbers below CH_LIN1, it forces the
			/// type back to STD_DATA and turns a DLC of 0 back into 8.
			/// </summary>
			public void setAllEnable()
			{
				base.setAllEnable();
				if (this.Ch < (byte)CFileDef.FRAMEDATAINF_W.CH_LIN1)
				{
					this.Type = (byte)CFileDef.DATA_TYPE_W.STD_DATA;
				}

				if (this.Dlc == 0)
				{
					this.Dlc = 8;
				}
			}
		}
		[Serializable]
		public struct GRAPH_PARAM_DATA
		{
			public ulong DataMask;
			public byte BitBegin;	/* Bit始点 */
			public byte BitEnd;		/* Bit終点 */
			public byte BitLen;		/* 取り出し長 */
		}
		/// <summary>
		/// Names the four parameter slots A to D, matching GRAPH_PARAM and the GRAPH_PARAM_NUM
		/// length of each Param array.
		/// </summary>
		public enum Param : int { A, B, C, D }
		public const byte GRAPH_NUM = 5;
		public const byte GRAPH_PARAM_NUM = 4;
		public const int GRAPH_MAX_Y_RANGE = 10000;
		public const int GRAPH_MIG_Y_RANGE = -10000;
		public const int GRAPH_MAX_DATA_LEN = 10001;	/* 表示設定の最大値から求める 10000ｍｓ ÷　周期１ｍｓ ＋１ ＝ 10001 */
		public const int GRAPH_DEF_Y_MIN = -1000;
		public const int GRAPH_DEF_Y_INTERVAL = 1000;

		[Serializable]
		public class TRIGGER
		{
			public bool fEn;							/* アクション利用の可否 */
			/// <summary>
			/// MarshalAs affects only interop marshalling, and XmlSerializer ignores it. The empty
			/// constructor leaves Setting null and fEn false.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = TRIG_NUM)]
			[XmlArray]
			[XmlArrayItem(typeof(TRIGGER_DATA))]
			public TRIGGER_DATA[] Setting;				/* トリガ設定 */

			public TRIGGER()
			{
			}

		}
		[Serializable]	//シリアライズを有効にするのに必要
		public class TRIGGER_DATA : Cond
		{
			public bool fData;			/* データ保持フラグ */
			public byte ExternInput;	/* 外部入力(LIN/MON/COM) */
			public byte Action;			/* 動作を指定する(0:Start,1:Stop,2:Save) */

			public TRIGGER_DATA()
			{
				this.Action = (byte)0;
			}
		}

		/* エラー表示定義情報クラス */
		[Serializable]
		public class ALARM
		{
			public bool fEn;				/* エラー表示利用の可否 */
			[XmlArray]
			[XmlArrayItem( typeof( ALARM_DATA ) )]
			public ALARM_DATA[] Setting = new ALARM_DATA[ALARM_NUM];	/* エラー表示個別設定 */
			public ALARM()
			{
				for(int i = 0; i < ALARM_NUM; i++ )
				{
					this.Setting[i] = new ALARM_DATA();
				}
			}
		}
		[Serializable]	//シリアライズを有効にするのに必要
		public class ALARM_DATA : Cond
		{
			public bool fData;						/* データ保持フラグ */
			public int ForeColorRgb;				/* 表示色 */
			public int BackColorRgb;				/* 背景色 */
			/// <summary>
			/// A new alarm starts disabled, drawn in red on the log background colour.
			/// </summary>
			public ALARM_DATA()
			{
				this.fData = false;
				this.fEnable = false;
				this.ForeColorRgb = CCmnDef.ConvetColorToRgb(Color.Red);
				this.BackColorRgb = CCmnDef.ConvetColorToRgb(LOG_BACKCOLOR);
			}
		}
		[Serializable]	//シリアライズを有効にするのに必要
		public class OPTION
		{
			public bool fProjectOpenRun;	/* プロジェクト起動時に通信開始を行う */
			public bool fDuringRun;			/* 通信中のプロジェクトのオープンを可とする */
		}
		public static readonly Color LOG_FORECOLOR = Color.Black;
		public static readonly Color LOG_BACKCOLOR = Color.White;
		public static readonly Color LOG_ERRORCOLOR = Color.Red;
		public static readonly int[] GRAPH_X_WIDTH = { 1, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
		public static readonly string[] GRAPH_X_WIDTH_STR = { "1", "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" };
		public static readonly Color[] GRAPH_COLOR =
			new Color[]
			{	Color.Red,		/*	No.1	赤		*/	
				Color.Lime,		/*	No.2	緑		*/
				Color.DeepSkyBlue,	/*	No.3	青		*/
				Color.HotPink,	/*	No.4	榔		*/
				Color.Gold,		/*	No.5	黄		*/
			};
		public static readonly string[] GRAPH_PARAM = { "A", "B", "C", "D" };
		/// <summary>
		/// The strings are fetched once, when the class's static fields are initialized, and are
		/// not refreshed later. Their indexes match TRIG_MONITOR_START, TRIG_MONITOR_STOP and
		/// TRIG_MONITOR_SAVE.
		/// </summary>
		public static readonly string[] TRIG_ACTION = { CMultiLang.GetCultureString("IDS_TRIGGER_START"), CMultiLang.GetCultureString("IDS_TRIGGER_STOP"), CMultiLang.GetCultureString("IDS_TRIGGER_SAVE") };
		public const byte TRIG_NUM = 8;
		public const byte TRIG_MONITOR_START = 0;
		public const byte TRIG_MONITOR_STOP = 1;
		public const byte TRIG_MONITOR_SAVE = 2;
		public const byte ALARM_NUM = 10;

		/// <summary>
		/// The constructor creates every one of these except Trigger, which stays null until it is
		/// assigned.
		/// </summary>
		public CONF Log;
		public GRAPH Graph;
		public ALARM Alarm;
		public OPTION Option;
		public TRIGGER Trigger;

		/* デフォルトコンストラクタ */
		public CLogSettings()
		{
			this.Log	= new CONF();
			this.Graph	= new GRAPH();
			this.Alarm	= new ALARM();
			this.Option = new OPTION();
			this.Option.fProjectOpenRun	= false;
			this.Option.fDuringRun		= true;
		}

		/// <summary>
		/// Returns a deep copy of the whole settings tree through an XML round trip; only members
		/// that XmlSerializer writes are carried over.
		/// </summary>
		public CLogSettings Copy()
		{
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( CLogSettings ) );
				xs.Serialize( ms, this );

				ms.Position = 0;
				/* 読み込んでクローン作成 */
				return ((CLogSettings)xs.Deserialize(ms));
			}
		}

		/* グラフ設定情報コピー関数 */
		public GRAPH_DATA CopyGraph( int index )
		{
			// Same round trip for one graph entry; index must be in 0..4.
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( GRAPH_DATA ) );
				xs.Serialize( ms, this.Graph.Setting[index] );

				ms.Position = 0;
				/* 読み込んでコピー作成 */
				return ((GRAPH_DATA)xs.Deserialize(ms));
			}
		}
		/* エラー表示設定情報コピー関数 */
		public ALARM_DATA CopyAlarm( int index )
		{
			// Same round trip for one alarm entry; index must be in 0..9.
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( ALARM_DATA ) );
				xs.Serialize( ms, this.Alarm.Setting[index] );

				ms.Position = 0;
				/* 読み込んでコピー作成 */
				return ((ALARM_DATA)xs.Deserialize(ms));
			}
		}

		/// <summary>
		/// Copies values field by field into the existing Log, Graph, Alarm and Option objects
		/// instead of replacing them, so anything holding this.Log still sees the new values. The
		/// graph and alarm entries, however, are stored as param's own objects, so both instances
		/// share them afterwards unless param came from Copy.
		/// </summary>
		public void SetData( CLogSettings param )
		{
			this.Log.fOutput = param.Log.fOutput;
			this.Log.fileType = param.Log.fileType;
			this.Log.filePath = param.Log.filePath;
			this.Log.fFixed = param.Log.fFixed;
			this.Log.fDt = param.Log.fDt;
			this.Log.fStatus = param.Log.fStatus;
			this.Log.MaxLines = param.Log.MaxLines;
			this.Log.RxForeColorRgb = param.Log.RxForeColorRgb;
			this.Log.RxBackColorRgb = param.Log.RxBackColorRgb;
			this.Log.TxForeColorRgb = param.Log.TxForeColorRgb;
			this.Log.TxBackColorRgb = param.Log.TxBackColorRgb;
			this.Log.ErrorForeColorRgb = param.Log.ErrorForeColorRgb;
			this.Log.ErrorBackColorRgb = param.Log.ErrorBackColorRgb;

			this.Graph.fEn = param.Graph.fEn;
			this.Graph.DataLen = param.Graph.DataLen;
			this.Graph.XWidth = param.Graph.XWidth;
			this.Graph.Cursor1ColorRgb = param.Graph.Cursor1ColorRgb;
			this.Graph.Cursor2ColorRgb = param.Graph.Cursor2ColorRgb;
			for( int i = 0; i < GRAPH_NUM; i++ )
			{
				this.SetGraph( param.Graph.Setting[i], i );
			}

			this.Alarm.fEn = param.Alarm.fEn;
			for( int j = 0; j < ALARM_NUM; j++ )
			{
				this.SetAlarm( param.Alarm.Setting[j], j );
			}
			this.Option.fProjectOpenRun = param.Option.fProjectOpenRun;
			this.Option.fDuringRun = param.Option.fDuringRun;
		}

		/* グラフ設定を保存する関数 */
		public void SetGraph( GRAPH_DATA param, int index )
		{
			// No bounds check: an index outside the array throws, and param is stored by
			// reference.
			this.Graph.Setting[index] = param;
		}
		/* エラー表示設定を保存する関数 */
		public void SetAlarm( ALARM_DATA param, int index )
		{
			// Same as SetGraph: no bounds check, and the slot keeps param itself.
			this.Alarm.Setting[index] = param;
		}
	}
}
