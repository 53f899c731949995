/*
 * Opens DlgLogSettings on a CLogSettings seeded with two alarms and one graph entry, edits it
 * through its controls, its grid mouse-up handler and its context-menu items, and checks that
 * Cancel leaves the settings alone while OK writes the edits back and marks the project Updated.
 * Field is also used by the main-window dialog tests to read designer fields.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// DlgLogSettings as the monitor opens it, with a CLogSettings and a CUsbCtrl.
	/// </summary>
	public class MonDialogTests
	{
		static T Find<T>(Control parent, string name) where T : Control
		{
			return FrameDialogTests.Find<T>(parent, name);
		}

		/* デザイナのフィールド(メニュー項目など) */
		internal static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		/* ユーザーのクリックと同じハンドラ */
		internal static void Click(object form, string handler, DataGridView dgv, int col, int row)
		{
			// The arguments carry the cell's column and row and a single left click at (4, 4); the
			// grid is passed as sender, as on a real mouse-up.
			var args = new DataGridViewCellMouseEventArgs(col, row, 4, 4, new MouseEventArgs(MouseButtons.Left, 1, 4, 4, 0));
			form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { dgv, args });
		}

		/// <summary>
		/// The old selection is cleared so menu items that act on the selection see only this row,
		/// and the current cell is moved onto it as a click would.
		/// </summary>
		static void Select(DataGridView dgv, int row)
		{
			dgv.ClearSelection();
			dgv.CurrentCell = dgv[1, row];
			dgv.Rows[row].Selected = true;
		}

		/// <summary>
		/// Alarm 1 checks channel 1, ID 0x7DF, DLC 8 and data byte 7 (0x77); alarm 2 checks only
		/// DLC 2 and data byte 1 (0x22), so swapping them must blank the bytes alarm 1 showed.
		/// </summary>
		static CLogSettings Settings()
		{
			var settings = new CLogSettings();
			var alarm = settings.Alarm.Setting[0];
			alarm.fData = alarm.fEnable = alarm.fEnCh = alarm.fEnId = alarm.fEnData = alarm.fEnDlc = true;
			alarm.Ch = 1;
			alarm.Id[0] = 0x7DF;
			alarm.Dlc = 8;
			alarm.Data[7] = 0x77;
			alarm = settings.Alarm.Setting[1];
			alarm.fData = alarm.fEnable = alarm.fEnData = alarm.fEnDlc = true;
			alarm.Dlc = 2;
			alarm.Data[1] = 0x22;
			settings.Graph.Setting[0].fData = settings.Graph.Setting[0].fEnable = true;
			return settings;
		}

		[Fact]
		public void LogSettingsAreWrittenOnOkOnly()
		{
			var settings = Settings();
			var usb = new CUsbCtrl();
			using (var dlg = new DlgLogSettings(settings, usb, 0))
			{
				dlg.Show();
				var preview = Find<DataGridView>(dlg, "dataGridViewImage");
				Assert.Equal("1.2340", preview[(int)CCmnDef.ColLog.Time, 1].Value);
				Assert.Equal("11.1110", preview[(int)CCmnDef.ColLog.Interval, 2].Value);

				Find<CheckBox>(dlg, "checkBoxId").Checked = true;
				Find<NumericUpDown>(dlg, "numericUpDownLine").Value = 5;
				Find<ComboBox>(dlg, "comboBoxLogOutputType").SelectedIndex = 2;
				var alarms = Find<DataGridView>(dlg, "dataGridViewAlarm");
				Click(dlg, "dataGridView_CellMouseUp", alarms, 0, 0);	// alarm 1 off
				Click(dlg, "dataGridView_CellMouseUp", alarms, 0, 5);	// empty row: nothing
				Assert.Equal(false, alarms[0, 0].Value);
				Find<Button>(dlg, "buttonCancel").PerformClick();
			}
			Assert.False(settings.Log.fFixed);
			Assert.True(settings.Alarm.Setting[0].fEnable);

			using (var dlg = new DlgLogSettings(settings, usb, 0))
			{
				dlg.Show();
				Find<CheckBox>(dlg, "checkBoxId").Checked = true;
				Find<CheckBox>(dlg, "checkBoxDt").Checked = true;
				Find<NumericUpDown>(dlg, "numericUpDownLine").Value = 5;
				Find<ComboBox>(dlg, "comboBoxLogOutputType").SelectedIndex = 2;
				// A click in column 0 of the first alarm row and the first graph row clears their
				// fEnable, as the asserts after OK show.
				Click(dlg, "dataGridView_CellMouseUp", Find<DataGridView>(dlg, "dataGridViewAlarm"), 0, 0);
				Click(dlg, "dataGridView_CellMouseUp", Find<DataGridView>(dlg, "dataGridViewGraph"), 0, 0);
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			Assert.True(settings.Log.fFixed && settings.Log.fDt);
			// The line count of 5 set in the dialog comes back as MaxLines 50000.
			Assert.Equal(50000, settings.Log.MaxLines);
			Assert.Equal(2, settings.Log.fileType);
			Assert.False(settings.Alarm.Setting[0].fEnable);
			Assert.False(settings.Graph.Setting[0].fEnable);
			Assert.Equal(CCmnDef.Status.Updated, CCmnDef.PROJFS);
		}

		[Fact]
		public void AlarmRowsAreCopiedPastedMovedAndDeleted()
		{
			var settings = Settings();
			using (var dlg = new DlgLogSettings(settings, new CUsbCtrl(), 2))
			{
				dlg.Show();
				var dgv = Find<DataGridView>(dlg, "dataGridViewAlarm");
				// Data byte columns end three before the last column, so d7 is byte 7's column and
				// d7 - 6 is byte 1's.
				int d7 = dgv.ColumnCount - 3;
				Assert.Equal("77", dgv[d7, 0].Value);

				Select(dgv, 0);
				Field<ToolStripMenuItem>(dlg, "alarmDataCopyToolStripMenuItem").PerformClick();
				Select(dgv, 4);
				Field<ToolStripMenuItem>(dlg, "alarmDataPasteToolStripMenuItem").PerformClick();
				// The pasted copy of alarm 1 keeps channel 1, which the grid shows as "CAN2".
				Assert.Equal("CAN2", dgv[1, 4].Value);

				Select(dgv, 1);		// the short alarm moves up over the long one
				Field<ToolStripMenuItem>(dlg, "alarmUpToolStripMenuItem").PerformClick();
				Assert.Equal("22", dgv[d7 - 6, 0].Value);
				Assert.Equal("", dgv[d7, 0].Value);		// no byte of the long alarm left
				// Moving the row back down restores the order, which the Id[0] of 0x7DF read after
				// OK confirms.
				Field<ToolStripMenuItem>(dlg, "alarmDownToolStripMenuItem").PerformClick();
				Assert.Equal("77", dgv[d7, 0].Value);

				Select(dgv, 4);
				Field<ToolStripMenuItem>(dlg, "alarmDeleteToolStripMenuItem").PerformClick();
				Assert.Equal("", dgv[1, 4].Value);
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			Assert.Equal(0x7DFu, settings.Alarm.Setting[0].Id[0]);
			Assert.Equal(2, settings.Alarm.Setting[1].Dlc);
			// Row 5 was pasted and then deleted, so it is written back with no data.
			Assert.False(settings.Alarm.Setting[4].fData);
		}
	}
}
