/*
 * Runs the program as a whole through App, which holds FormMain and its docked views, answers the
 * modal dialogs the program opens with queued callbacks, and reaches private handlers and fields
 * by name. Each test drives menu and toolbar handlers as a user would, then checks project and INI
 * files on disk, the window title, the docking of the views, the status bar and static state in
 * CCmnDef and FormMain.m_UsbCtrl. Replies are queued with app.Answer before the call that raises
 * the dialogs, in the order the program is expected to open them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ViCSiM;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The program as a whole: FormMain with its views, the device stand-in beside it.
	/// </summary>
	public class ProgramTests
	{
		[Fact]
		public void FirstStartWritesTheDefaultsAndOpensTheChosenMode()
		{
			// App is built with mode 0, so no mode is chosen yet and the queued answer to
			// DlgSelect decides it; the INI and both default projects must then have been written.
			foreach (var mode in new[] { CCmnDef.Mode.Monitor, CCmnDef.Mode.Simulation })
			{
				// no mode chosen yet: the program asks
				var answer = App.Dialog<DlgSelect>(dlg =>
				{
					FrameDialogTests.Find<RadioButton>(dlg, mode == CCmnDef.Mode.Monitor ? "radioButtonMon" : "radioButtonSim").Checked = true;
					FrameDialogTests.Find<Button>(dlg, "buttonOk").PerformClick();
				});
				using (var app = new App(0, null, answer))
				{
					Assert.True(File.Exists(Path.Combine(app.Dir, "VicsimiiProject.ini")));
					Assert.True(File.Exists(Path.Combine(app.Dir, "default.spj2")));
					Assert.True(File.Exists(Path.Combine(app.Dir, "default.mpj2")));
					Assert.Equal((byte)mode, CCmnDef.SelectMode);
					Assert.Contains(mode == CCmnDef.Mode.Monitor ? "[Monitor mode]" : "[Simulator mode]", app.Main.Text);
					// The monitor view is the document in monitor mode and is docked left in
					// simulation mode, where the simulator and frame views are shown as well.
					Assert.Equal(mode == CCmnDef.Mode.Monitor ? DockState.Document : DockState.DockLeft, app.Mon.DockState);
					Assert.Equal(mode == CCmnDef.Mode.Simulation, app.Sim != null && app.Sim.Visible);
					Assert.Equal(mode == CCmnDef.Mode.Simulation, app.Frame != null && app.Frame.Visible);
					Assert.True(FormMain.m_UsbCtrl.fIsCom);
				}
			}
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return FrameDialogTests.Find<T>(parent, name);
		}

		/* デバイス設定画面でCAN1のボーレートを選ぶ */
		static Func<Form, bool> CanBaud(int index)
		{
			// Validation runs the Validating handlers as a focus change would before OK is
			// pressed, so the project changes as after a user's edit.
			return App.Dialog<DlgDeviceSettings>(dlg =>
			{
				Find<ComboBox>(dlg, "comboBoxBrCan1").SelectedIndex = index;
				dlg.ValidateChildren();
				Find<Button>(dlg, "buttonOk").PerformClick();
			});
		}

		static CDeviceSetting Device(App app)
		{
			return App.Get<CDeviceSetting>(app.Main, "m_DeviceSetting");
		}

		[Fact]
		public void ProjectIsSavedChangedReopenedAndAnOldOneConverted()
		{
			using (var app = new App((byte)CCmnDef.Mode.Simulation))
			{
				string file = Path.Combine(app.Dir, "mine.spj2");
				// The save dialog is answered with mine.spj2; the file is written and the title
				// names it.
				app.Answer(App.Pick(App.Get<SaveFileDialog>(app.Main, "saveFileDialog1"), file));
				app.Call("saveToolStripButton_Click");
				Assert.True(File.Exists(file));
				Assert.Contains("mine.spj2", app.Main.Text);

				// A baud change marks the project Updated; overwriting returns PROJFS to Normal
				// and writes index 3.
				app.Answer(CanBaud(3));
				app.Call("deviceSettingToolStripMenuItem_Click");
				Assert.Equal(CCmnDef.Status.Updated, CCmnDef.PROJFS);
				app.Call("oversaveToolStripMenuItem_Click");
				Assert.Equal(CCmnDef.Status.Normal, CCmnDef.PROJFS);
				string saved = File.ReadAllText(file);
				Assert.Contains("<baudrate>3</baudrate>", saved);

				// changed again, not saved, and the saved one opened
				app.Answer(CanBaud(8), App.Reply(DialogResult.No), App.Pick(App.Get<OpenFileDialog>(app.Main, "openFileDialog1"), file));
				app.Call("deviceSettingToolStripMenuItem_Click");
				// The No reply to the save question drops index 8: opening the file brings back 3,
				// and the file on disk still holds 3.
				app.Call("openToolStripButton_Click");
				Assert.True(app.Answered);
				Assert.Equal(3, Device(app).CanSetting[0].baudrate);
				Assert.Contains("<baudrate>3</baudrate>", File.ReadAllText(file));

				// a project of the old format (old baud rate table) is converted into a new file
				string old = Path.Combine(app.Dir, "old.spj");
				File.WriteAllText(old, saved.Replace("<EnvVer>2.00</EnvVer>", "<EnvVer>1.00</EnvVer>").Replace("<baudrate>3</baudrate>", "<baudrate>13</baudrate>"));
				// Yes accepts the conversion: old.spj2 is written with EnvVer 2.00 and index 5,
				// old.spj keeps EnvVer 1.00, and the title names the new file.
				app.Answer(App.Pick(App.Get<OpenFileDialog>(app.Main, "openFileDialog1"), old), App.Reply(DialogResult.Yes));
				app.Call("openToolStripButton_Click");
				Assert.True(app.Answered);
				Assert.Equal(5, Device(app).CanSetting[0].baudrate);	// old 13 is 125kbps
				Assert.Contains("<EnvVer>2.00</EnvVer>", File.ReadAllText(old + "2"));
				Assert.Contains("<baudrate>5</baudrate>", File.ReadAllText(old + "2"));
				Assert.Contains("<EnvVer>1.00</EnvVer>", File.ReadAllText(old));
				Assert.Contains("old.spj2", app.Main.Text);
			}
		}

		[Fact]
		public void ModeSwitchSavesTheChangedProjectAndRebuildsTheViews()
		{
			using (var app = new App((byte)CCmnDef.Mode.Simulation))
			{
				FormSim sim = app.Sim;
				// Index 2 changes the simulator project, and the Yes reply to the question raised
				// by the switch writes it to default.spj2.
				app.Answer(CanBaud(2));
				app.Call("deviceSettingToolStripMenuItem_Click");
				app.Answer(App.Reply(DialogResult.Yes));
				// The menu item passed as sender selects the mode to switch to.
				App.Call(app.Main, "modeToolStripMenuItem_Click", App.Get<ToolStripMenuItem>(app.Main, "monitorToolStripMenuItem"));
				App.Pump(50);
				Assert.True(app.Answered);
				Assert.Contains("<baudrate>2</baudrate>", File.ReadAllText(Path.Combine(app.Dir, "default.spj2")));
				Assert.Equal((byte)CCmnDef.Mode.Monitor, CCmnDef.SelectMode);
				Assert.Contains("[Monitor mode]", app.Main.Text);
				// The old simulator view is disposed and the monitor view becomes the document, so
				// the views are rebuilt rather than merely hidden.
				Assert.True(sim.IsDisposed);
				Assert.Equal(DockState.Document, app.Mon.DockState);
				Assert.Equal(1, FormMain.m_UsbCtrl.Mode);
				Assert.Equal(7, Device(app).CanSetting[0].baudrate);	// the monitor's project

				App.Call(app.Main, "modeToolStripMenuItem_Click", App.Get<ToolStripMenuItem>(app.Main, "simulationToolStripMenuItem"));
				App.Pump(50);
				Assert.Equal((byte)CCmnDef.Mode.Simulation, CCmnDef.SelectMode);
				Assert.True(app.Sim.Visible && app.Frame.Visible);
				Assert.Equal(2, Device(app).CanSetting[0].baudrate);
			}
		}

		[Fact]
		public void ViewsAreHiddenAndShownFromTheViewMenu()
		{
			using (var app = new App((byte)CCmnDef.Mode.Simulation))
			{
				foreach (var view in new[] { "viewSimulationToolStripMenuItem", "viewFrameToolStripMenuItem", "viewMonToolStripMenuItem" })
				{
					var item = App.Get<ToolStripMenuItem>(app.Main, view);
					// The view is read again on each use: hiding may dispose it, and showing it
					// afterwards must then yield a new instance, so a captured reference could be
					// stale.
					Func<DockContent> content = () => view.Contains("Sim") ? app.Sim : view.Contains("Frame") ? (DockContent)app.Frame : app.Mon;
					Assert.True(item.Checked);
					app.Call(view + "_Click");
					Assert.False(item.Checked);
					Assert.True(content().IsHidden || content().IsDisposed);
					app.Call(view + "_Click");
					Assert.True(item.Checked);
					Assert.False(content().IsHidden);
					Assert.True(content().Visible);
				}
			}
		}

		[Fact]
		public void DeviceSettingsReachTheDevice()
		{
			using (var app = new App((byte)CCmnDef.Mode.Simulation))
			{
				var status = App.Get<ToolStripStatusLabel>(app.Main, "toolStripStatusLabel3");
				Assert.StartsWith("CAN1:500kbps / CAN2:500kbps | LIN1:", status.Text);
				// Index 9 shows as 1Mbps for CAN1 while CAN2 keeps 500kbps, and the connection
				// status stays online.
				app.Answer(CanBaud(9));
				app.Call("deviceSettingToolStripMenuItem_Click");
				Assert.StartsWith("CAN1:1Mbps / CAN2:500kbps | LIN1:", status.Text);
				Assert.Equal(CMultiLang.GetCultureString("STATUS_ONLINE"), App.Get<ToolStripStatusLabel>(app.Main, "toolStripStatusLabel2").Text);
			}
		}

		[Fact]
		public void StartAllAndStopAllReachTheMonitorTheSimulatorAndTheFrameView()
		{
			var project = new CEnvSettings(CCmnDef.Mode.Simulation);
			// The single simulator row is Dir 1 on Ch 0 (CAN1) with ID 0x100 and data 0x11; the
			// response frame on Ch 1 (CAN2) answers that frame with ID 0x200 and data 0x22. The
			// expected log traces it: CAN1 Tx 100, CAN2 Rx 100, CAN2 Tx 200, CAN1 Rx 200.
			var row = new CLogSim.SIM_DATA { Dir = 1, Ch = 0, Dlc = 1, TxWait = 20 };
			row.Id[0] = 0x100;
			row.Data[0] = 0x11;
			project.SimData.Add(row);
			// a response to the simulator's frame as CAN2 receives it
			var res = project.FrameData.ResFrame[0];
			res.fData = res.fEnRes = true;
			res.RxFrame.Ch = res.TxFrame.Ch = 1;
			res.RxFrame.Id[0] = 0x100;
			res.RxFrame.Dlc = 1;
			res.RxFrame.Data[0] = 0x11;
			res.TxFrame.Dir = 1;
			res.TxFrame.Id[0] = 0x200;
			res.TxFrame.Dlc = 1;
			res.TxFrame.Data[0] = 0x22;
			// A CAN1 baud index of 5 lets the first assertion show that this project's device
			// settings were loaded.
			project.DeviceSetting.CanSetting[0].baudrate = 5;
			DeviceTests.Open();
			// the INI names the project outside the settings folder by its full path
			using (var app = new App((byte)CCmnDef.Mode.Simulation, App.NewConfig(project, Path.Combine(Path.GetTempPath(), "vicsimrun" + Guid.NewGuid().ToString("N") + ".spj2"))))
			{
				// the test runner's arguments are no project file: the INI's project and its
				// device settings stay
				Assert.Equal(5, Device(app).CanSetting[0].baudrate);
				app.Call("startToolStripButton_Click");
				Assert.True(CCmnDef.LogRunning && CCmnDef.ResRunning);
				Assert.False(App.Get<ToolStripButton>(app.Main, "startToolStripButton").Enabled);
				Assert.Equal(CMultiLang.GetCultureString("STATUS_RUNNING"), App.Get<ToolStripStatusLabel>(app.Main, "toolStripStatusLabel2").Text);
				App.Pump(400);
				Assert.False(CCmnDef.SimRunning);	// its one row played

				app.Call("stopToolStripButton_Click");
				Assert.False(CCmnDef.LogRunning || CCmnDef.ResRunning || CCmnDef.SimRunning);
				Assert.True(App.Get<ToolStripButton>(app.Main, "startToolStripButton").Enabled);
				Assert.Equal(CMultiLang.GetCultureString("STATUS_ONLINE"), App.Get<ToolStripStatusLabel>(app.Main, "toolStripStatusLabel2").Text);
				// Each entry is joined as channel, direction, ID and data bytes and then trimmed,
				// so the start and stop markers with empty fields compare as bare "[Start]" and
				// "[Stop]".
				var lines = CCmnDef.LogList.Select(l => l.Ch + " " + l.Dir + " " + l.Id + " " + string.Join(" ", l.Data)).Select(l => l.Trim()).ToArray();
				Assert.Equal(new[] { "[Start]", "CAN1 Tx 100 11", "CAN2 Rx 100 11", "CAN2 Tx 200 22", "CAN1 Rx 200 22", "[Stop]" }, lines);
			}
		}

		[Fact]
		public void MonitorLogsBusTrafficWithAlarmColoursAndSavesALogThatReadsBack()
		{
			string dir = Path.Combine(Path.GetTempPath(), "vicsimlog" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			var project = new CEnvSettings(CCmnDef.Mode.Monitor);
			CLogSettings log = project.LogSettings;
			log.Log.fOutput = true;
			log.Log.filePath = dir;
			log.Log.fileType = (int)CCmnDef.LOG_FILE_TYPE.Csv;
			log.Alarm.fEn = true;
			// Alarm 2 matches only by channel and ID: Ch 1 (CAN2) and extended ID 0x18DAF110 in
			// Id[1], so of the three bus lines only the second takes its label and colours.
			var alarm = log.Alarm.Setting[1];
			alarm.fData = alarm.fEnable = alarm.fEnCh = alarm.fEnId = true;
			alarm.Ch = 1;
			alarm.fExId = true;
			alarm.Id[1] = 0x18DAF110;
			alarm.Label = "ECU answer";
			alarm.ForeColorRgb = CCmnDef.ConvetColorToRgb(Color.Yellow);
			alarm.BackColorRgb = CCmnDef.ConvetColorToRgb(Color.Navy);
			string bus = Path.Combine(dir, "bus.txt");
			File.WriteAllText(bus, "10 CAN1 7DF d 2 02 01\n20 CAN2 18DAF110x d 3 AA BB CC\n30 LIN1 21 d 1 55 !5\n");
			Environment.SetEnvironmentVariable("VICSIM_BUS_FILE", bus);
			DeviceTests.Open();
			using (var app = new App((byte)CCmnDef.Mode.Monitor, App.NewConfig(project, Path.Combine(dir, "log.mpj2"))))
			{
				FormMon mon = app.Mon;
				App.Get<ToolStripButton>(mon, "startToolStripButton").PerformClick();
				Assert.True(CCmnDef.LogRunning);
				App.Pump(500);
				App.Get<ToolStripButton>(mon, "stopToolStripButton").PerformClick();
				Assert.False(CCmnDef.LogRunning);

				var dgv = App.Get<DataGridView>(mon, "dataGridViewLog");
				// Five rows are counted, rows 0 to 3 being the start marker and the three bus
				// lines; each row is read over columns 2 to 10 joined by '|', so empty cells show
				// as adjacent bars.
				Assert.Equal(5, dgv.RowCount);
				Func<int, string> text = r => string.Join("|", Enumerable.Range(2, 9).Select(c => dgv[c, r].Value));
				Assert.Equal("[Start]||||||||", text(0));
				Assert.Equal("CAN1|Rx|Data|7DF|2|02 01||OK|", text(1));
				Assert.Equal("CAN2|Rx|Data|18DAF110|3|AA BB CC||OK|ECU answer", text(2));
				Assert.Equal("LIN1|Rx||21||||No response|", text(3));
				Assert.Equal("5", App.Get<ToolStripStatusLabel>(app.Main, "toolStripStatusLabelLogNum").Text);
				Func<int, Color[]> colours = r =>
				{
					// The formatting handler is invoked for column 2 of the row with a fresh
					// style, and the colours it sets are read back.
					var e = new DataGridViewCellFormattingEventArgs(2, r, "", typeof(string), new DataGridViewCellStyle());
					mon.GetType().GetMethod("dataGridViewLog_CellFormatting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mon, new object[] { dgv, e });
					return new[] { e.CellStyle.ForeColor, e.CellStyle.BackColor };
				};
				Assert.Equal(new[] { CCmnDef.ConvetRgbToColor(log.Log.RxForeColorRgb), CCmnDef.ConvetRgbToColor(log.Log.RxBackColorRgb) }, colours(1));
				// Compared as ARGB values because Color equality also compares whether a colour is
				// named, so Color.Yellow would not equal the same colour rebuilt from RGB.
				Assert.Equal(new[] { Color.Yellow.ToArgb(), Color.Navy.ToArgb() }, colours(2).Select(c => c.ToArgb()));
				Assert.Equal(new[] { CCmnDef.ConvetRgbToColor(log.Log.ErrorForeColorRgb), CCmnDef.ConvetRgbToColor(log.Log.ErrorBackColorRgb) }, colours(3));

				// the file written while logging, and the log saved as text and as ASC, read back
				string output = Directory.GetFiles(dir, "Log_*.csv").Single();
				var dialog = App.Get<SaveFileDialog>(mon, "saveFileDialog1");
				string saved = Path.Combine(dir, "saved.txt"), asc = Path.Combine(dir, "saved.asc");
				app.Answer(App.Pick(dialog, saved, 1));
				App.Get<ToolStripButton>(mon, "saveToolStripButton").PerformClick();
				app.Answer(App.Pick(dialog, asc, 3));
				App.Get<ToolStripButton>(mon, "saveToolStripButton").PerformClick();
				Assert.True(app.Answered);
				foreach (var file in new[] { output, saved, asc })
				{
					var logs = new List<CCmnDef.LOG>();
					// Import type 1 reads the CSV written while logging, 0 the saved text and 2
					// the ASC file; the ASC read yields only the two CAN frames, without LIN ID
					// 21.
					int type = file == output ? 1 : file == saved ? 0 : 2;
					new DlgSimImport(new CLogSim(), logs, file, type).Dispose();
					Assert.Equal(type == 2 ? new[] { "7DF", "18DAF110" } : new[] { "7DF", "18DAF110", "21" }, logs.Select(l => l.Id));
					Assert.Equal(new[] { "AA", "BB", "CC" }, logs[1].Data);
					Assert.Equal("CAN2", logs[1].Ch);
				}
			}
		}

		[Fact]
		public void ExitAsksToSaveAChangedProjectAndStaysWhenTheSaveFails()
		{
			string config = App.NewConfig(new CEnvSettings(CCmnDef.Mode.Simulation), "old.spj");
			string old = Path.Combine(config, "ExampleVendor", "ViCSiM_II", "old.spj");
			// Lowering EnvVer to 1.00 makes the INI's project an old-format file, which a save
			// must convert.
			File.WriteAllText(old, File.ReadAllText(old).Replace("<EnvVer>2.00</EnvVer>", "<EnvVer>1.00</EnvVer>"));
			using (var app = new App((byte)CCmnDef.Mode.Simulation, config))
			{
				// The baud change marks the project Updated, so exit asks whether to save.
				app.Answer(CanBaud(4));
				app.Call("deviceSettingToolStripMenuItem_Click");

				// saving in the new format declined: the program stays, the device open
				app.Answer(App.Reply(DialogResult.Yes), App.Reply(DialogResult.No));
				// Yes answers the save question and No declines the new-format file.
				app.Call("exitToolStripMenuItem_Click");
				Assert.True(app.Answered);
				Assert.False(app.Main.IsDisposed);
				Assert.True(FormMain.m_UsbCtrl.fIsCom);
				Assert.False(File.Exists(old + "2"));

				// With both answered Yes the program closes, the converted old.spj2 holds index 4,
				// and the INI now names old.spj2.
				app.Answer(App.Reply(DialogResult.Yes), App.Reply(DialogResult.Yes));
				app.Call("exitToolStripMenuItem_Click");
				Assert.True(app.Main.IsDisposed);
				Assert.Contains("<baudrate>4</baudrate>", File.ReadAllText(old + "2"));
				Assert.Contains("old.spj2", File.ReadAllText(Path.Combine(app.Dir, "VicsimiiProject.ini")));
			}
		}
	}
}
