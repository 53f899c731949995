/*
 * Holds fifty response-frame slots, fifty send-frame slots and one import setting, all
 * XML-serializable so they travel inside the project file. The Copy methods give callers an
 * independent deep copy by writing an entry to XML in memory and reading it back. The Set methods
 * store an edited entry back into its slot.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace ViCSiM
{
	[Serializable]
	public class CFrameData
	{
		[XmlArray]
		[XmlArrayItem( typeof( RES_FRAME ) )]
		public RES_FRAME[] ResFrame;		/* レスポンスフレーム設定 */
		[XmlArray]
		[XmlArrayItem( typeof( SEND_FRAME ) )]
		public SEND_FRAME[] SendFrame;		/* 送信フレーム設定 */
		public IMPORT_FRAME ImportFrame;	/* インポート設定 */

		/* デフォルトコンストラクタ */
		public CFrameData()
		{
			this.ResFrame = new RES_FRAME[50];
			this.SendFrame = new SEND_FRAME[50];
			for( int i = 0; i < 50; i++ )
			{
				this.ResFrame[i] = new RES_FRAME();
				this.SendFrame[i] = new SEND_FRAME();
			}
			this.ImportFrame = new IMPORT_FRAME();
		}

		/* レスポンスフレーム設定コピー関数 */
		public RES_FRAME CopyResFrame( int index )
		{
			// The round trip carries only what XmlSerializer writes, meaning public fields and
			// read-write properties, so the result shares no objects with the stored entry. An
			// index outside 0..49 throws IndexOutOfRangeException.
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( RES_FRAME ) );
				xs.Serialize( ms, this.ResFrame[index] );

				ms.Position = 0;
				/* 読み込んでコピー作成 */
				return ((RES_FRAME)xs.Deserialize(ms));
			}
		}

		/* 送信フレーム設定コピー関数 */
		public SEND_FRAME CopySendFrame( int index )
		{
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( SEND_FRAME ) );
				xs.Serialize( ms, this.SendFrame[index] );

				ms.Position = 0;
				/* 読み込んでコピー作成 */
				return ((SEND_FRAME)xs.Deserialize(ms));
			}
		}

		/* レスポンスフレーム設定を保存する関数 */
		public void SetResFrame( RES_FRAME param, int index )
		{
			// Stores param itself, not a copy, so later changes to param appear in the slot; an
			// index of 50 or more is ignored.
			if( index < 50 )
			{
				this.ResFrame[index] = param;
			}
		}

		/* 送信フレーム設定を保存する関数 */
		public void SetSendFrame( SEND_FRAME param, int index )
		{
			// As with SetResFrame, the slot holds the caller's object, so the minimums applied
			// below also change param.
			if( index < 50 )
			{
				this.SendFrame[index] = param;
				if( this.SendFrame[index].Count < 1 )
				{
					this.SendFrame[index].Count = 1;
				}
				if( this.SendFrame[index].Interval < 1 )
				{
					this.SendFrame[index].Interval = 1;
				}
			}
		}

		/* インポート設定コピー関数 */
		public IMPORT_FRAME CopyFrame()
		{
			using( var ms = new MemoryStream() )
			{
				/* XMLとして書き込み */
				var xs = new XmlSerializer( typeof( IMPORT_FRAME ) );
				xs.Serialize( ms, this.ImportFrame );

				ms.Position = 0;
				/* 読み込んでコピー作成 */
				return ((IMPORT_FRAME)xs.Deserialize(ms));
			}
		}

		[Serializable]
		public class RES_FRAME
		{
			public PkgInfo RxFrame;					/* 受信フレーム */
			public PkgInfo TxFrame;					/* 応答フレーム */
			public bool fData { get; set; }			/* データ保持フラグ */
			public bool fEnRes { get; set; }		/* レスポンス利用の可否 */
			public ushort TxWait { get; set; }		/* 応答待ち時間 */
			public string Label { get; set; }		/* ラベル */

			public RES_FRAME()
			{
				this.RxFrame = new PkgInfo();
				this.RxFrame.Dir = 0;
				this.RxFrame.Label = string.Empty;
				this.TxFrame = new PkgInfo();
				this.TxFrame.Dir = 1;
				this.TxFrame.Label = string.Empty;
			}
		}

		[Serializable]
		public class SEND_FRAME
		{
			public PkgInfo Frame;					/* 送信フレーム */
			private ushort _Interval;
			private ushort _Count;
			public bool fData { get; set; }			/* データ保持フラグ */
			public bool fEnCheck { get; set; }
			public ushort Wait { get; set; }		/* 待ち時間 */
			public ushort Interval					/* 送信間隔(1以上) */
			{
				get { return this._Interval; }
				// The backing field never drops below 1: a ushort is under 1 only when it is 0, so
				// assigning 0 stores 1.
				set { this._Interval = ( value < 1 ) ? (ushort)1 : value; }
			}
			public bool fEnCount { get; set; }		/* 回数指定の可否 */
			public ushort Count						/* 送信回数(1以上) */
			{
				get { return this._Count; }
				set { this._Count = ( value < 1 ) ? (ushort)1 : value; }
			}
			public int Keys { get; set; }
			public string Label { get; set; }		/* ラベル */

			public SEND_FRAME()
			{
				this.Frame = new PkgInfo();
				this.Frame.Dir = 1;
				this.Frame.Label = string.Empty;
				// The constructor writes the backing fields directly, using the same minimum of 1
				// that the setters enforce.
				this._Interval = 1;
				this._Count = 1;
				this.Wait = 0;
				this.fEnCheck = false;
			}
		}

		[Serializable]
		public class IMPORT_FRAME
		{
			public string FileName;					/* 取り込みファイル */
			public byte TimeMode;
			/// <summary>
			/// The conditions are created inline, so the empty constructor, which XmlSerializer
			/// requires, still yields non-null members.
			/// </summary>
			public Cond RxFrame = new Cond();
			public Cond TxFrame = new Cond();

			public IMPORT_FRAME()
			{
			}
		}
	}
}
