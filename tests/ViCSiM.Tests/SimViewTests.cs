/*
 * Runs the simulator view inside a full App built in simulation mode from a five-row project, with
 * the monitor started so that frames sent on the bus can be read back through FrameViewTests.Sent.
 * FormSim's private fields and handlers are reached by name through App.Get and App.Call. File and
 * message dialogs are answered in advance with App.Answer, in the order the handler will open
 * them. Each test edits, saves, imports or runs the list, then checks the row list, the loop
 * points, the grid and what was sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The simulator view's jobs, in the program as FormMain builds it, with the device
	/// stand-in; what goes to the bus is read from the monitor's log.
	/// </summary>
	public class SimViewTests
	{
		/// <summary>
		/// Builds a transmit row (Dir 1) with a 10 ms wait. CAN rows keep their ID in Id[0], and
		/// rows with a channel at or above LIN_CH keep it in Id[2]; Row(2, 0x21, 0xFF, 0x01) gives
		/// a LIN row with DLC 2 and data FF 01.
		/// </summary>
		static CLogSim.SIM_DATA Row(byte ch, uint id, params byte[] data)
		{
			var row = new CLogSim.SIM_DATA { Dir = 1, Ch = ch, Dlc = (byte)data.Length, TxWait = 10, Label = "row" };
			row.Id[ch < CCmnDef.LIN_CH ? 0 : 2] = id;
			data.CopyTo(row.Data, 0);
			return row;
		}

		/* 5行(CAN 4行、LIN 1行)のプロジェクトで起動し、モニタを開始する */
		static App Start(int loopStart = -1, int loopEnd = -1)
		{
			// A loop point of -1 means the point is not set, which is also what clearing the list
			// leaves.
			var project = new CEnvSettings(CCmnDef.Mode.Simulation);
			project.SimData.AddRange(new[] { Row(0, 0x100, 0), Row(0, 0x101, 1), Row(1, 0x102, 2), Row(0, 0x103, 3), Row(2, 0x21, 0xFF, 0x01) });
			project.SimLoopPoint.Start = loopStart;
			project.SimLoopPoint.End = loopEnd;
			DeviceTests.Open();
			var app = new App((byte)CCmnDef.Mode.Simulation, App.NewConfig(project, "sim.spj2"));
			// The monitor is started so that everything the simulator sends is logged for Sent to
			// read.
			App.Get<ToolStripButton>(app.Mon, "startToolStripButton").PerformClick();
			return app;
		}

		static List<CLogSim.SIM_DATA> Rows(FormSim sim)
		{
			// Reads FormSim's private row list, so assertions check the data rather than the
			// grid's text.
			return App.Get<List<CLogSim.SIM_DATA>>(sim, "m_simDataList");
		}

		static string Ids(FormSim sim)
		{
			// Joins each row's ID in hexadecimal, picking Id[0] or Id[2] as Row stores it, so the
			// starting project gives "100,101,102,103,21".
			return string.Join(",", Rows(sim).Select(r => r.Id[r.Ch < CCmnDef.LIN_CH ? 0 : 2].ToString("X")));
		}

		static CLogSim.LOOP_POINT Loop(FormSim sim)
		{
			return App.Get<CLogSim.LOOP_POINT>(sim, "m_SimLoopPoint");
		}

		static DataGridView Grid(FormSim sim)
		{
			return App.Get<DataGridView>(sim, "dataGridViewSim");
		}

		static void Select(FormSim sim, params int[] rows)
		{
			var dgv = Grid(sim);
			// Moving the current cell to the first given row also selects it, so the selection is
			// cleared before the wanted rows are selected.
			dgv.CurrentCell = dgv[5, rows[0]];
			dgv.ClearSelection();
			foreach (int row in rows)
			{
				dgv.Rows[row].Selected = true;
			}
		}

		/* B、L、E列のクリック */
		static void ClickCell(FormSim sim, int col, int row)
		{
			// Builds a left mouse-up inside the cell and calls the grid's private handler through
			// FrameViewTests.Invoke, since the break, loop and enable marks are toggled by that
			// handler.
			var args = new DataGridViewCellMouseEventArgs(col, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			FrameViewTests.Invoke(sim, "dataGridViewSim_CellMouseUp", Grid(sim), args);
		}

		/// <summary>
		/// Grid column indexes of the break, loop and enable marks that ClickCell targets.
		/// </summary>
		const int BREAK = 1, LOOP = 2, ENABLE = 3;

		static void Call(FormSim sim, string handler)
		{
			App.Call(sim, handler);
			// Pumping messages after each handler lets anything it queued on the UI thread run
			// before the test asserts.
			App.Pump(20);
		}

		static Func<Form, bool> Import(Action<DlgSimImport> act)
		{
			// Returns a responder for App.Answer that applies the given changes once the import
			// dialog opens, then confirms with OK.
			return App.Dialog<DlgSimImport>(dlg =>
			{
				act(dlg);
				FrameDialogTests.Find<Button>(dlg, "buttonOk").PerformClick();
			});
		}

		static void Loops(FormSim sim, Action<DlgLoopCount> act)
		{
			// The handler keeps the loop-count dialog in m_DlgLoopCount, which is read back so the
			// test can operate it.
			Call(sim, "loopCountToolStripButton_Click");
			var dlg = App.Get<DlgLoopCount>(sim, "m_DlgLoopCount");
			act(dlg);
		}

		[Fact]
		public void FileIsSavedAndOpenedWithItsLoopPointsAndLoopCount()
		{
			using (var app = Start())
			{
				FormSim sim = app.Sim;
				// The first loop click sets the start at row 1 and the second sets the end at row
				// 3.
				ClickCell(sim, LOOP, 1);
				ClickCell(sim, LOOP, 3);
				Assert.Equal(new[] { 1, 3 }, new[] { Loop(sim).Start, Loop(sim).End });
				Loops(sim, dlg =>
				{
					FrameDialogTests.Find<CheckBox>(dlg, "checkBoxCount").Checked = true;
					FrameDialogTests.Find<NumericUpDown>(dlg, "numericCount").Value = 4;
					FrameDialogTests.Find<Button>(dlg, "buttonOk").PerformClick();
				});
				string file = Path.Combine(app.Dir, "rows.xml");
				app.Answer(App.Pick(App.Get<SaveFileDialog>(sim, "saveFileDialog1"), file));
				Call(sim, "saveToolStripButton_Click");
				Assert.Contains("<LoopCount>4</LoopCount>", File.ReadAllText(file));

				// Clearing asks for confirmation; Yes empties the list and resets the loop points
				// to -1.
				app.Answer(App.Reply(DialogResult.Yes));
				Call(sim, "clearToolStripButton_Click");
				Assert.Empty(Rows(sim));
				Assert.Equal(-1, Loop(sim).Start);
				// The flag is reset by hand, so the true value checked after opening can only come
				// from the file.
				App.Get<CLogSim>(sim, "m_LogSim").fLoopCount = false;

				app.Answer(App.Pick(App.Get<OpenFileDialog>(sim, "openFileDialog1"), file));
				Call(sim, "openToolStripButton_Click");
				Assert.True(app.Answered);
				Assert.Equal("100,101,102,103,21", Ids(sim));
				Assert.Equal(5, Grid(sim).RowCount);
				Assert.Equal(new[] { 1, 3 }, new[] { Loop(sim).Start, Loop(sim).End });
				var logSim = App.Get<CLogSim>(sim, "m_LogSim");
				Assert.True(logSim.fLoopCount);
				Assert.Equal(4, logSim.LoopCount);
				Assert.Equal(4, App.Get<CLogSim.LOOP_COUNT>(sim, "m_SimLoopCount").LoopCount);
			}
		}

		[Fact]
		public void SampleLogsImportInTheThreeModes()
		{
			using (var app = Start())
			{
				FormSim sim = app.Sim;
				var open = App.Get<OpenFileDialog>(sim, "openFileDialog1");
				string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
				string asc = Path.Combine(data, "sample.asc");

				// the chosen frames of a text log
				app.Answer(App.Pick(open, SimDialogTests.TextLog(), 1),
					Import(dlg => SimDialogTests.Check(FrameDialogTests.Find<DataGridView>(dlg, "dataGridViewFrame"), "CAN1", "123", null)));
				// Although row 0 is selected, the imported rows follow the existing five, and the
				// current cell moves to the first of them.
				Select(sim, 0);
				Call(sim, "importToolStripButton_Click");
				Assert.True(app.Answered);
				// Ticking the single CAN1 123 row imports both frames with that channel and ID, in
				// log order.
				Assert.Equal("100,101,102,103,21,123,123", Ids(sim));
				Assert.Equal(new byte[] { 0x33, 0x44 }, Rows(sim)[6].Data.Take(2));
				Assert.Equal(new[] { 0, 200 }, Rows(sim).Skip(5).Select(r => (int)r.TxWait));	// ms from 0.1 s to 0.3 s
				Assert.Equal(5, Grid(sim).CurrentCell.RowIndex);

				// frames by ID with a chosen direction, the names resolved by a DBC
				app.Answer(App.Pick(open, asc, 3), App.Reply(DialogResult.Yes), App.Pick(open, Path.Combine(data, "sample.dbc")),
					Import(dlg =>
					{
						FrameDialogTests.Find<RadioButton>(dlg, "radioButtonId").Checked = true;
						SimDialogTests.Check(FrameDialogTests.Find<DataGridView>(dlg, "dataGridViewFrame"), "CAN1", "500", "Tx");
					}));
				// The answers are used in order: the ASC file, Yes to the question that leads to
				// picking the DBC file, the DBC file, then the import dialog.
				Call(sim, "importToolStripButton_Click");
				Assert.True(app.Answered);
				// Row 7 is the imported 500 frame, and its direction set to Tx is stored as Dir 1.
				Assert.Equal(0x500u, Rows(sim)[7].Id[0]);
				Assert.Equal(1, Rows(sim)[7].Dir);

				// frames matching a condition (its editor hosts WPF; the condition is set here)
				app.Answer(App.Pick(open, asc, 3), App.Reply(DialogResult.No),
					Import(dlg =>
					{
						FrameDialogTests.Find<RadioButton>(dlg, "radioButtonCond").Checked = true;
						// The condition editor is never opened; the third condition is enabled
						// directly in the dialog's array, filtering on direction 1.
						Cond cond = App.Get<Cond[]>(dlg, "m_Cond")[2];
						cond.fEnable = cond.fEnDir = true;
						cond.Dir = 1;
					}));
				Call(sim, "importToolStripButton_Click");
				Assert.True(app.Answered);
				// Only one frame matches the condition, 7E8, raising the count from 8 rows to 9.
				Assert.Equal("7E8", Ids(sim).Split(',').Last());
				Assert.Equal(9, Rows(sim).Count);
			}
		}

		[Fact]
		public void ExportedLogsReadBackThroughTheImport()
		{
			using (var app = Start())
			{
				FormSim sim = app.Sim;
				var save = App.Get<SaveFileDialog>(sim, "saveFileDialog1");
				var open = App.Get<OpenFileDialog>(sim, "openFileDialog1");
				string text = Path.Combine(app.Dir, "export.txt"), asc = Path.Combine(app.Dir, "export.asc");
				// The text export uses 1 and the ASC export uses 3, the same values the imports
				// use for these formats.
				app.Answer(App.Pick(save, text, 1));
				Call(sim, "exportToolStripButton_Click");
				app.Answer(App.Pick(save, asc, 3));
				Call(sim, "exportToolStripButton_Click");
				Assert.True(app.Answered);
				// LIN1 21 with data FF 01: the classic checksum is the inverted sum with carry
				Assert.Contains("\tClassic\tFE\tOK", File.ReadAllText(text));

				// Ticks every row of the import grid and returns how many there were, so the test
				// learns which frames the file offered.
				Func<DlgSimImport, int> all = dlg =>
				{
					var dgv = FrameDialogTests.Find<DataGridView>(dlg, "dataGridViewFrame");
					foreach (DataGridViewRow row in dgv.Rows)
					{
						row.Cells[0].Value = true;
					}
					return dgv.RowCount;
				};
				int found = 0;
				app.Answer(App.Pick(open, text, 1), Import(dlg => found = all(dlg)));
				// Row 4 is selected, yet the imported rows again follow the existing ones, as the
				// ID list below shows.
				Select(sim, 4);
				Call(sim, "importToolStripButton_Click");
				Assert.Equal(5, found);
				var rows = Rows(sim);
				Assert.Equal("100,101,102,103,21,100,101,102,103,21", Ids(sim));
				// Each re-imported row must match its source row's data, channel and direction.
				// Its wait comes from the logged time gaps, which are 10 ms because every source
				// row waits 10.
				for (int i = 0; i < 5; i++)
				{
					Assert.Equal(rows[i].Data.Take(rows[i].Dlc), rows[i + 5].Data.Take(rows[i + 5].Dlc));
					Assert.Equal(new[] { rows[i].Ch, rows[i].Dir }, new[] { rows[i + 5].Ch, rows[i + 5].Dir });
					Assert.Equal(i == 0 ? 0 : 10, (int)rows[i + 5].TxWait);		// the first has no gap before it
				}

				// No skips picking a DBC, so the import dialog follows the file choice directly.
				app.Answer(App.Pick(open, asc, 3), App.Reply(DialogResult.No), Import(dlg => found = all(dlg)));
				Call(sim, "importToolStripButton_Click");
				Assert.True(app.Answered);
				Assert.Equal(4, found);		// CAN rows only
				// The newly imported rows follow the ten already present.
				Assert.Equal("100,101,102,103", string.Join(",", Ids(sim).Split(',').Skip(10)));
			}
		}

		[Fact]
		public void RowsAreEnabledCutCopiedPastedInsertedMovedDeletedAndCleared()
		{
			// Starts with a loop from row 1 to row 3.
			using (var app = Start(1, 3))
			{
				FormSim sim = app.Sim;
				// Clicking the enable mark on row 4 turns that row's fEnData off.
				ClickCell(sim, ENABLE, 4);
				Assert.False(Rows(sim)[4].fEnData);
				Select(sim, 0);
				Call(sim, "copyToolStripSplitButton_Click");
				Select(sim, 2);
				// Inserting the copy before row 2 pushes the loop end from 3 to 4, while the start
				// at 1 stays.
				Call(sim, "insertCopiedToolStripButton_Click");
				Assert.Equal("100,101,100,102,103,21", Ids(sim));
				Assert.Equal(new[] { 1, 4 }, new[] { Loop(sim).Start, Loop(sim).End });
				Select(sim, 5);
				// Pasting over the selected row 5 replaces the LIN row with the copied 100 frame.
				Call(sim, "pasteToolStripSplitButton_Click");
				Assert.Equal("100,101,100,102,103,100", Ids(sim));

				// rows apart: each point moves for the rows removed before it
				Select(sim, 0, 2);
				Call(sim, "deleteDataToolStripButton_Click");
				Assert.Equal("101,102,103,100", Ids(sim));
				// Start 1 has one removed row before it and becomes 0; end 4 has two and becomes
				// 2.
				Assert.Equal(new[] { 0, 2 }, new[] { Loop(sim).Start, Loop(sim).End });
				Select(sim, 2);
				// Moving row 2 up swaps it with row 1, taking the end point from 2 to 1; moving it
				// down brings the point back to 2.
				Call(sim, "upToolStripButton_Click");
				Assert.Equal("101,103,102,100", Ids(sim));
				Assert.Equal(1, Loop(sim).End);		// the end point moves with its row
				Call(sim, "downToolStripButton_Click");
				Assert.Equal("101,102,103,100", Ids(sim));
				Assert.Equal(2, Loop(sim).End);
				Select(sim, 2);
				// Cutting the row that holds the end point resets the end to -1.
				Call(sim, "cutToolStripButton_Click");
				Assert.Equal("101,102,100", Ids(sim));
				Assert.Equal(-1, Loop(sim).End);

				// a frame copied in the frame view
				var frame = app.Frame;
				// The frame view's first send row is given ID 7DF and copied there, and the
				// simulator's insert then places it as a transmit row.
				var send = App.Get<CFrameData.SEND_FRAME[]>(frame, "m_SendFrame")[0];
				send.fData = true;
				send.Frame.Id[0] = 0x7DF;
				var sendGrid = App.Get<DataGridView>(frame, "dataGridViewSend");
				sendGrid.ClearSelection();
				sendGrid.Rows[0].Selected = true;
				App.Call(frame, "sendCopyToolStripButton_Click");
				Select(sim, 0);
				Call(sim, "insertCopiedToolStripButton_Click");
				Assert.Equal("7DF,101,102,100", Ids(sim));
				Assert.Equal(1, Rows(sim)[0].Dir);

				// the device plays the list as it is now
				Call(sim, "loopDeleteToolStripButton_Click");
				// With the loop removed, each of the four rows is sent once in list order; only
				// the first eight characters, the channel and ID, are compared.
				Assert.Equal(new[] { "CAN1 7DF", "CAN1 101", "CAN2 102", "CAN1 100" },
					FrameViewTests.Sent(() => Call(sim, "startToolStripButton_Click"), 400).Select(s => s.Substring(0, 8)));

				app.Answer(App.Reply(DialogResult.Yes));
				Call(sim, "clearToolStripButton_Click");
				Assert.Empty(Rows(sim));
				Assert.Equal(0, Grid(sim).RowCount);
			}
		}

		[Fact]
		public void RunStopsAtABreakpointStepsOneRowContinuesAndEnds()
		{
			using (var app = Start())
			{
				FormSim sim = app.Sim;
				// A breakpoint on row 2 lets rows 0 and 1 go out and halts before row 2 while the
				// simulation still counts as running.
				ClickCell(sim, BREAK, 2);
				Assert.True(Rows(sim)[2].fBreak);
				Assert.Equal(new[] { "CAN1 100 00", "CAN1 101 01" }, FrameViewTests.Sent(() => Call(sim, "startToolStripButton_Click"), 400));
				Assert.True(CCmnDef.SimRunning);
				Assert.EndsWith(CMultiLang.GetCultureString("TITLE_FORM_BREAK"), sim.Text);
				Assert.Equal(2, App.Get<int>(sim, "m_YellowIndex"));		// the row shown paused

				// A step sends only the paused row and moves the paused mark to the next row.
				Assert.Equal(new[] { "CAN2 102 02" }, FrameViewTests.Sent(() => Call(sim, "stepToolStripButton_Click"), 300));
				Assert.Equal(3, App.Get<int>(sim, "m_YellowIndex"));

				Assert.Equal(new[] { "CAN1 103 03", "LIN1 21 FF 01" }, FrameViewTests.Sent(() => Call(sim, "continueToolStripButton_Click"), 500));
				Assert.False(CCmnDef.SimRunning);		// the end of the list stopped it
				Assert.True(App.Get<ToolStripButton>(sim, "startToolStripButton").Visible);

				// Current starts from the selected row 3 and plays to the end of the list.
				Select(sim, 3);
				Assert.Equal(new[] { "CAN1 103 03", "LIN1 21 FF 01" }, FrameViewTests.Sent(() => Call(sim, "currentToolStripButton_Click"), 400));
			}
		}

		[Fact]
		public void LoopPlaysItsRowsCountTimesOrUntilStop()
		{
			using (var app = Start(1, 2))
			{
				FormSim sim = app.Sim;
				DlgLoopCount dlg = null;
				// A count of 2 on the loop from row 1 to row 2 gives 100, then 101 and 102 twice,
				// then 103 and 21.
				Loops(sim, d =>
				{
					dlg = d;
					FrameDialogTests.Find<CheckBox>(dlg, "checkBoxCount").Checked = true;
					FrameDialogTests.Find<NumericUpDown>(dlg, "numericCount").Value = 2;
					FrameDialogTests.Find<Button>(dlg, "buttonOk").PerformClick();
				});
				string[] sent = FrameViewTests.Sent(() => Call(sim, "startToolStripButton_Click"), 600);
				Assert.Equal("100,101,102,101,102,103,21", string.Join(",", sent.Select(s => s.Split(' ')[1])));
				Assert.False(CCmnDef.SimRunning);
				// The dialog stays open after OK, so the same instance is changed again below
				// while the view runs.
				Assert.False(dlg.IsDisposed);

				// no count: the loop runs until stopped, its counter in the dialog
				FrameDialogTests.Find<CheckBox>(dlg, "checkBoxCount").Checked = false;
				FrameDialogTests.Find<Button>(dlg, "buttonOk").PerformClick();
				sent = FrameViewTests.Sent(() => Call(sim, "startToolStripButton_Click"), 500);
				Assert.True(CCmnDef.SimRunning);
				// The range only requires that the loop repeated several times in the wait, not an
				// exact count.
				Assert.InRange(sent.Count(s => s.Contains(" 101 ")), 4, 30);
				Assert.NotEqual("0", FrameDialogTests.Find<Label>(dlg, "labelStatus").Text);
				Assert.False(FrameDialogTests.Find<Button>(dlg, "buttonOk").Enabled);
				Call(sim, "stopToolStripButton_Click");
				Assert.False(CCmnDef.SimRunning);
				Assert.True(FrameDialogTests.Find<Button>(dlg, "buttonOk").Enabled);
				// After the stop and a short pause, nothing more reaches the bus.
				App.Pump(150);
				Assert.Empty(FrameViewTests.Sent(() => { }, 150));
			}
		}
	}
}
