/*
 * Drives the import and loop-count dialogs on their own, without the view that normally opens
 * them, and checks both their controls and the objects passed to their constructors. TextLog
 * writes a small tab-separated log to a temporary file. The import tests read that file or the
 * bundled sample files, tick rows through Check and confirm with OK, then read back the mode and
 * selection left in the CLogSim. The loop-count test sets values through the controls, then sends
 * window messages to the open dialog to check its counter label and which controls it enables.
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
	/// The simulator view's dialogs that do not host WPF, opened as FormSim opens them.
	/// </summary>
	public class SimDialogTests
	{
		/// <summary>
		/// Delegates to FrameDialogTests so both test classes look up controls by name in the same
		/// way.
		/// </summary>
		static T Find<T>(Control parent, string name) where T : Control
		{
			return FrameDialogTests.Find<T>(parent, name);
		}

		internal static string TextLog()
		{
			// Each call writes a new temporary file, and nothing here deletes it.
			string file = Path.GetTempFileName();
			// Between the start and stop markers are four frames: CAN1 123 twice with different
			// data, CAN2 123 as Rx and LIN1 21 once. Grouped by channel, ID and direction, they
			// give the three grid rows the first test expects.
			File.WriteAllLines(file, new[]
			{
				"      0.0000\t      0.0000\t[Start]",
				"      0.1000\t      0.1000\tCAN1\tTx\tData\t123\t2\t11\t22\t",
				"      0.1500\t      0.0500\tCAN2\tRx\tData\t123\t2\t11\t22\t",
				"      0.2000\t      0.0500\tLIN1\tTx\tHdr+Rsp\t21\t1\t55\tEnhanced\t8A\tOK",
				"      0.3000\t      0.1000\tCAN1\tTx\tData\t123\t2\t33\t44\t",
				"      0.3000\t      0.0000\t[Stop]",
			});
			return file;
		}

		/// <summary>
		/// Ticks the first row whose channel (column 1) and ID (column 2) match, and writes the
		/// direction into column 3 if one is given; a missing row throws, which fails the test.
		/// </summary>
		internal static void Check(DataGridView dgv, string ch, string id, string dir)
		{
			foreach (DataGridViewRow row in dgv.Rows)
			{
				if ((string)row.Cells[1].Value == ch && (string)row.Cells[2].Value == id)
				{
					if (dir != null)
					{
						row.Cells[3].Value = dir;
					}
					row.Cells[0].Value = true;
					return;
				}
			}
			throw new Exception("no row " + ch + " " + id);
		}

		[Fact]
		public void ImportOfATextLogFillsTheChosenFramesAndIds()
		{
			var logSim = new CLogSim();
			var logs = new List<CCmnDef.LOG>();
			using (var dlg = new DlgSimImport(logSim, logs, TextLog(), (int)CCmnDef.FILE_TYPE.TEXT))
			{
				// The constructor parses the file at once; the two marker lines do not become
				// entries, so four remain.
				Assert.Equal(4, logs.Count);
				Assert.Equal("LIN1", logs[2].Ch);
				Assert.Equal("OK", logs[2].LinStatus);
				dlg.Show();
				var dgv = Find<DataGridView>(dlg, "dataGridViewFrame");
				Assert.Equal(3, dgv.RowCount);		// CAN1 123 Tx, CAN2 123 Rx, LIN1 21 Tx
				Check(dgv, "CAN2", "123", null);
				Find<Button>(dlg, "buttonOk").PerformClick();
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
			}
			// Mode 0 is what the dialog stores when no radio button is changed; only the ticked
			// CAN2 row, with its logged direction, is kept.
			Assert.Equal(0, logSim.import.Mode);
			Assert.Equal(new[] { "CAN2 123 Rx" }, logSim.import.dataList.Select(d => d.Ch + " " + d.Id + " " + d.Dir).ToArray());

			// The same CLogSim is reused, so the second import's selection replaces the first one.
			logs.Clear();
			using (var dlg = new DlgSimImport(logSim, logs, TextLog(), (int)CCmnDef.FILE_TYPE.TEXT))
			{
				dlg.Show();
				Find<RadioButton>(dlg, "radioButtonId").Checked = true;
				var dgv = Find<DataGridView>(dlg, "dataGridViewFrame");
				Assert.Equal(3, dgv.RowCount);		// CAN1 123, CAN2 123, LIN1 21
				// In ID mode the direction cell is written, so the CAN1 row logged as Tx is stored
				// as Rx.
				Check(dgv, "CAN1", "123", "Rx");
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			Assert.Equal(1, logSim.import.Mode);
			Assert.Equal(new[] { "CAN1 123 Rx" }, logSim.import.dataList.Select(d => d.Ch + " " + d.Id + " " + d.Dir).ToArray());
		}

		[Fact]
		public void ImportOfAnAscLogKeepsTheConditions()
		{
			// The message list is held statically, so it is cleared and reloaded from the DBC
			// before the ASC file is parsed.
			LogConvert.Clear();
			using (var db = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.dbc")))
			{
				LogConvert.readMsgList(db);
			}
			var logSim = new CLogSim();
			var logs = new List<CCmnDef.LOG>();
			string asc = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.asc");
			using (var dlg = new DlgSimImport(logSim, logs, asc, (int)CCmnDef.FILE_TYPE.ASC))
			{
				Assert.Equal(new[] { "7DF", "7E8", "18DAF110", "123", "500" }, logs.Select(l => l.Id).ToArray());
				dlg.Show();
				Find<RadioButton>(dlg, "radioButtonCond").Checked = true;
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			Assert.Equal(2, logSim.import.Mode);
			Assert.Equal(4, logSim.import.cond.Length);
			// Enabling the second stored condition and opening a new dialog on the same CLogSim
			// checks that the dialog restores condition mode and lists that entry as enabled.
			logSim.import.cond[1].fEnable = true;

			using (var dlg = new DlgSimImport(logSim, new List<CCmnDef.LOG>(), asc, (int)CCmnDef.FILE_TYPE.ASC))
			{
				dlg.Show();
				Assert.True(Find<RadioButton>(dlg, "radioButtonCond").Checked);
				Assert.Equal("2: Enabled", Find<ListBox>(dlg, "listBoxCond").Items[1]);
			}
		}

		[Fact]
		public void LoopCountGoesToBothObjectsAndShowsTheCounter()
		{
			// The dialog first shows the CLogSim's count of 3; the separate LOOP_COUNT starts with
			// default values and only receives values on OK.
			var logSim = new CLogSim { LoopCount = 3 };
			var loopCount = new CLogSim.LOOP_COUNT();
			using (var dlg = new DlgLoopCount(logSim, loopCount))
			{
				dlg.Show();
				Assert.Equal(3, Find<NumericUpDown>(dlg, "numericCount").Value);
				Find<CheckBox>(dlg, "checkBoxCount").Checked = true;
				Find<NumericUpDown>(dlg, "numericCount").Value = 5;
				Find<Button>(dlg, "buttonOk").PerformClick();
				Assert.True(logSim.fLoopCount && loopCount.fLoopCount);
				Assert.Equal(5, logSim.LoopCount);
				Assert.Equal(5, loopCount.LoopCount);

				// Messages go straight to the dialog's window handle, so its handlers run without
				// a simulation; the label shows the CLogSim's LoopStatus.
				logSim.LoopStatus = 7;
				CCmnDef.SendMsg(dlg.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_STATUS_VIEW);
				Assert.Equal("7", Find<Label>(dlg, "labelStatus").Text);
				// Start disables OK and stop re-enables the count field, as a running and then
				// stopped simulation would.
				CCmnDef.SendMsg(dlg.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_SIM_START);
				Assert.False(Find<Button>(dlg, "buttonOk").Enabled);
				CCmnDef.SendMsg(dlg.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_STOP);
				Assert.True(Find<NumericUpDown>(dlg, "numericCount").Enabled);
			}
		}
	}
}
