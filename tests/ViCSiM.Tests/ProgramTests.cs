using System;
using System.IO;
using System.Linq;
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
					Assert.Equal(mode == CCmnDef.Mode.Monitor ? DockState.Document : DockState.DockLeft, app.Mon.DockState);
					Assert.Equal(mode == CCmnDef.Mode.Simulation, app.Sim != null && app.Sim.Visible);
					Assert.Equal(mode == CCmnDef.Mode.Simulation, app.Frame != null && app.Frame.Visible);
					Assert.True(FormMain.m_UsbCtrl.fIsCom);
				}
			}
		}
	}
}
