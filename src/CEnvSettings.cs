/*
 * Holds the whole project environment (window placement, work directory, device, trigger, log,
 * frame and simulation settings) and reads and writes it as one XML file through XmlSerializer.
 * SaveEnvSetting stamps the current format version before writing. RestoreEnvSetting first reads
 * that version from the file's third text line and rejects missing, unreadable or newer files. It
 * then deserializes 1.00 and 2.00 files and converts 1.00 CAN baud rates. Both report their
 * outcome through the shared CCmnDef.PROJFS status as well as the return value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace ViCSiM
{
	[Serializable]
	public class CEnvSettings
	{
		public decimal EnvVer;							/* 環境ファイルバージョン */
		public FormWindowState WindowState;				/* 画面の状態 */
		public Point FormLocation;						/* 画面の位置 */
		public Size FormSize;							/* 画面のサイズ */
		public string WorkDirectory;					/* 作業ディレクトリ */
		public bool IsAutoToolStripMenuItem;
		public CDeviceSetting DeviceSetting;			/* デバイス設定情報 */
		public CTriggerSetting TriggerSetting;			/* トリガ設定情報 */
		public CLogSettings LogSettings;				/* ログ・グラフ設定情報 */
		public CFrameData FrameData;					/* フレームデータ設定情報 */
		[XmlArray]
		[XmlArrayItem( typeof( CLogSim.SIM_DATA ) )]
		public List<CLogSim.SIM_DATA> SimData;			/* データシム設定情報 */
		public CLogSim.LOOP_POINT SimLoopPoint;			/* 全データ送信ループ範囲 */
		public CLogSim.LOOP_COUNT SimLoopCount;			/* 全データ送信ループ回数 */

		/* デフォルトコンストラクタ */
		public CEnvSettings()
		{
			this.EnvVer = 0;
			this.WindowState = FormWindowState.Normal;
			this.FormLocation = new Point( 0, 0 );
			this.FormSize = new Size( 0, 0 );
			this.WorkDirectory = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData )
								+ @"\SampleWorks\ViCSiM_II";
			this.DeviceSetting = new CDeviceSetting();
			this.TriggerSetting = new CTriggerSetting();
			this.SimData = new List<CLogSim.SIM_DATA>();
			this.LogSettings = new CLogSettings();
			this.FrameData = new CFrameData();
			this.SimLoopPoint = new CLogSim.LOOP_POINT();
			this.SimLoopPoint.Start = this.SimLoopPoint.End = -1;
			this.SimLoopCount = new CLogSim.LOOP_COUNT();

			this.IsAutoToolStripMenuItem = true;
		}

		/* オーバーロードしたコンストラクタ  プロジェクト読み込み時use */
		public CEnvSettings( CCmnDef.Mode mode )
		{
			this.EnvVer = 0;
			this.WindowState = FormWindowState.Normal;
			this.FormLocation = new Point(0, 0);
			this.FormSize = new Size(0, 0);
			this.WorkDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
								+ @"\SampleWorks\ViCSiM_II";
			this.DeviceSetting = new CDeviceSetting(mode);
			this.TriggerSetting = new CTriggerSetting();
			this.SimData = new List<CLogSim.SIM_DATA>();
			this.LogSettings = new CLogSettings();
			this.FrameData = new CFrameData();
			this.SimLoopPoint = new CLogSim.LOOP_POINT();
			this.SimLoopPoint.Start = this.SimLoopPoint.End = -1;
			this.SimLoopCount = new CLogSim.LOOP_COUNT();

			this.IsAutoToolStripMenuItem = true;
		}

		/* 環境ファイル読込関数 */
		public static bool RestoreEnvSetting( string filename, ref decimal ver, out CEnvSettings env )
		{
			env = new CEnvSettings();

			/* ファイルがない時は終了 */
			if( !File.Exists(filename) )
			{
				ver = -1;
				CCmnDef.PROJFS = CCmnDef.Status.Non;
				return false;
			}

			/* バージョン調査 */
			var reader = new StreamReader(filename, Encoding.Default);
			string line = string.Empty;
			try
			{
				// Only the third line is kept. If the file ends sooner, ReadLine returns null, ver
				// stays -2 and the status becomes Bad.
				line = reader.ReadLine();	//１行目 プロジェクトID+EnvVer
				line = reader.ReadLine();	//２行目 Comment
				line = reader.ReadLine();	//３行目 EnvVer
				reader.Close();
			}
			catch
			{
				reader.Close();
			}

			/* ver値が入った行を抽出 */
			string ever = "<EnvVer>";
			ver = -2;
			// The version is cut from between the tags. For "  <EnvVer>2.00</EnvVer>", begin is 2
			// and last is 14, so the substring starts at 10 with length 14 - 2 - 8 = 4, giving
			// "2.00".
			if( line != null && 0 < line.Length )
			{
				int begin = line.IndexOf( ever );
				if( begin >= 0 )
				{
					int last = line.LastIndexOf( "</EnvVer>" );
					// decimal.Parse reads the version invariantly and throws outside this method's
					// handling if the text is not a number.
					ver = decimal.Parse( line.Substring( begin + ever.Length, last - begin - ever.Length ), System.Globalization.CultureInfo.InvariantCulture );
					if (CEnvSettings.ENV_VERSION_VICSIM_II < ver)
					{
						ver = -3;
						CCmnDef.PROJFS = CCmnDef.Status.Old;
						return false;
					}
				}
			}

			/* 取り込み失敗時は終了 */
			if( ver == -2 )
			{
				CCmnDef.PROJFS = CCmnDef.Status.Bad;
				return false;
			}

			/* ver 2.00 ファイルのデシリアライズ */
			if( ver == ENV_VERSION_VICSIM_II )
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CEnvSettings));
				FileStream filestream = new FileStream(filename, FileMode.Open);
				try
				{
					/* デシリアライズ */
					env = (CEnvSettings)serializer.Deserialize(filestream); 
					filestream.Close();
				}
				catch( Exception )
				{
					filestream.Close();
					ver = -2;
					CCmnDef.PROJFS = CCmnDef.Status.Bad;
					return false;
				}
			}
			/* ver 1.00 ファイルのデシリアライズ */
			else if( ver == ENV_VERSION_VICSIM )
			{
				XmlSerializer serializer = new XmlSerializer(typeof(CEnvSettings));
				FileStream filestream = new FileStream(filename, FileMode.Open);
				try
				{
					/* デシリアライズ */
					env = (CEnvSettings)serializer.Deserialize(filestream);

					filestream.Close();

					/* Bitレート変換 */
					foreach (var baud in env.DeviceSetting.CanSetting)
					{
						// Files of version 1.00 store each CAN baud rate as an index into
						// BAUDRATE_OLD, so every channel is remapped to the current table here.
						baud.ConvertBaudrate();
					}
				}
				catch( Exception )
				{
					filestream.Close();
					ver = -2;
					CCmnDef.PROJFS = CCmnDef.Status.Bad;
					return false;
				}
			}
			
			CCmnDef.PROJFS = CCmnDef.Status.Normal;
			return true;
		}

		/* ファイル変換関数 */
		public static bool IsXmlRead( string filename )
		{
			//-- デシリアライズ --
			XmlSerializer serializer = new XmlSerializer( typeof( CEnvSettings ) );
			// Only deserialization is judged. The stream is opened before the try, so a missing or
			// locked file throws to the caller instead of returning false.
			FileStream filestream = new FileStream( filename, FileMode.Open );
			try
			{
				/* デシリアライズ */
				serializer.Deserialize( filestream );
				filestream.Close();
				return true;
			}
			catch
			{
				filestream.Close();
				return false;
			}
		}

		/* ファイル書込関数 */
		public bool SaveEnvSetting( string filename )
		{
			// Stamping the version here makes a saved file take the 2.00 branch when
			// RestoreEnvSetting reads it back.
			this.EnvVer = ENV_VERSION_VICSIM_II;

			//アプリケーション設定保存XMLファイルの作成
			//シリアライズ用のXmlSerializerの作成
			XmlSerializer serializer = new XmlSerializer(typeof(CEnvSettings));

			//設定をシリアライズして保存する
			FileStream filestream = new FileStream( filename, FileMode.Create );
			// FileMode.Create replaces any existing file. On a serialization failure the status
			// becomes Bad and an error dialog is shown before false is returned.
			try
			{
				serializer.Serialize( filestream, this );

				filestream.Close();

				/* すべて実行 */
				CCmnDef.PROJFS = CCmnDef.Status.Normal;
				return true;
			}
			catch( Exception )
			{
				filestream.Close();
				CCmnDef.PROJFS = CCmnDef.Status.Bad;
				MessageBox.Show("プロジェクトファイルの作成に失敗しました。", CMultiLang.GetCultureString("TITLE_APP"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		
		/// <summary>
		/// RestoreEnvSetting deserializes files whose EnvVer equals one of these and rejects any
		/// version above ENV_VERSION_VICSIM_II.
		/// </summary>
		public const decimal ENV_VERSION_VICSIM = 1.00m;
		public const decimal ENV_VERSION_VICSIM_II = 2.00m;
	}

	/* コンボボックスに登録する用のクラス */
	public class OptionValue
	{
		private string _mDisplay;
		private int _mValue;

		public string Display
		{
			get { return _mDisplay; }
			set { _mDisplay = value; }
		}

		public int Value
		{
			get { return _mValue; }
			set { _mValue = value; }
		}

		// コンストラクタ
		public OptionValue(string display, int value)
		{
			_mDisplay = display;
			_mValue = value;
		}
	}

	/* 大小逆順比較 ファイルを最終更新順にソートしたいとき使う */
	public class CReverseComparer : IComparer
	{
		/// <summary>
		/// Swaps x and y before a case-insensitive comparison, so sorting with this comparer gives
		/// descending order; for example, "b" sorts before "A".
		/// </summary>
		int IComparer.Compare(object x, object y)
		{
			return (new CaseInsensitiveComparer()).Compare(y, x);
		}
	}
}
