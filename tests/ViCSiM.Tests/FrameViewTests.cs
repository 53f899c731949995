/*
 * Runs the whole program through App with a Simulation-mode project of seven send rows and two
 * response rows, with the monitor logging. It drives FormFrame's toolbar buttons, grid clicks and
 * hot keys through reflection on its private members. What reaches the bus is judged from the Tx
 * lines the monitor adds to CCmnDef.LogList, collected by Sent after pumping the message loop.
 * Start opens the shared device through DeviceTests.Open before building the App, and each test
 * disposes the App, which stops the program. The tests check both the row arrays, which FormFrame
 * shares with FormMain's frame data, and what the device then sends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The frame view's jobs, in the program as FormMain builds it, with the device stand-in;
	/// what goes to the bus is read from the monitor's log.
	/// </summary>
	public class FrameViewTests
	{
		const int WAIT = 15;	// the response grid's wait column

		static CFrameData.SEND_FRAME Send(CEnvSettings project, int row, byte ch, uint id, params byte[] data)
		{
			// Fills a project send row in place and marks it used. The ID goes to Id[0] and the
			// DLC is the data length; each row repeats every 20 ms when sent cyclically.
			var send = project.FrameData.SendFrame[row];
			send.fData = true;
			send.Frame.Ch = ch;
			send.Frame.Id[0] = id;
			send.Frame.Dlc = (byte)data.Length;
			data.CopyTo(send.Frame.Data, 0);
			send.Interval = 20;
			return send;
		}

		static void Res(CEnvSettings project, int row, uint request, byte data, uint response, byte answer)
		{
			var res = project.FrameData.ResFrame[row];
			// Each response row answers a one-byte request with a one-byte reply after a wait of
			// 5, labelled resN so that moved rows can be followed.
			res.fData = res.fEnRes = true;
			res.RxFrame.Ch = res.TxFrame.Ch = 1;		// CAN2 receives what CAN1 sends
			res.RxFrame.Id[0] = request;
			res.RxFrame.Dlc = 1;
			res.RxFrame.Data[0] = data;
			res.TxFrame.Id[0] = response;
			res.TxFrame.Dlc = 1;
			res.TxFrame.Data[0] = answer;
			res.TxWait = 5;
			res.Label = "res" + row;
		}

		/* 送信5行、応答2行のプロジェクトで起動し、モニタを開始する */
		static App Start()
		{
			// Send rows: 0 is 7DF 02, 1 is 123 11, 2 is 456 22 on CAN2 and checked for multi-send,
			// and 3 is 124 33 counted three times. Row 40 is on LIN1, row 45 has DLC 9 and row 30
			// carries hot key Q. Response rows answer 7DF with 7E8 41 and 123 with 321 99.
			var project = new CEnvSettings(CCmnDef.Mode.Simulation);
			Send(project, 0, 0, 0x7DF, 0x02);
			Send(project, 1, 0, 0x123, 0x11);
			Send(project, 2, 1, 0x456, 0x22).fEnCheck = true;
			var counted = Send(project, 3, 0, 0x124, 0x33);
			counted.fEnCount = true;
			counted.Count = 3;
			Send(project, 40, 2, 0x21, 0x55);		// LIN1
			Send(project, 45, 0, 0x125, 0x66).Frame.Dlc = 9;		// a DLC that the device refuses
			Send(project, 30, 0, 0x777, 0x44).Keys = Array.IndexOf(CCmnDef.KEYS_LIST, Keys.Q);
			Res(project, 0, 0x7DF, 0x02, 0x7E8, 0x41);
			Res(project, 1, 0x123, 0x11, 0x321, 0x99);
			DeviceTests.Open();
			// NewConfig saves the project as frame.spj2 with an INI naming it, so FormMain opens
			// it on start; the monitor is then started so that sent frames reach LogList.
			var app = new App((byte)CCmnDef.Mode.Simulation, App.NewConfig(project, "frame.spj2"));
			App.Get<ToolStripButton>(app.Mon, "startToolStripButton").PerformClick();
			Assert.True(CCmnDef.LogRunning);
			return app;
		}

		/* 操作してから送られたフレーム(Txの行) */
		internal static string[] Sent(Action act, int ms = 150)
		{
			// Only lines added after the action count. Each is written as channel, ID and data
			// bytes, for example CAN1 123 11.
			int before = CCmnDef.LogList.Count;
			act();
			App.Pump(ms);
			return CCmnDef.LogList.Skip(before).Where(l => l.Dir == "Tx").Select(l => l.Ch + " " + l.Id + " " + string.Join(" ", l.Data)).ToArray();
		}

		static void Click(FormFrame frame, string button)
		{
			App.Get<ToolStripButton>(frame, button).PerformClick();
			App.Pump(20);
		}

		static DataGridView Grid(FormFrame frame, bool res)
		{
			return App.Get<DataGridView>(frame, res ? "dataGridViewRes" : "dataGridViewSend");
		}

		static void Select(FormFrame frame, bool res, params int[] rows)
		{
			var dgv = Grid(frame, res);
			// The current cell is set first, on column 1 of the first row, because setting it
			// selects that cell; the selection is then cleared and rebuilt from the given rows.
			dgv.CurrentCell = dgv[1, rows[0]];
			dgv.ClearSelection();
			foreach (int row in rows)
			{
				dgv.Rows[row].Selected = true;
			}
		}

		/* E列のクリック */
		static void ClickE(FormFrame frame, bool res, int row)
		{
			// Column 0 is the E column; the grid's private mouse-up handler is called as if the
			// left button were released in it.
			var args = new DataGridViewCellMouseEventArgs(0, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Invoke(frame, res ? "dataGridViewRes_CellMouseUp" : "dataGridViewSend_CellMouseUp", Grid(frame, res), args);
		}

		internal static object Invoke(object obj, string method, params object[] args)
		{
			return obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
		}

		/// <summary>
		/// The frame view's own row arrays; the tests read them to see what an edit changed.
		/// </summary>
		static CFrameData.RES_FRAME[] ResRows(FormFrame frame) { return App.Get<CFrameData.RES_FRAME[]>(frame, "m_ResFrame"); }
		static CFrameData.SEND_FRAME[] SendRows(FormFrame frame) { return App.Get<CFrameData.SEND_FRAME[]>(frame, "m_SendFrame"); }

		[Fact]
		public void SendOnceSendsTheCurrentRowAndCheckedRowsOnce()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				Select(frame, false, 1);
				// The send button uses the current row alone, row 1 here.
				Assert.Equal(new[] { "CAN1 123 11" }, Sent(() => Click(frame, "sendToolStripButton")));
				ClickE(frame, false, 1);
				// Checking row 1 means multi-send sends rows 1 and 2 once each, and the E edit
				// marks the project Updated.
				Assert.True(SendRows(frame)[1].fEnCheck);
				Assert.Equal(new[] { "CAN1 123 11", "CAN2 456 22" }, Sent(() => Click(frame, "multiSendToolStripButton")));
				Assert.Equal(CCmnDef.Status.Updated, CCmnDef.PROJFS);
			}
		}

		[Fact]
		public void CyclicSendWithACountEndsByItselfAndCheckedRowsRunUntilStop()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				Select(frame, false, 3);
				// Row 3's count of 3 ends the cyclic send on its own within 400 ms.
				Assert.Equal(new[] { "CAN1 124 33", "CAN1 124 33", "CAN1 124 33" }, Sent(() => Click(frame, "contToolStripButton"), 400));
				Assert.False(CCmnDef.SendRunning);		// the status poll saw the end
				Assert.False(App.Get<ToolStripButton>(frame, "stopSendToolStripButton").Enabled);
				Assert.True(App.Get<ToolStripButton>(frame, "contToolStripButton").Enabled);

				// a single send of another row during the run: its end is still seen
				Click(frame, "contToolStripButton");
				Select(frame, false, 1);
				Click(frame, "sendToolStripButton");
				// Both the counted run of row 3 and the single send of row 1 end inside 400 ms,
				// and the view sees the run as over.
				App.Pump(400);
				Assert.False(CCmnDef.SendRunning);
				Assert.True(App.Get<ToolStripButton>(frame, "contToolStripButton").Enabled);

				// a start that the device refuses leaves no run behind
				Select(frame, false, 45);
				Click(frame, "contToolStripButton");
				Assert.False(CCmnDef.SendRunning);
				Assert.True(App.Get<ToolStripButton>(frame, "contToolStripButton").Enabled);
				// After the refusal row 45 keeps the grid's normal font.
				Assert.Same(CCmnDef.DGV_FONT, Grid(frame, false)[1, 45].Style.Font);

				// Row 1 joins the already checked row 2 for the multi cyclic send, which runs
				// until it is stopped.
				ClickE(frame, false, 1);
				string[] sent = Sent(() => Click(frame, "multiContToolStripButton"), 200);
				Assert.True(CCmnDef.SendRunning);
				Assert.False(App.Get<ToolStripButton>(frame, "multiContToolStripButton").Enabled);
				Assert.True(sent.Count(s => s == "CAN1 123 11") >= 4);		// every 20 ms; more on a slow machine
				Assert.True(sent.Count(s => s == "CAN2 456 22") >= 4);
				Click(frame, "stopSendToolStripButton");
				Assert.False(CCmnDef.SendRunning);
				App.Pump(150);		// the last records reach the monitor
				// After the records in flight have arrived, a further 150 ms brings no new Tx
				// line, so the stop took hold.
				Assert.Empty(Sent(() => { }, 150));
			}
		}

		[Fact]
		public void HotKeySendsItsRowOnce()
		{
			using (var app = Start())
			{
				// row 31 of 50: FormMain reserves the keys of every send row
				Assert.Equal(new[] { "CAN1 777 44" }, Sent(() => Invoke(app.Frame, "FormFrame_KeyUp", app.Frame, new KeyEventArgs(Keys.Q))));
				// W is on no row of this table, so nothing is sent.
				Assert.Empty(Sent(() => Invoke(app.Frame, "FormFrame_KeyUp", app.Frame, new KeyEventArgs(Keys.W))));
			}
		}

		[Fact]
		public void HotKeyOfASendTableOpenedWhileRunningSendsItsRow()
		{
			using (var app = Start())
			{
				// a table whose row 1 carries W; the started project's table holds Q only
				var table = new CEnvSettings(CCmnDef.Mode.Simulation);
				Send(table, 0, 0, 0x555, 0x66).Keys = Array.IndexOf(CCmnDef.KEYS_LIST, Keys.W);
				// The table is written in FormFrame's own XML form, SFD_XML, and opened through
				// the file dialog that Pick answers.
				string file = Path.Combine(app.Dir, "keys.xml");
				using (var stream = File.Create(file))
				{
					new System.Xml.Serialization.XmlSerializer(typeof(FormFrame.SFD_XML)).Serialize(stream, new FormFrame.SFD_XML { SendFrame = table.FrameData.SendFrame });
				}
				app.Answer(App.Pick(App.Get<OpenFileDialog>(app.Frame, "openFileDialog1"), file));
				Click(app.Frame, "openSendToolStripButton");
				Assert.Equal(new[] { "CAN1 555 66" }, Sent(() => Invoke(app.Frame, "FormFrame_KeyUp", app.Frame, new KeyEventArgs(Keys.W))));
				Assert.True(CCmnDef.ShortcutKeys[Array.IndexOf(CCmnDef.KEYS_LIST, Keys.Q)]);		// free for DlgSendFrame again
			}
		}

		[Fact]
		public void ResponsesAnswerOnlyWhileRunningAndOnlyFromEnabledRows()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				Select(frame, false, 0);
				// With no response run, only the request 7DF goes out.
				Assert.Equal(new[] { "CAN1 7DF 02" }, Sent(() => Click(frame, "sendToolStripButton")));

				Click(frame, "startResToolStripButton");
				Assert.True(CCmnDef.ResRunning);
				// Once responses are started, row 0 answers 7DF 02 with 7E8 41 on CAN2.
				Assert.Equal(new[] { "CAN1 7DF 02", "CAN2 7E8 41" }, Sent(() => Click(frame, "sendToolStripButton")));
				ClickE(frame, true, 0);
				Assert.True(ResRows(frame)[0].fEnRes);	// not while running
				Click(frame, "stopResToolStripButton");
				Assert.False(CCmnDef.ResRunning);
				Assert.Equal(new[] { "CAN1 7DF 02" }, Sent(() => Click(frame, "sendToolStripButton")));

				// With the run stopped, the E click turns row 0 off, so a new run no longer
				// answers 7DF; row 1 still answers 123 with 321.
				ClickE(frame, true, 0);
				Assert.False(ResRows(frame)[0].fEnRes);
				Click(frame, "startResToolStripButton");
				Assert.Equal(new[] { "CAN1 7DF 02" }, Sent(() => Click(frame, "sendToolStripButton")));
				Select(frame, false, 1);
				Assert.Equal(new[] { "CAN1 123 11", "CAN2 321 99" }, Sent(() => Click(frame, "sendToolStripButton")));
				Click(frame, "stopResToolStripButton");

				ClickE(frame, true, 1);
				Assert.False(App.Get<ToolStripButton>(frame, "startResToolStripButton").Enabled);	// no row answers
			}
		}

		[Fact]
		public void ResponseRowsAreCutCopiedPastedMovedDeletedAndCleared()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				// Shows the first six response rows by request ID, with - for an unused row.
				Func<string> rows = () => string.Join(",", ResRows(frame).Take(6).Select(r => r.fData ? r.RxFrame.Id[0].ToString("X") : "-"));
				Select(frame, true, 1);
				Click(frame, "resCopyToolStripButton");
				Select(frame, true, 4);
				Click(frame, "resPasteToolStripButton");
				// Paste writes a separate copy of row 1 over row 4.
				Assert.Equal("7DF,123,-,-,123,-", rows());
				Assert.NotSame(ResRows(frame)[1], ResRows(frame)[4]);
				Click(frame, "resUpToolStripButton");
				Assert.Equal("7DF,123,-,123,-,-", rows());
				Click(frame, "resDownToolStripButton");
				Click(frame, "resDownToolStripButton");
				Assert.Equal("7DF,123,-,-,-,123", rows());
				Select(frame, true, 0, 1);
				Click(frame, "resDeleteToolStripButton");
				// Deleting rows 0 and 1 shifts the rows below up by two, so the 123 row moves from
				// row 5 to row 3.
				Assert.Equal("-,-,-,123,-,-", rows());
				Select(frame, true, 3);
				Click(frame, "resCutToolStripButton");
				// Cut leaves row 3 unused. Pasted at row 2, the cut row keeps its wait of 5 in the
				// WAIT column.
				Assert.Equal("-,-,-,-,-,-", rows());
				Select(frame, true, 2);
				Click(frame, "resPasteToolStripButton");
				Assert.Equal("-,-,123,-,-,-", rows());
				Assert.Equal("5", Convert.ToString(Grid(frame, true)[WAIT, 2].Value));

				// send rows pasted in pairs: request and response
				Select(frame, false, 0, 3);
				Click(frame, "sendCopyToolStripButton");
				Select(frame, true, 0);
				Click(frame, "resPasteToolStripButton");
				var pair = ResRows(frame)[0];
				// Two copied send rows, 0 and 3, paste as one response row: the first becomes the
				// request, with Dir 0, the second the reply, and the row is enabled.
				Assert.Equal(new uint[] { 0x7DF, 0x124 }, new[] { pair.RxFrame.Id[0], pair.TxFrame.Id[0] });
				Assert.Equal(0, pair.RxFrame.Dir);
				Assert.True(pair.fEnRes);

				// the device has the rows as the table shows them
				Click(frame, "startResToolStripButton");
				Select(frame, false, 1);
				// Response row 2 now holds the 123 request and answers it, so the device has the
				// edited table.
				Assert.Equal(new[] { "CAN1 123 11", "CAN2 321 99" }, Sent(() => Click(frame, "sendToolStripButton")));
				Click(frame, "stopResToolStripButton");
				Select(frame, true, 2);
				Click(frame, "resClearToolStripButton");
				Assert.False(ResRows(frame)[2].fData);
				// A cleared row is unused and shows no wait, and the device stops answering 123.
				Assert.Equal("", Convert.ToString(Grid(frame, true)[WAIT, 2].Value));
				Click(frame, "startResToolStripButton");
				Select(frame, false, 1);
				Assert.Equal(new[] { "CAN1 123 11" }, Sent(() => Click(frame, "sendToolStripButton")));
				Click(frame, "stopResToolStripButton");

				// a LIN frame pasted over a CAN row: a LIN row shows no wait
				Select(frame, true, 0);
				// The paired paste left a CAN wait of 0; after the LIN row is pasted over it, the
				// request is on Ch 2 and the wait cell is empty.
				Assert.Equal("0", Convert.ToString(Grid(frame, true)[WAIT, 0].Value));
				Select(frame, false, 40);
				Click(frame, "sendCopyToolStripButton");
				Select(frame, true, 0);
				Click(frame, "resPasteToolStripButton");
				Assert.Equal(2, ResRows(frame)[0].RxFrame.Ch);
				Assert.Equal("", Convert.ToString(Grid(frame, true)[WAIT, 0].Value));
			}
		}

		[Fact]
		public void SendRowsAreCutCopiedPastedMovedDeletedAndCleared()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				Func<string> rows = () => string.Join(",", SendRows(frame).Take(5).Select(r => r.fData ? r.Frame.Id[0].ToString("X") : "-"));
				Select(frame, false, 0, 1);
				Click(frame, "sendCutToolStripButton");
				// Cutting rows 0 and 1 shifts the rest up, and pasting at row 3 writes both into
				// rows 3 and 4 without moving any other row.
				Assert.Equal("456,124,-,-,-", rows());
				Select(frame, false, 3);
				Click(frame, "sendPasteToolStripButton");
				Assert.Equal("456,124,-,7DF,123", rows());
				Select(frame, false, 3);
				Click(frame, "sendUpToolStripButton");
				// Up and Down swap the selected row with its neighbour.
				Assert.Equal("456,124,7DF,-,123", rows());
				Select(frame, false, 0);
				Click(frame, "sendDownToolStripButton");
				Assert.Equal("124,456,7DF,-,123", rows());
				Select(frame, false, 1);
				Click(frame, "sendDeleteToolStripButton");
				// Delete shifts the rows below up, while Clear empties the row in place.
				Assert.Equal("124,7DF,-,123,-", rows());
				Select(frame, false, 0);
				Click(frame, "sendClearToolStripButton");
				Assert.Equal("-,7DF,-,123,-", rows());

				// a response row copied: its two frames become send rows
				Select(frame, true, 1);
				Click(frame, "resCopyToolStripButton");
				Select(frame, false, 0);
				Click(frame, "sendPasteToolStripButton");
				// A response row pastes as two send rows over rows 0 and 1, request then reply;
				// the reply keeps Dir 1 and the response row's label.
				Assert.Equal("123,321,-,123,-", rows());
				Assert.Equal(1, SendRows(frame)[1].Frame.Dir);
				Assert.Equal("res1", SendRows(frame)[1].Label);

				// the device sends what the table shows
				Select(frame, false, 1);
				Assert.Equal(new[] { "CAN2 321 99" }, Sent(() => Click(frame, "sendToolStripButton")));
			}
		}

		[Fact]
		public void TablesAreSavedAndOpenedAndAFailedOpenLeavesTheViewUsable()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				var open = App.Get<OpenFileDialog>(frame, "openFileDialog1");
				var save = App.Get<SaveFileDialog>(frame, "saveFileDialog1");
				// bad.xml holds text that is no table, for the failed open further on.
				string resFile = Path.Combine(app.Dir, "res.xml"), sendFile = Path.Combine(app.Dir, "send.xml"), bad = Path.Combine(app.Dir, "bad.xml");
				File.WriteAllText(bad, "not a table");
				app.Answer(App.Pick(save, resFile));
				Click(frame, "saveResToolStripButton");
				app.Answer(App.Pick(save, sendFile));
				Click(frame, "saveSendToolStripButton");
				// Both save dialogs have been answered and used.
				Assert.True(app.Answered);
				using (File.Open(bad, FileMode.Open, FileAccess.Read, FileShare.None))
				{
					// a file in use: the save says so
					app.Answer(App.Reply(DialogResult.OK));
					// The file is held open with no sharing, so SaveFrameData fails and shows a
					// message box, which Reply closes with OK.
					Assert.False(frame.SaveFrameData(bad, false));
					Assert.True(app.Answered);
				}

				Select(frame, true, 0, 1);
				Click(frame, "resClearToolStripButton");
				app.Answer(App.Pick(open, resFile));
				Click(frame, "openResToolStripButton");
				// Opening res.xml brings back the cleared rows. The view's array stays the one
				// FormMain's frame data holds, and responses can be started and answer again.
				Assert.Equal("res1", ResRows(frame)[1].Label);
				Assert.Same(ResRows(frame), App.Get<CFrameData>(app.Main, "m_FrameData").ResFrame);
				Assert.True(App.Get<ToolStripButton>(frame, "startResToolStripButton").Enabled);
				Click(frame, "startResToolStripButton");
				Select(frame, false, 0);
				Assert.Equal(new[] { "CAN1 7DF 02", "CAN2 7E8 41" }, Sent(() => Click(frame, "sendToolStripButton")));
				Click(frame, "stopResToolStripButton");

				app.Answer(App.Pick(open, bad));
				Click(frame, "openSendToolStripButton");
				// A file that is not a table leaves every send row unused, and the array is still
				// the one FormMain holds.
				Assert.All(SendRows(frame), r => Assert.False(r.fData));
				Assert.Same(SendRows(frame), App.Get<CFrameData>(app.Main, "m_FrameData").SendFrame);

				Select(frame, true, 3);
				app.Answer(App.Pick(open, sendFile));
				Click(frame, "openSendToolStripButton");
				Assert.Same(SendRows(frame), App.Get<CFrameData>(app.Main, "m_FrameData").SendFrame);
				// The good send file brings back row 2, 456 on CAN2.
				Assert.Equal(0x456u, SendRows(frame)[2].Frame.Id[0]);
				Assert.Equal(3, Grid(frame, true).CurrentRow.Index);		// the response table's is left
				Select(frame, false, 2);
				Assert.Equal(new[] { "CAN2 456 22" }, Sent(() => Click(frame, "sendToolStripButton")));
			}
		}

		/// <summary>
		/// The import dialogs (DlgResImport, DlgImportCond) host WPF and cannot open here; what
		/// the import button does after them runs as it does: the table cleared, the log read in
		/// the progress dialog under the conditions.
		/// </summary>
		[Fact]
		public void LogsImportIntoTheTablesUnderTheirConditions()
		{
			using (var app = Start())
			{
				FormFrame frame = app.Frame;
				string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
				// LogConvert's static message list is reloaded so that the ASC's named messages
				// resolve to IDs.
				LogConvert.Clear();
				using (var dbc = new StreamReader(Path.Combine(data, "sample.dbc")))
				{
					LogConvert.readMsgList(dbc);
				}
				// Sets the private fields that the import dialogs would set: a response condition
				// on request ID 123, an empty send condition, the ASC file and its type.
				var request = new Cond { fEnId = true };
				request.Id[0] = 0x123;
				frame.GetType().GetField("m_ResCond", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, request);
				frame.GetType().GetField("m_SendCond", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, new Cond());
				frame.GetType().GetField("m_ImportResFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, Path.Combine(data, "sample.asc"));
				frame.GetType().GetField("m_ImportIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, (int)CCmnDef.FILE_TYPE.ASC);
				Invoke(frame, "ClearFrameData", true);
				// ClearFrameData(true) empties the response table first. The import then fills
				// only row 0, with the 123 request and its reply 55 after a wait of 10.
				Assert.Equal(DialogResult.OK, Invoke(frame, "ResImportLogDataProgress"));
				// the request 123 answered by EngineData, which the DBC names 500
				var row = ResRows(frame)[0];
				Assert.Equal(new uint[] { 0x123, 0x500 }, new[] { row.RxFrame.Id[0], row.TxFrame.Id[0] });
				Assert.Equal(0x55, row.TxFrame.Data[0]);
				Assert.Equal(10, row.TxWait);
				Assert.False(ResRows(frame)[1].fData);

				string text = Path.Combine(app.Dir, "import.txt");
				File.WriteAllLines(text, new[] {
					"0.0000\t0.0000\t[Start]",
					"0.1000\t0.1000\tCAN1\tTx\tData\t123\t2\t11\t22\t",
					"0.1100\t0.0100\tCAN2\tRx\tData\t123\t2\t11\t22\t",
					"0.1200\t0.0100\tCAN1\tTx\tData\t124\t1\t33\t",
					"0.1300\t0.0100\tCAN1\tTx\tData\t123\t2\t11\t22\t" });
				// Only CAN1 lines pass the enabled channel condition, so the CAN2 line is left
				// out, and the second Tx of 123 adds no row: the rows are 123 then 124.
				var cond = new Cond { fEnable = true, fEnCh = true, Ch = 0 };
				frame.GetType().GetField("m_SendCond", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, cond);
				frame.GetType().GetField("m_ImportSendFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, text);
				frame.GetType().GetField("m_ImportIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frame, (int)CCmnDef.FILE_TYPE.TEXT);
				Invoke(frame, "ClearFrameData", false);
				Assert.Equal(DialogResult.OK, Invoke(frame, "SendImportLogDataProgress"));
				Assert.Equal("123,124,-", string.Join(",", SendRows(frame).Take(3).Select(r => r.fData ? r.Frame.Id[0].ToString("X") : "-")));
				// The imported row keeps its DLC and data, 11 22.
				Assert.Equal(new byte[] { 0x11, 0x22 }, SendRows(frame)[0].Frame.Data.Take(SendRows(frame)[0].Frame.Dlc));
			}
		}
	}
}
