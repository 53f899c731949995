using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ViCSiM
{
	/// <summary>
	/// Definitions and helpers shared by every form: enums, tables, the application state and
	/// the copy helpers.
	/// </summary>
	public static class CCmnDef
	{
		#region 列挙型
		public enum Mode : byte { Simulation = 1, Monitor = 2 }
		/* プロジェクトファイルの状態 */
		public enum Status { Non, Normal, Updated, Old, Bad }
		public enum MODE : byte { STOP = 0, START = 1 }
		/* 送信種別(デバイスへ送る値) */
		public enum SEND_TYPE : byte { NONE = 0, ONCE = 1, CONTINUOUS = 2 }
		/* シミュレーション制御(デバイスの状態値と同じ) */
		public enum CTRL_MODE : byte { Stop = 0, Run = 1, Step = 2, Break = 3 }
		public enum DIR : byte { RX = 0, TX = 1, Recv = 0, Send = 1 }
		public enum DIR_MODE : byte { RX = 0, TX = 1 }
		public enum CH : byte { CAN1 = 0, CAN2 = 1, LIN = 2 }
		public enum CAN_CH_NO : byte { Can1 = 0, Can2 = 1 }
		/* GW以上はLIN、PSはフレームでない行 */
		public enum MODE_CH : byte { GW = 2, PS = 255 }
		public enum CAN_FRAME : byte { FRAME = 0, Remote = 1 }
		public enum FRAME_TYPE_CAN : byte { FRM_NORMAL = 0, FRM_REMOTE = 1 }
		public enum SLAVE_TYPE : byte { MASTER = 0, ID = 1 }
		public enum CHECKSUM_NO : byte { Standard = 0, Extended = 1 }
		public enum ST_CSTYPE : byte { CS_ADD = 0, BSD_FIX = 1 }
		public enum LIN_MODE : byte { OK = 0 }
		/* ログファイルの形式(ファイルダイアログのFilterIndex - 1) */
		public enum FILE_TYPE { TEXT = 0, CSV = 1, ASC = 2 }
		public enum LOG_FILE_TYPE { Text = 0, Csv = 1, Vector = 2 }
		/* ログ表示の列 */
		public enum ColLog { Time = 0, Interval, Ch, Dir, Type, Id, Dlc, Data, Cs, Status, Info }
		/* フォーム間メッセージ(開始/停止はFormMainのWM_CYCLIC_START/STOPと同じ値) */
		public enum USER_MSG
		{
			MSG_SHORTCUT_START = WM_START_MONITOR,
			MSG_SHORTCUT_STOP = WM_STOP_MONITOR,
			MSG_CUT_ENABLE = WM_COPY_ENABLE,
			MSG_CUT_DISABLE = WM_COPY_DISABLE,
			MSG_STATUS_CHECK_DB_ENABLE = WM_ENABLE,
			MSG_STATUS_CHECK_DB_DISABLE = WM_DISABLE,
			MSG_LOOP_STATUS_VIEW = 1150,
			MSG_LOOP_COUNT_SIM_START = 1151,
			MSG_LOOP_COUNT_STOP = 1152,
		}
		#endregion

		#region 定数
		public const int MASK_DATA_X = 0x200;		/* バイト全体がDon't care */
		public const int MASK_DATA_VAR = 0x100;		/* ビット単位のDon't care */
		public const int RES_FRAME_MAX = 50;
		public const int SEND_FRAME_MAX = 50;
		public const int RES_DATA_MAX = 8;
		public const int LIN_CH = 2;

		/* ウィンドウメッセージ */
		public const int WM_START_MONITOR = 1134;
		public const int WM_STOP_MONITOR = 1135;
		public const int WM_COPY_ENABLE = 1139;		/* 貼り付け可能 */
		public const int WM_COPY_DISABLE = 1140;
		public const int WM_ENABLE = 1141;			/* 実行ボタン有効 */
		public const int WM_DISABLE = 1142;
		public const int WM_REFLECTED = 1143;
		#endregion

		#region テーブル
		/* ID種別ごと(標準, 拡張, LIN) */
		public static readonly uint[] MAX_ID = { 0x7FF, 0x1FFFFFFF, 0x3F };
		public static readonly uint[] ID_LEN = { 3, 8, 2 };
		public static readonly uint[] ID_BIT_LEN = { 11, 29, 6 };
		public static readonly string[] ID_FORMAT = { "X3", "X8", "X2" };
		public static readonly string[] ID_TYPE = { "Standard", "Extended", "LIN" };
		public static readonly string[] CAN_ID_TYPE = { "Standard", "Extended" };

		/* The text tables below are also the log file format: do not translate them. */
		public static readonly string[] CH_TYPE = { "CAN1", "CAN2", "LIN1", "LIN2" };
		public static readonly string[] DIR_TYPE = { "Rx", "Tx" };
		public static readonly string[] CAN_FRAME_TYPE = { "Data", "Remote" };
		public static readonly string[] MASTER_FRAME_TYPE = { "Header", "Header + Response" };
		public static readonly string[] SLAVE_FRAME_TYPE = { "Response", "Receive" };
		public static readonly string[] MASTER_SHORT_TYPE = { "Hdr", "Hdr+Rsp" };
		public static readonly string[] SLAVE_SHORT_TYPE = { "Rsp", "Rcv" };
		public static readonly string[] CHECKSUM_TYPE = { "Classic", "Enhanced" };
		public static readonly string[] ALL_CS_TYPE = { "Classic", "Enhanced", "Any" };
		public static readonly string[] ST_CS_TYPE = { "C", "E", "*" };
		public static readonly string[] LIN_STATUS = { "OK", "Parity error", "Break error", "Sync error", "Header error",
														"No response", "Response timeout", "Framing error", "Checksum error" };
		/* 送信フレームのショートカットキー(0は無し) */
		public static readonly string[] KEYS_STR = { "None", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
													"N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
		public static readonly Keys[] KEYS_LIST = { Keys.None, Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H, Keys.I,
													Keys.J, Keys.K, Keys.L, Keys.M, Keys.N, Keys.O, Keys.P, Keys.Q, Keys.R, Keys.S,
													Keys.T, Keys.U, Keys.V, Keys.W, Keys.X, Keys.Y, Keys.Z };
		/* ログ表示の列(ColLogの順) */
		public const int LOG_COL_LEN = 11;
		public static readonly string[] LOG_COL_NAME = { "colTime", "colInterval", "colCh", "colDir", "colType", "colId", "colDlc", "colData", "colCs", "colStatus", "colAlarm" };
		public static readonly string[] LOG_COL_TEXT = { "Time", "Interval", "Ch", "Dir", "Type", "ID", "DLC", "Data", "CS", "Status", "Alarm" };
		public static readonly int[] LOG_COL_WIDTH = { 115, 100, 42, 30, 58, 72, 38, 220, 80, 110, 100 };
		/* LOG_FILE_TYPEごとの区切り文字 */
		public static readonly string[] LOG_SEP = { "\t", ",", " " };
		#endregion

		#region グリッドの表示
		public static readonly Color DGV_BACKCOLOR = Color.White;
		public static readonly Color DGV_FORECOLOR = Color.Black;
		public static readonly Color DGV_DISABLE_FORECOLOR = Color.Silver;
		public static readonly Color DGV_READONLY_BACKCOLOR = SystemColors.Control;
		public static readonly Color DGV_SELECT_BACKCOLOR = SystemColors.Highlight;
		public static readonly Color DGV_SELECT_FORECOLOR = SystemColors.HighlightText;
		/* DataGridViewのDoubleBuffered */
		public static readonly PropertyInfo DGV_PROP_INFO = typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);

		private static Font m_DgvFont = new Font(FontFamily.GenericMonospace, 9);
		private static Font m_DgvBoldFont;

		public static Font DGV_FONT
		{
			get { return m_DgvFont; }
			set { m_DgvFont = value; m_DgvBoldFont = null; }
		}

		/* DGV_FONTの太字(太字の無いフォントはそのまま) */
		public static Font DGV_BOLD_FONT
		{
			get
			{
				if (m_DgvBoldFont == null)
				{
					m_DgvBoldFont = m_DgvFont.FontFamily.IsStyleAvailable(FontStyle.Bold) ? new Font(m_DgvFont, FontStyle.Bold) : m_DgvFont;
				}
				return m_DgvBoldFont;
			}
		}
		#endregion

		#region 状態
		public static Form MainForm;
		public static TaskbarNotifier NOTIFIER;
		public static byte SelectMode;				/* 0:未選択 1:シミュレータ 2:モニタ */
		public static Status PROJFS = Status.Non;
		public static bool SimRunning;
		public static bool LogRunning;
		public static bool ResRunning;
		public static bool SendRunning;
		public static bool fRedo;
		public static bool fDevExist;				/* ViCSiMが見つかった */
		public static bool[] ShortcutKeys = new bool[27];	/* true = キー未使用 */
		public static uint ErrorNo = CBULIB_APL.CM_LIB_RSP_NOMAL;	/* 開始処理中のエラー(240は正常) */
		public static bool fError;					/* trueの間はエラーを表示せずErrorNoに残す */
		#endregion

		/// <summary>
		/// One log line as text, as the log view shows it and the log files hold it.
		/// </summary>
		public class LOG
		{
			public string Time = string.Empty;
			public string TimeDt = string.Empty;
			public string Ch = string.Empty;
			public string Dir = string.Empty;
			public string Type = string.Empty;
			public string Id = string.Empty;
			public string Dlc = string.Empty;
			public string[] Data = new string[0];
			public string LinCsType = string.Empty;
			public string LinChecksum = string.Empty;
			public string LinStatus = string.Empty;
		}

		/* メッセージで渡すエラー文字列(lParam) */
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		public struct ERROR_MSG
		{
			public IntPtr dwData;
			public int cbData;
			public string lpData;
		}

		/// <summary>
		/// Reads one line of a text, CSV or (converted) ASC log. Returns false for headers and
		/// lines that are not log lines.
		/// </summary>
		public static bool ReadLogLine(string line, int fileType, ref LOG log)
		{
			try
			{
				string sep = LOG_SEP[fileType];
				string[] item = line.Split(new string[] { sep }, StringSplitOptions.None)
									.Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
				double time;
				if (item.Length < 3 || !double.TryParse(item[0], NumberStyles.Float, CultureInfo.CurrentCulture, out time))
				{
					return false;
				}
				log.Time = item[0];
				log.TimeDt = item[1];
				log.Ch = item[2];
				int ch = Array.IndexOf(CH_TYPE, log.Ch);
				if (ch < 0)
				{
					/* [Start]/[Stop]など */
					return true;
				}
				if (item.Length < 7)
				{
					return false;
				}
				log.Dir = item[3];
				log.Type = item[4];
				log.Id = item[5];
				log.Dlc = item[6];
				int dlc = int.Parse(log.Dlc);
				if (ch < LIN_CH && log.Type == CAN_FRAME_TYPE[(int)CAN_FRAME.Remote])
				{
					dlc = 0;
				}
				dlc = Math.Min(dlc, RES_DATA_MAX);
				if (item.Length < 7 + dlc)
				{
					return false;
				}
				log.Data = item.Skip(7).Take(dlc).ToArray();
				if (ch >= LIN_CH)
				{
					if (item.Length < 10 + dlc)
					{
						return false;
					}
					log.LinCsType = item[7 + dlc];
					log.LinChecksum = item[8 + dlc];
					log.LinStatus = string.Join(sep == " " ? " " : sep, item.Skip(9 + dlc)).Trim();
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#region メッセージ
		private static readonly MethodInfo WND_PROC = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Delivers a message to a window of this program at once, by calling its WndProc in
		/// this process (as SendMessage would).
		/// </summary>
		public static int SendMsg(int hWnd, int msg)
		{
			return Dispatch(Control.FromHandle((IntPtr)hWnd), msg, IntPtr.Zero);
		}

		public static int SendMsg(int hWnd, int msg, IntPtr lParam)
		{
			return Dispatch(Control.FromHandle((IntPtr)hWnd), msg, lParam);
		}

		private static int Dispatch(Control ctrl, int msg, IntPtr lParam)
		{
			if (ctrl == null || ctrl.IsDisposed)
			{
				return 0;
			}
			object[] args = { Message.Create(ctrl.Handle, msg, IntPtr.Zero, lParam) };
			WND_PROC.Invoke(ctrl, args);
			return (int)((Message)args[0]).Result;
		}

		/* 開いている全フォームへ送る */
		private static void Broadcast(int msg)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form.IsHandleCreated)
				{
					Dispatch(form, msg, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Turns the run buttons of every open view off after a failed transfer. It runs while
		/// the device is locked, so the views only switch buttons here.
		/// </summary>
		public static void CloseAllStartBtn()
		{
			Broadcast(WM_DISABLE);
		}

		/* 貼り付けできることを全フォームへ知らせる */
		public static void SetPasteEnable()
		{
			Broadcast(WM_COPY_ENABLE);
		}

		/* FormMainへのメッセージ(FormMainの定義と同じ値) */
		private const int WM_MENU_ENABLE = 1136;
		private const int WM_CYCLIC_STARTED = 1174;
		private const int WM_CYCLIC_SEND_STARTED = 1175;
		private const int WM_CYCLIC_STOPPED = 1177;
		private const int WM_CYCLIC_SEND_STOPPED = 1178;
		private const int WM_EVENT_RECEIVED = 1180;
		private const int WM_SIM_CLOSE = 1184;
		private const int WM_FRAME_CLOSE = 1185;
		private const int WM_FRAME_VIEWSHOW = 1187;

		private static void SendMain(int msg)
		{
			Dispatch(MainForm, msg, IntPtr.Zero);
		}

		public static void SetMenuEnable() { SendMain(WM_MENU_ENABLE); }
		public static void StartedSim() { SendMain(WM_CYCLIC_STARTED); }
		public static void StopedSim() { SendMain(WM_CYCLIC_STOPPED); }
		public static void StartedFrame() { SendMain(WM_CYCLIC_SEND_STARTED); }
		public static void StopedFrame() { SendMain(WM_CYCLIC_SEND_STOPPED); }
		public static void ClosedSim() { SendMain(WM_SIM_CLOSE); }
		public static void ClosedFrame() { SendMain(WM_FRAME_CLOSE); }
		/* シミュレーション画面の表示をFormMainのメニューに反映する */
		public static void OpenedSim() { SendMain(WM_FRAME_VIEWSHOW); }

		/// <summary>
		/// Starts the monitor through the main window when sending starts, if the option says
		/// so and the log is not running yet.
		/// </summary>
		public static void StartingMon(bool fDuringRun)
		{
			if (fDuringRun && !LogRunning)
			{
				SendMain(WM_EVENT_RECEIVED);
			}
		}

		/* 編集した(プロジェクトは変更あり) */
		public static void SetRedoEnable()
		{
			fRedo = true;
			PROJFS = Status.Updated;
			SendMain(WM_MENU_ENABLE);
		}

		public static void SetRedoDisable()
		{
			fRedo = false;
			SendMain(WM_MENU_ENABLE);
		}

		/// <summary>
		/// Rebuilds ShortcutKeys from the send table that is now in use: every key unused, then
		/// the key of each row marked, so only these keys fire and DlgSendFrame offers the rest.
		/// </summary>
		public static void SetShortcutKeys(CFrameData.SEND_FRAME[] sendFrame)
		{
			for (int i = 0; i < ShortcutKeys.Length; i++)
			{
				ShortcutKeys[i] = true;
			}
			for (int i = 0; i < sendFrame.Length; i++)
			{
				// フレーム送信用のﾎｯﾄｷｰを使用不可に設定する
				ShortcutKeys[sendFrame[i].Keys] = false;
			}
		}
		#endregion

		#region モニタのログ
		/* FormMonが書く: 時刻順の全行と、チャネル・IDごとに1行 */
		public static List<LOG> LogList = new List<LOG>();
		public static List<LOG> LogFixedList = new List<LOG>();

		/// <summary>
		/// The log line shown in row `row` of the monitor grid in the given display mode.
		/// </summary>
		public static LOG GetLog(bool fFixed, int row)
		{
			List<LOG> list = fFixed ? LogFixedList : LogList;
			return (row >= 0 && row < list.Count) ? list[row] : new LOG();
		}
		#endregion

		#region グリッドの描画
		public static void PrepareComboBox(ComboBox comboBox, string[] items)
		{
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);
			// the first item is chosen, so SelectedIndex is never -1
			comboBox.SelectedIndex = (items.Length > 0) ? 0 : -1;
		}

		public static bool IsAutoHide(WeifenLuo.WinFormsUI.Docking.DockState state)
		{
			return WeifenLuo.WinFormsUI.Docking.DockHelper.IsDockStateAutoHide(state);
		}

		/* 行ヘッダに行番号(1から)を描く */
		public static void DrawRowHeaderIndex(DataGridView dgv, DataGridViewCellPaintingEventArgs e, int row, Color foreColor, bool fMoveCancel)
		{
			e.PaintBackground(e.ClipBounds, true);
			TextRenderer.DrawText(e.Graphics, (row + 1).ToString(), e.CellStyle.Font, e.CellBounds, foreColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}

		/// <summary>
		/// Draws one caption across the headers of columns firstCol..lastCol; each header cell
		/// paints its own slice, without the lines between them.
		/// </summary>
		public static void DrawDataColumnHeader(DataGridView dgv, DataGridViewCellPaintingEventArgs e, int col, int firstCol, int lastCol, string text)
		{
			e.PaintBackground(e.ClipBounds, false);
			Rectangle span = e.CellBounds;
			for (int i = firstCol; i < col; i++)
			{
				span.X -= dgv.Columns[i].Width;
			}
			span.Width = 0;
			for (int i = firstCol; i <= lastCol; i++)
			{
				span.Width += dgv.Columns[i].Width;
			}
			using (var brush = new SolidBrush(e.CellStyle.BackColor))
			{
				if (col < lastCol)
				{
					e.Graphics.FillRectangle(brush, e.CellBounds.Right - 1, e.CellBounds.Top + 2, 1, e.CellBounds.Height - 4);
				}
			}
			Region clip = e.Graphics.Clip;
			e.Graphics.SetClip(e.CellBounds);
			TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, span, e.CellStyle.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			e.Graphics.Clip = clip;
		}

		/* セル右の縦線を描く色: 選択行は選択色 */
		private static void DrawRightLine(DataGridView dgv, DataGridViewCellPaintingEventArgs e, int row, Color color, int gapY)
		{
			Rectangle r = e.CellBounds;
			using (var pen = new Pen(color))
			{
				if (gapY < 0)
				{
					e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 2);
				}
				else
				{
					e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, gapY - 1);
					e.Graphics.DrawLine(pen, r.Right - 1, gapY + 1, r.Right - 1, r.Bottom - 2);
				}
			}
		}

		private static bool IsSelected(DataGridView dgv, int row)
		{
			return row >= 0 && row < dgv.RowCount && dgv.Rows[row].Selected;
		}

		/// <summary>
		/// Paints the cell, then hides its right border so that the data bytes read as one field.
		/// </summary>
		public static void EraseDataColumnsLine(DataGridView dgv, DataGridViewCellPaintingEventArgs e, DataGridViewPaintParts parts, int row, bool f)
		{
			e.Paint(e.ClipBounds, parts);
			if (row >= 0)
			{
				Color back = IsSelected(dgv, row) ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
				DrawRightLine(dgv, e, row, back, -1);
			}
		}

		/* 選択行の縦線を選択色で描き直す */
		public static void SelectDataColumnsLineColorSend(DataGridView dgv, DataGridViewCellPaintingEventArgs e, DataGridViewPaintParts parts, int row, bool f)
		{
			DrawRightLine(dgv, e, row, e.CellStyle.SelectionBackColor, -1);
		}

		/* 2段の応答行: 中央の線は残す */
		public static void SelectDataColumnsLineColorRes(DataGridView dgv, DataGridViewCellPaintingEventArgs e, DataGridViewPaintParts parts, int row, bool f)
		{
			DrawRightLine(dgv, e, row, e.CellStyle.SelectionBackColor, e.CellBounds.Top + e.CellBounds.Height / 2 - 1);
		}
		#endregion

		#region フォント
		private static System.Drawing.Text.PrivateFontCollection m_FontCollection = new System.Drawing.Text.PrivateFontCollection();

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, ref uint pcFonts);

		/// <summary>
		/// Loads a font embedded in this assembly; falls back to a monospace font of the system.
		/// </summary>
		public static Font GetEmbeddedFont(string name, float size)
		{
			try
			{
				using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
				{
					byte[] data = new byte[stream.Length];
					stream.Read(data, 0, data.Length);
					// the collection keeps the memory, so it is never freed
					IntPtr mem = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(data.Length);
					System.Runtime.InteropServices.Marshal.Copy(data, 0, mem, data.Length);
					m_FontCollection.AddMemoryFont(mem, data.Length);
					try
					{
						// GDI text drawing (TextRenderer) sees only fonts added there too
						uint count = 0;
						AddFontMemResourceEx(mem, (uint)data.Length, IntPtr.Zero, ref count);
					}
					catch (Exception)
					{
					}
				}
				Font font = new Font(m_FontCollection.Families[m_FontCollection.Families.Length - 1], size);
				// measuring fails where private fonts cannot be used (libgdiplus)
				font.GetHeight();
				return font;
			}
			catch (Exception)
			{
				return new Font(FontFamily.GenericMonospace, size);
			}
		}
		#endregion

		#region メッセージボックス
		public static DialogResult DispMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner)
		{
			return MessageBox.Show(owner, text, CMultiLang.GetCultureString("TITLE_APP"), buttons, icon);
		}

		/// <summary>
		/// Shows the text of an error code. While fError is set the first error is only kept in
		/// ErrorNo, for the caller to show once its sequence ends.
		/// </summary>
		public static DialogResult DispErrorMessage(uint errNo, MessageBoxButtons buttons, IWin32Window owner)
		{
			if (fError)
			{
				if (ErrorNo == CBULIB_APL.CM_LIB_RSP_NOMAL)
				{
					ErrorNo = errNo;
				}
				return DialogResult.None;
			}
			string text = CMultiLang.GetCultureString(GetResStr(errNo)) + Environment.NewLine + "(" + errNo.ToString() + ")";
			return MessageBox.Show(owner, text, CMultiLang.GetCultureString("TITLE_APP"), buttons, MessageBoxIcon.Error);
		}

		/* エラーコードのリソースキー */
		public static string GetResStr(uint errNo)
		{
			string key = "ERR_CODE_" + errNo.ToString();
			return (CMultiLang.GetCultureString(key) != null) ? key : "ERR_CODE_UNKNOWN";
		}
		#endregion

		#region プロジェクトの状態
		public static void UpdatePROJFS()
		{
			PROJFS = Status.Updated;
		}

		public static void ResetPROJFS()
		{
			PROJFS = Status.Normal;
		}
		#endregion

		#region コピー
		/// <summary>
		/// Copies the frame members of src into the existing dst object (arrays are cloned), so
		/// that property setters notify the views bound to dst.
		/// </summary>
		public static void Copy<T1, T2>(T1 src, ref T2 dst)
		{
			foreach (PropertyInfo pi in typeof(PkgInfo).GetProperties())
			{
				object value = pi.GetValue(src, null);
				if (value is Array)
				{
					value = ((Array)value).Clone();
				}
				pi.SetValue(dst, value, null);
			}
		}

		/// <summary>
		/// Returns an independent copy, made by writing src as XML and reading it back.
		/// </summary>
		public static T DeepCopy<T>(T src)
		{
			using (var ms = new MemoryStream())
			{
				var xs = new XmlSerializer(src.GetType());
				xs.Serialize(ms, src);
				ms.Position = 0;
				return (T)xs.Deserialize(ms);
			}
		}
		#endregion

		#region 色
		public static int ConvetColorToRgb(Color color)
		{
			return color.ToArgb() & 0xFFFFFF;
		}

		public static Color ConvetRgbToColor(int rgb)
		{
			return Color.FromArgb(255, Color.FromArgb(rgb));
		}
		#endregion
	}
}
