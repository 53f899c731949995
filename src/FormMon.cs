/*
 * Runs the device's bus log: it starts and stops logging on command from the main window or its
 * tool bar, polls the device every 100 ms, decodes each 20-byte record and adds it to the shared
 * log lists and, while logging, to an output file. The grid works in virtual mode, taking its rows
 * from CCmnDef.LogList or, in ID-fixed mode, from LogFixedList, where each channel and ID keeps
 * one row that later frames overwrite. Row colours and the Info column come from the first enabled
 * alarm a frame matches, cached for the row last looked up. Start and stop are reported back to
 * the main window by message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ViCSiM
{
	/// <summary>
	/// モニタ用View: logs the bus through the device (log command 0x04), shows the log in a
	/// grid, writes it to a file while running, saves it, finds in it and makes alarms from it.
	/// </summary>
	public class FormMon : DockContent
	{
		// ウィンドウメッセージ(FormMainと同じ値)
		private const int WM_FORMMON_SETSTATUS = 1126;
		/// <summary>
		/// Sent by the main window to start or stop logging; handled in WndProc.
		/// </summary>
		private const int WM_CYCLIC_START = 1134;
		private const int WM_CYCLIC_STOP = 1135;
		/// <summary>
		/// Sent to the main window once logging has started or stopped.
		/// </summary>
		private const int WM_CYCLIC_STARTED = 1174;
		private const int WM_CYCLIC_STOPPED = 1177;
		/// <summary>
		/// Sent to the main window when this view is closed or hidden.
		/// </summary>
		private const int WM_MON_CLOSE = 1186;

		/// <summary>
		/// Bytes per device log record; PollLog decodes one record at each step of this size.
		/// </summary>
		private const int LOG_REC_SIZE = 20;
		/// <summary>
		/// Divides the device's time count into seconds: 12345 becomes "1.2345".
		/// </summary>
		private const int TIME_UNIT = 10000;	// ログの時刻は100us単位

		/// <summary>
		/// The log settings of the project (the object FormMain holds, not a copy).
		/// </summary>
		public CLogSettings m_LogSettings;

		private FormMain m_ParentForm;
		private CUsbCtrl m_UsbCtrl;
		private CEnvSettings m_EnvSettings;
		private ToolStripStatusLabel m_LabelLogNum;
		/// <summary>
		/// Kept across finds so the find dialog opens with the last condition.
		/// </summary>
		private Cond m_FindCond = new Cond();
		private string m_Title;

		/* ID固定表示の行(チャネル+ID → 行) */
		private Dictionary<string, int> m_FixedRow = new Dictionary<string, int>();
		/// <summary>
		/// Time of the last decoded record, used for the next record's interval and for the time of
		/// the [Stop] line.
		/// </summary>
		private uint m_PreTime;
		private StreamWriter m_OutFile;
		/// <summary>
		/// File type of m_OutFile, fixed when it is opened, so a settings change does not alter a
		/// file being written.
		/// </summary>
		private int m_OutType;

		/* 行の色の計算結果(同じ行の別のセル用) */
		private CCmnDef.LOG m_StyleLog;
		/// <summary>
		/// FindAlarm's cache: the last log object looked up and its alarm, so the cells of one row
		/// match the alarms only once; m_StyleLog is cleared whenever rows shift or alarms change.
		/// </summary>
		private CLogSettings.ALARM_DATA m_StyleAlarm;

		private ToolStrip toolStrip1;
		private ToolStripButton startToolStripButton;
		private ToolStripButton stopToolStripButton;
		private ToolStripButton clearToolStripButton;
		private ToolStripButton saveToolStripButton;
		private ToolStripButton findToolStripButton;
		private ToolStripButton settingsToolStripButton;
		private ToolStripButton scrollToolStripButton;
		private ToolStripButton alarmToolStripButton;
		private DataGridView dataGridViewLog;
		private Timer timerLog;
		private SaveFileDialog saveFileDialog1;

		public FormMon(FormMain mainForm, CUsbCtrl usbCtrl, CLogSettings logSettings, CEnvSettings envSettings, ToolStripStatusLabel logNumLabel)
		{
			m_ParentForm = mainForm;
			m_UsbCtrl = usbCtrl;
			m_LogSettings = logSettings;
			m_EnvSettings = envSettings;
			m_LabelLogNum = logNumLabel;

			InitializeComponent();

			m_Title = CMultiLang.GetCultureString("TITLE_FORM_MON");
			Text = m_Title;
			HideOnClose = true;
			InitGrid();
			ApplyLogSettings();
			SetButtonEnable();
		}

		#region 開始/停止
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_CYCLIC_START:
					StartLog();
					break;
				case WM_CYCLIC_STOP:
					StopLog();
					break;
				case CCmnDef.WM_DISABLE:
					// Disables only start and stop; SetButtonEnable later sets them again from the
					// log state.
					startToolStripButton.Enabled = stopToolStripButton.Enabled = false;
					break;
			}
			// Every message, handled or not, is also passed on to the base window procedure.
			base.WndProc(ref m);
		}

		/* 結果が正常(データ有りは0, 無しは240)か */
		private static bool IsLogOk(uint ret)
		{
			return ret == 0 || ret == CBULIB_APL.CM_LIB_RSP_NOMAL;
		}

		/// <summary>
		/// Clears and starts logging on the device. A failure goes through DispErrorMessage, so
		/// during the main window's start sequence it is left in CCmnDef.ErrorNo.
		/// </summary>
		private void StartLog()
		{
			// Does nothing while a log is running or while m_UsbCtrl.fIsCom is false.
			if (CCmnDef.LogRunning || !m_UsbCtrl.fIsCom)
			{
				return;
			}
			int chk = 0;
			// Command 1 is sent first and command 2 only if 1 succeeded; LogCount is cleared
			// between them so bytes left from an earlier run are never decoded.
			uint ret = m_UsbCtrl.SendLogCommand(1, ref chk);
			m_UsbCtrl.LogCount = 0;
			if (IsLogOk(ret))
			{
				ret = m_UsbCtrl.SendLogCommand(2, ref chk);
			}
			if (!IsLogOk(ret))
			{
				CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, this);
				return;
			}

			// LogRunning is shared state: SetButtonEnable and FormClosing read it, and StartLog
			// and StopLog check it first, so repeated calls do nothing.
			CCmnDef.LogRunning = true;
			m_UsbCtrl.fIsLog = true;
			// HideOnClose is off while logging; FormClosing also cancels any close during that
			// time.
			HideOnClose = false;
			m_PreTime = 0;
			// The start line goes in while m_OutFile is still null, so AddLog does not write it;
			// OpenOutputFile writes it after the header as the file's first line.
			AddLog(Marker("[Start]", 0));
			OpenOutputFile();
			UpdateDgv();
			timerLog.Start();
			Text = m_Title + CMultiLang.GetCultureString("TITLE_FORM_RUNNING");
			SetButtonEnable();
			CCmnDef.SendMsg(m_ParentForm.Handle.ToInt32(), WM_CYCLIC_STARTED);
		}

		/// <summary>
		/// Stops logging, takes what the device still holds and writes the stop line.
		/// </summary>
		private void StopLog()
		{
			if (!CCmnDef.LogRunning)
			{
				return;
			}
			// The timer stops first so no tick polls while the device is being drained.
			timerLog.Stop();
			int chk = 0;
			m_UsbCtrl.SendLogCommand(3, ref chk);
			// Polls until the device returns anything but 0 (no more records, 240, or an error),
			// so frames logged before the stop command are kept.
			while (PollLog() == 0)
			{
			}
			// Stamped with the last record's time, and written before the file is closed below.
			AddLog(Marker("[Stop]", m_PreTime));
			if (m_OutFile != null)
			{
				m_OutFile.Close();
				m_OutFile = null;
			}
			UpdateDgv();

			CCmnDef.LogRunning = false;
			m_UsbCtrl.fIsLog = false;
			HideOnClose = true;
			Text = m_Title;
			SetButtonEnable();
			CCmnDef.SendMsg(m_ParentForm.Handle.ToInt32(), WM_CYCLIC_STOPPED);
		}

		private void timerLog_Tick(object sender, EventArgs e)
		{
			uint ret = PollLog();
			// Both results, records or none, refresh the grid.
			if (IsLogOk(ret))
			{
				UpdateDgv();
			}
			else if (ret != 20021)		// 20021: 処理中、次回に再取得
			{
				// Any other result, except 20021 which is retried next tick, is shown in the main
				// window's status and stops logging.
				SetStatus(CMultiLang.GetCultureString(CCmnDef.GetResStr(ret)));
				StopLog();
			}
		}

		/* エラーをメインウインドウのステータスに表示する */
		private void SetStatus(string text)
		{
			// lpData carries the text; the struct is marshalled into unmanaged memory whose
			// pointer goes with the message.
			var msg = new CCmnDef.ERROR_MSG { lpData = text };
			IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(msg));
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(msg, ptr, false);
				CCmnDef.SendMsg(m_ParentForm.Handle.ToInt32(), WM_FORMMON_SETSTATUS, ptr);
				// DestroyStructure frees what the marshaller allocated for the struct's fields;
				// FreeHGlobal in finally frees the block itself, even when marshalling throws.
				System.Runtime.InteropServices.Marshal.DestroyStructure(ptr, typeof(CCmnDef.ERROR_MSG));
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
			}
		}

		private void SetButtonEnable()
		{
			// Start needs fIsCom and no running log; clear and settings stay locked while logging.
			startToolStripButton.Enabled = !CCmnDef.LogRunning && m_UsbCtrl.fIsCom;
			stopToolStripButton.Enabled = CCmnDef.LogRunning;
			clearToolStripButton.Enabled = settingsToolStripButton.Enabled = !CCmnDef.LogRunning;
		}
		#endregion

		#region ログの取り込み
		/// <summary>
		/// Asks the device for its log records and adds them. Returns the device's result: 0
		/// when records came, 240 when there were none.
		/// </summary>
		private uint PollLog()
		{
			int chk = 0;
			uint ret = m_UsbCtrl.SendLogCommand(0, ref chk);
			if (ret == 0)
			{
				byte[] buff = m_UsbCtrl.LogBuff;
				// Only whole records are decoded: with LogCount 45, records at 0 and 20 are read
				// and the last 5 bytes are dropped by the reset below.
				for (int i = 0; i + LOG_REC_SIZE <= m_UsbCtrl.LogCount; i += LOG_REC_SIZE)
				{
					AddLog(Decode(buff, i));
				}
				// Cleared so the bytes of the next command are not counted together with these.
				m_UsbCtrl.LogCount = 0;
			}
			return ret;
		}

		private static uint BigEndian(byte[] buff, int pos)
		{
			// Most significant byte first: 00 00 30 39 gives 12345.
			return (uint)(buff[pos] << 24 | buff[pos + 1] << 16 | buff[pos + 2] << 8 | buff[pos + 3]);
		}

		/// <summary>
		/// One log record of the device, 20 bytes, big-endian: [0] header (DLC&lt;&lt;4 | Type&lt;&lt;3 |
		/// Dir&lt;&lt;2, Dir 1 = Tx, 0 = Rx | channel number&lt;&lt;1 | LIN), [1] status (LIN: index into
		/// LIN_STATUS), [2..5] time in 100 us since logging started, [6..9] ID (CAN: bit 31 =
		/// extended; LIN: low byte), [10..17] data, [18] LIN checksum, [19] LIN checksum type.
		/// </summary>
		private CCmnDef.LOG Decode(byte[] buff, int pos)
		{
			byte header = buff[pos];
			int dlc = Math.Min(header >> 4, CCmnDef.RES_DATA_MAX);
			int type = (header >> 3) & 1;
			int dir = (header >> 2) & 1;
			// The LIN bit weighs 2 and the channel bit 1: header 0x85 gives dlc 8, type 0, Tx and
			// channel index 1*2 + 0 = 2; indexes from LIN_CH up are LIN channels.
			int ch = (header & 1) * 2 + ((header >> 1) & 1);
			uint time = BigEndian(buff, pos + 2);
			uint id = BigEndian(buff, pos + 6);

			CCmnDef.LOG log = new CCmnDef.LOG();
			log.Time = (time / (double)TIME_UNIT).ToString("F4");
			// The first record after a start is measured from 0, since StartLog resets m_PreTime.
			log.TimeDt = ((time - m_PreTime) / (double)TIME_UNIT).ToString("F4");
			m_PreTime = time;
			log.Ch = CCmnDef.CH_TYPE[ch];
			log.Dir = CCmnDef.DIR_TYPE[dir];
			log.Dlc = dlc.ToString();
			if (ch < CCmnDef.LIN_CH)
			{
				log.Type = CCmnDef.CAN_FRAME_TYPE[type];
				bool fExId = (id & 0x80000000) != 0;
				// Bit 31 marks an extended ID; it is masked off and picks the extended format
				// ID_FORMAT[1] instead of the standard [0].
				log.Id = (id & 0x7FFFFFFF).ToString(CCmnDef.ID_FORMAT[fExId ? 1 : 0]);
				if (type == (int)CCmnDef.CAN_FRAME.Remote)
				{
					// A remote frame gets no data bytes, but its Dlc text keeps the header's
					// length.
					dlc = 0;
				}
			}
			else
			{
				// Type names depend on direction: Tx uses the master table, Rx the slave table.
				log.Type = ((dir == (int)CCmnDef.DIR.TX) ? CCmnDef.MASTER_SHORT_TYPE : CCmnDef.SLAVE_SHORT_TYPE)[type];
				log.Id = (id & 0xFF).ToString(CCmnDef.ID_FORMAT[2]);
				log.LinChecksum = buff[pos + 18].ToString("X2");
				log.LinCsType = CCmnDef.CHECKSUM_TYPE[buff[pos + 19] & 1];
				// A status byte past the end of LIN_STATUS maps to its last entry.
				log.LinStatus = CCmnDef.LIN_STATUS[Math.Min((int)buff[pos + 1], CCmnDef.LIN_STATUS.Length - 1)];
			}
			log.Data = new string[dlc];
			for (int i = 0; i < dlc; i++)
			{
				log.Data[i] = buff[pos + 10 + i].ToString("X2");
			}
			return log;
		}

		private static CCmnDef.LOG Marker(string text, uint time)
		{
			string str = (time / (double)TIME_UNIT).ToString("F4");
			// The text goes into Ch, which matches no CH_TYPE entry, so markers count as
			// non-frames when shown, written and matched against alarms.
			return new CCmnDef.LOG { Time = str, TimeDt = (0.0).ToString("F4"), Ch = text };
		}

		/// <summary>
		/// Adds a line to both log stores (the ID-fixed one keeps one row per channel and ID)
		/// and to the output file.
		/// </summary>
		private void AddLog(CCmnDef.LOG log)
		{
			CCmnDef.LogList.Add(log);
			// Key of the fixed row: a later line with the same channel and ID overwrites that row
			// in place, so LogFixedList keeps first-seen order with the newest line of each.
			string key = log.Ch + "/" + log.Id;
			int row;
			if (m_FixedRow.TryGetValue(key, out row))
			{
				CCmnDef.LogFixedList[row] = log;
			}
			else
			{
				m_FixedRow[key] = CCmnDef.LogFixedList.Count;
				CCmnDef.LogFixedList.Add(log);
			}
			if (m_OutFile != null)
			{
				// Markers reach the file too once it is open, such as the [Stop] line.
				WriteLine(m_OutFile, log, m_OutType);
			}
		}

		/* 最大行数を超えた古い行を捨てて表示を更新する */
		private void UpdateDgv()
		{
			List<CCmnDef.LOG> list = CCmnDef.LogList;
			if (list.Count > m_LogSettings.Log.MaxLines)
			{
				// Drops the oldest lines: 1050 lines with MaxLines 1000 removes the first 50.
				// LogFixedList is not trimmed.
				list.RemoveRange(0, list.Count - m_LogSettings.Log.MaxLines);
			}
			int count = m_LogSettings.Log.fFixed ? CCmnDef.LogFixedList.Count : list.Count;
			// Row indexes may have shifted, so the cached alarm is dropped.
			m_StyleLog = null;
			dataGridViewLog.RowCount = count;
			// Scrolls to the last row only when the rows do not all fit on screen.
			if (m_LogSettings.Log.fScroll && count > 0 && dataGridViewLog.DisplayedRowCount(false) < count)
			{
				dataGridViewLog.FirstDisplayedScrollingRowIndex = count - 1;
			}
			dataGridViewLog.Invalidate();
			// The count shown is the full log, also in ID-fixed mode.
			m_LabelLogNum.Text = list.Count.ToString();
		}
		#endregion

		#region ファイル
		private static string Field(string text, int width)
		{
			// Right-aligns text to width characters: Field("1.2345", 12) adds six leading spaces.
			return string.Format("{0," + width.ToString() + "}", text);
		}

		/// <summary>
		/// Writes one log line in the layout of the simulator's export: text and CSV lines
		/// separated by LOG_SEP; Vector ASC through LogConvert.log2asc (CAN only).
		/// </summary>
		private static void WriteLine(TextWriter writer, CCmnDef.LOG log, int fileType)
		{
			bool fFrame = Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) >= 0;
			if (fileType == (int)CCmnDef.LOG_FILE_TYPE.Vector)
			{
				// ASC output takes CAN frames only; marker and LIN lines are left out.
				if (fFrame && Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) < CCmnDef.LIN_CH)
				{
					string line = string.Join(" ", new[] { log.Time, log.TimeDt, log.Ch, log.Dir, log.Type, log.Id, log.Dlc }) + " " + string.Join(" ", log.Data);
					writer.WriteLine(LogConvert.log2asc(line));
				}
				return;
			}
			// LOG_SEP is indexed by file type; the Vector type has already returned above.
			string sep = CCmnDef.LOG_SEP[fileType];
			var sb = new StringBuilder();
			sb.Append(Field(log.Time, 12)).Append(sep).Append(Field(log.TimeDt, 12)).Append(sep).Append(log.Ch);
			if (fFrame)
			{
				sb.Append(sep).Append(log.Dir).Append(sep).Append(log.Type).Append(sep).Append(log.Id).Append(sep).Append(log.Dlc).Append(sep);
				foreach (string data in log.Data)
				{
					sb.Append(data).Append(sep);
				}
				// The LIN fields are written only for lines that carry a status, that is LIN
				// frames.
				if (log.LinStatus != string.Empty)
				{
					sb.Append(log.LinCsType).Append(sep).Append(log.LinChecksum).Append(sep).Append(log.LinStatus);
				}
			}
			writer.WriteLine(sb.ToString());
		}

		/* Vector ASCのヘッダ */
		private static void WriteHeader(TextWriter writer, int fileType)
		{
			if (fileType == (int)CCmnDef.LOG_FILE_TYPE.Vector)
			{
				// en-US names keep day and month in English whatever the system culture; hh with
				// tt gives the 12-hour clock.
				writer.WriteLine("date " + DateTime.Now.ToString("ddd MMM d hh:mm:ss tt yyyy", CultureInfo.CreateSpecificCulture("en-US")));
				writer.WriteLine("base hex  timestamps absolute");
				writer.WriteLine("internal events logged");
				writer.WriteLine("// version 7.2.0");
			}
		}

		/// <summary>
		/// Extension by file type index, the same index conf.fileType holds.
		/// </summary>
		private static readonly string[] LOG_EXT = { ".txt", ".csv", ".asc" };

		/// <summary>
		/// While logging with "write a log file" set, the lines also go to a file named after
		/// the start time in the chosen folder.
		/// </summary>
		private void OpenOutputFile()
		{
			CLogSettings.CONF conf = m_LogSettings.Log;
			if (!conf.fOutput)
			{
				return;
			}
			try
			{
				// CreateDirectory does nothing when the folder already exists.
				Directory.CreateDirectory(conf.filePath);
				m_OutType = conf.fileType;
				// Named after the start time to the second, so each run gets its own file.
				string file = Path.Combine(conf.filePath, "Log_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + LOG_EXT[m_OutType]);
				m_OutFile = new StreamWriter(file, false, Encoding.Default);
				WriteHeader(m_OutFile, m_OutType);
				// the lines already shown (the start line)
				WriteLine(m_OutFile, CCmnDef.LogList[CCmnDef.LogList.Count - 1], m_OutType);
			}
			catch (Exception ex)
			{
				// On failure logging goes on without a file, and the error is shown in the main
				// window's status.
				m_OutFile = null;
				SetStatus(CMultiLang.GetCultureString("ERR_SAVE_DATA") + " " + ex.Message);
			}
		}

		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_LOG");
			saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
			saveFileDialog1.FileName = string.Empty;
			if (DialogResult.OK != saveFileDialog1.ShowDialog(this))
			{
				return;
			}
			// FilterIndex counts from 1, so the first filter gives file type 0.
			SaveLog(saveFileDialog1.FileName, saveFileDialog1.FilterIndex - 1);
		}

		/// <summary>
		/// Saves every line of the log as text, CSV or Vector ASC.
		/// </summary>
		private void SaveLog(string file, int fileType)
		{
			try
			{
				using (var writer = new StreamWriter(file, false, Encoding.Default))
				{
					WriteHeader(writer, fileType);
					// Writes the full log, not the ID-fixed view, whatever the display mode.
					foreach (CCmnDef.LOG log in CCmnDef.LogList)
					{
						WriteLine(writer, log, fileType);
					}
				}
			}
			catch (Exception ex)
			{
				CCmnDef.DispMessage(CMultiLang.GetCultureString("ERR_SAVE_DATA") + Environment.NewLine + ex.Message,
					MessageBoxButtons.OK, MessageBoxIcon.Error, this);
			}
		}
		#endregion

		#region 表示
		private void InitGrid()
		{
			DataGridView dgv = dataGridViewLog;
			// In virtual mode the grid holds no values: CellValueNeeded supplies each cell and
			// UpdateDgv sets RowCount.
			dgv.VirtualMode = true;
			dgv.Dock = DockStyle.Fill;
			dgv.BackgroundColor = Color.White;
			dgv.AllowUserToAddRows = false;
			dgv.AllowUserToDeleteRows = false;
			dgv.AllowUserToResizeRows = false;
			dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
			dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgv.EnableHeadersVisualStyles = false;
			dgv.Font = CCmnDef.DGV_FONT;
			dgv.ReadOnly = true;
			dgv.RowHeadersVisible = false;
			dgv.RowTemplate.Height = dgv.Font.Height + 2;
			dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dgv.ShowCellToolTips = false;
			CCmnDef.DGV_PROP_INFO.SetValue(dgv, true, null);
			for (int i = 0; i < CCmnDef.LOG_COL_LEN; i++)
			{
				dgv.Columns.Add(CCmnDef.LOG_COL_NAME[i], CCmnDef.LOG_COL_TEXT[i]);
				dgv.Columns[i].Width = CCmnDef.LOG_COL_WIDTH[i];
				dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgv.Columns[i].DefaultCellStyle.Padding = new Padding(3, 0, 3, 0);
			}
			dgv.Columns[(int)CCmnDef.ColLog.Time].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgv.Columns[(int)CCmnDef.ColLog.Interval].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dgv.CellValueNeeded += dataGridViewLog_CellValueNeeded;
			dgv.CellFormatting += dataGridViewLog_CellFormatting;
		}

		/// <summary>
		/// Follows the log settings: the interval and status columns, the line limit and the
		/// colours.
		/// </summary>
		private void ApplyLogSettings()
		{
			// Interval follows fDt and Status follows fStatus; UpdateDgv then applies the line
			// limit.
			dataGridViewLog.Columns[(int)CCmnDef.ColLog.Interval].Visible = m_LogSettings.Log.fDt;
			dataGridViewLog.Columns[(int)CCmnDef.ColLog.Status].Visible = m_LogSettings.Log.fStatus;
			scrollToolStripButton.Checked = m_LogSettings.Log.fScroll;
			UpdateDgv();
		}

		private void dataGridViewLog_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// GetLog takes the row from LogFixedList in ID-fixed mode and from LogList otherwise.
			CCmnDef.LOG log = CCmnDef.GetLog(m_LogSettings.Log.fFixed, e.RowIndex);
			bool fMarker = Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) < 0;
			// LIN error statuses blank what the bus did not carry, as the log find does
			int status = (log.LinStatus == string.Empty) ? 0 : Array.IndexOf(CCmnDef.LIN_STATUS, log.LinStatus);
			// status indexes LIN_STATUS (0 for CAN): 1 to 4 blank the ID, 2 to 6 the DLC and data,
			// 2 to 7 the checksum, so status 3 blanks all four; the type shows only with status 0.
			bool fId = !(1 <= status && status <= 4);
			bool fData = !(2 <= status && status <= 6);
			bool fCs = !(2 <= status && status <= 7);
			switch ((CCmnDef.ColLog)e.ColumnIndex)
			{
				case CCmnDef.ColLog.Time: e.Value = log.Time; break;
				case CCmnDef.ColLog.Interval: e.Value = log.TimeDt; break;
				case CCmnDef.ColLog.Ch: e.Value = log.Ch; break;
				case CCmnDef.ColLog.Dir: e.Value = log.Dir; break;
				case CCmnDef.ColLog.Type: e.Value = (status == 0) ? log.Type : ""; break;
				case CCmnDef.ColLog.Id: e.Value = fId ? log.Id : ""; break;
				case CCmnDef.ColLog.Dlc: e.Value = fData ? log.Dlc : ""; break;
				case CCmnDef.ColLog.Data: e.Value = fData ? string.Join(" ", log.Data) : ""; break;
				case CCmnDef.ColLog.Cs:
					int cs = Array.IndexOf(CCmnDef.CHECKSUM_TYPE, log.LinCsType);
					// The checksum type is added in brackets only for status 0 with a known type.
					e.Value = (!fCs || log.LinChecksum == string.Empty) ? "" : log.LinChecksum + ((status == 0 && cs >= 0) ? "(" + CCmnDef.ST_CS_TYPE[cs] + ")" : "");
					break;
				case CCmnDef.ColLog.Status:
					// Non-frames show no status; CAN lines show the first status name.
					e.Value = fMarker ? "" : (log.LinStatus == string.Empty ? CCmnDef.LIN_STATUS[0] : log.LinStatus);
					break;
				case CCmnDef.ColLog.Info:
					CLogSettings.ALARM_DATA alarm = FindAlarm(log);
					e.Value = (alarm == null) ? "" : alarm.Label;
					break;
			}
		}

		/* 一致する最初の有効なアラーム */
		private CLogSettings.ALARM_DATA FindAlarm(CCmnDef.LOG log)
		{
			// Cell events come once per cell, so the cells of one row reuse the first result
			// instead of matching every alarm again.
			if (log == m_StyleLog)
			{
				return m_StyleAlarm;
			}
			m_StyleLog = log;
			m_StyleAlarm = null;
			// Alarms are looked up only when they are switched on and the line is a frame.
			if (m_LogSettings.Alarm.fEn && Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) >= 0)
			{
				// An exception while building or matching leaves the line without an alarm.
				try
				{
					PkgInfo pkg = new PkgInfo(log);
					foreach (CLogSettings.ALARM_DATA alarm in m_LogSettings.Alarm.Setting)
					{
						// The first slot in order that holds data, is enabled and matches wins.
						if (alarm.fData && alarm.fEnable && pkg.match(alarm))
						{
							m_StyleAlarm = alarm;
							break;
						}
					}
				}
				catch (Exception)
				{
				}
			}
			return m_StyleAlarm;
		}

		/// <summary>
		/// Rx, Tx and error rows in the colours of the log settings; a row matching an enabled
		/// alarm in that alarm's colours.
		/// </summary>
		private void dataGridViewLog_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			CCmnDef.LOG log = CCmnDef.GetLog(m_LogSettings.Log.fFixed, e.RowIndex);
			CLogSettings.CONF conf = m_LogSettings.Log;
			CLogSettings.ALARM_DATA alarm = FindAlarm(log);
			int fore, back;
			// Priority: alarm colours, then LIN error colours, then Tx, then Rx for everything
			// else.
			if (alarm != null)
			{
				fore = alarm.ForeColorRgb;
				back = alarm.BackColorRgb;
			}
			else if (log.LinStatus != string.Empty && log.LinStatus != CCmnDef.LIN_STATUS[(int)CCmnDef.LIN_MODE.OK])
			{
				// A LIN status other than OK marks an error row.
				fore = conf.ErrorForeColorRgb;
				back = conf.ErrorBackColorRgb;
			}
			else if (log.Dir == CCmnDef.DIR_TYPE[(int)CCmnDef.DIR.TX])
			{
				fore = conf.TxForeColorRgb;
				back = conf.TxBackColorRgb;
			}
			else
			{
				fore = conf.RxForeColorRgb;
				back = conf.RxBackColorRgb;
			}
			e.CellStyle.ForeColor = CCmnDef.ConvetRgbToColor(fore);
			e.CellStyle.BackColor = CCmnDef.ConvetRgbToColor(back);
		}
		#endregion

		#region ツールバー
		private void startToolStripButton_Click(object sender, EventArgs e)
		{
			StartLog();
		}

		private void stopToolStripButton_Click(object sender, EventArgs e)
		{
			StopLog();
		}

		private void clearToolStripButton_Click(object sender, EventArgs e)
		{
			// All three are cleared together so m_FixedRow never points past the end of
			// LogFixedList.
			CCmnDef.LogList.Clear();
			CCmnDef.LogFixedList.Clear();
			m_FixedRow.Clear();
			UpdateDgv();
		}

		private void findToolStripButton_Click(object sender, EventArgs e)
		{
			// The dialog searches this grid with the kept condition and the log settings.
			using (DlgLogFind dlg = new DlgLogFind(m_FindCond, dataGridViewLog, m_LogSettings.Log))
			{
				dlg.ShowDialog(this);
			}
		}

		private void settingsToolStripButton_Click(object sender, EventArgs e)
		{
			using (DlgLogSettings dlg = new DlgLogSettings(m_LogSettings, m_UsbCtrl))
			{
				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					// Grid and columns follow only settings confirmed with OK.
					ApplyLogSettings();
				}
			}
		}

		private void scrollToolStripButton_Click(object sender, EventArgs e)
		{
			// CheckOnClick toggles Checked before Click, so this stores the new state.
			m_LogSettings.Log.fScroll = scrollToolStripButton.Checked;
		}

		/// <summary>
		/// Makes an alarm from the current row: its frame with every field compared, in the
		/// first free alarm slot.
		/// </summary>
		private void alarmToolStripButton_Click(object sender, EventArgs e)
		{
			if (dataGridViewLog.CurrentRow == null)
			{
				return;
			}
			CCmnDef.LOG log = CCmnDef.GetLog(m_LogSettings.Log.fFixed, dataGridViewLog.CurrentRow.Index);
			if (Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) < 0)
			{
				// Marker lines cannot become alarms.
				return;
			}
			var alarm = new CLogSettings.ALARM_DATA();
			// The line's PkgInfo is copied into the alarm, and setAllEnable turns on the
			// comparison of each field.
			CCmnDef.Copy(new PkgInfo(log), ref alarm);
			alarm.setAllEnable();
			int slot = Array.FindIndex(m_LogSettings.Alarm.Setting, a => !a.fData);
			// FindIndex gives -1 when every slot holds data; the dialog then opens on slot 0.
			DlgAlarm dlg = new DlgAlarm(m_LogSettings, Math.Max(0, slot), alarm);
			if (DialogResult.OK == dlg.ShowDialog(this))
			{
				// Alarms may have changed, so the cache is dropped and the rows repainted.
				m_StyleLog = null;
				dataGridViewLog.Invalidate();
			}
			dlg.Dispose();
		}
		#endregion

		#region フォーム
		private void FormMon_FormClosing(object sender, FormClosingEventArgs e)
		{
			// ログ中は閉じない
			if (CCmnDef.LogRunning)
			{
				// Closing is refused while logging.
				e.Cancel = true;
				return;
			}
			CCmnDef.SendMsg(m_ParentForm.Handle.ToInt32(), WM_MON_CLOSE);
		}

		private void FormMon_VisibleChanged(object sender, EventArgs e)
		{
			// Hiding the dock content is reported to the main window as a close too.
			if (IsHidden)
			{
				CCmnDef.SendMsg(m_ParentForm.Handle.ToInt32(), WM_MON_CLOSE);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timerLog.Dispose();
				// An output file still open is closed with the form.
				if (m_OutFile != null)
				{
					m_OutFile.Close();
					m_OutFile = null;
				}
			}
			base.Dispose(disposing);
		}

		private ToolStripButton Button(string name, string text, EventHandler click)
		{
			// Text-only tool bar button with its click handler attached.
			var button = new ToolStripButton { Name = name, Text = text, DisplayStyle = ToolStripItemDisplayStyle.Text };
			button.Click += click;
			return button;
		}

		/// <summary>
		/// The timer fires every 100 ms; the grid is added before the tool strip so its Fill
		/// docking takes the space left below the strip.
		/// </summary>
		private void InitializeComponent()
		{
			toolStrip1 = new ToolStrip { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
			startToolStripButton = Button("startToolStripButton", "Start", startToolStripButton_Click);
			stopToolStripButton = Button("stopToolStripButton", "Stop", stopToolStripButton_Click);
			clearToolStripButton = Button("clearToolStripButton", "Clear", clearToolStripButton_Click);
			saveToolStripButton = Button("saveToolStripButton", "Save", saveToolStripButton_Click);
			findToolStripButton = Button("findToolStripButton", "Find", findToolStripButton_Click);
			settingsToolStripButton = Button("settingsToolStripButton", "Settings", settingsToolStripButton_Click);
			scrollToolStripButton = Button("scrollToolStripButton", "Auto scroll", scrollToolStripButton_Click);
			scrollToolStripButton.CheckOnClick = true;
			alarmToolStripButton = Button("alarmToolStripButton", "Alarm from row", alarmToolStripButton_Click);
			toolStrip1.Items.AddRange(new ToolStripItem[] { startToolStripButton, stopToolStripButton, new ToolStripSeparator(),
				clearToolStripButton, saveToolStripButton, findToolStripButton, new ToolStripSeparator(),
				settingsToolStripButton, scrollToolStripButton, alarmToolStripButton });
			dataGridViewLog = new DataGridView { Name = "dataGridViewLog" };
			timerLog = new Timer { Interval = 100 };
			timerLog.Tick += timerLog_Tick;
			saveFileDialog1 = new SaveFileDialog();

			SuspendLayout();
			ClientSize = new Size(600, 400);
			Controls.Add(dataGridViewLog);
			Controls.Add(toolStrip1);
			FormClosing += FormMon_FormClosing;
			VisibleChanged += FormMon_VisibleChanged;
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
