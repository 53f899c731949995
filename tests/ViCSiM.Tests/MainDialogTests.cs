/*
 * Drives the device-settings, trigger and mode-selection dialogs through their own controls and
 * buttons, checks what each hands back on Cancel and on OK, and reads an INI file laid out as the
 * main window writes it. Controls are found by designer name and private handlers and fields are
 * reached by reflection, so renaming either in the forms breaks these tests. Static CCmnDef state
 * such as PROJFS and SelectMode is shared by all tests and is set or asserted here directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The main window's dialogs, opened as FormMain opens them.
	/// </summary>
	public class MainDialogTests
	{
		static T Find<T>(Control parent, string name) where T : Control
		{
			return FrameDialogTests.Find<T>(parent, name);
		}

		/// <summary>
		/// Invokes a non-public handler with a null sender and EventArgs.Empty; if the name stops
		/// matching, GetMethod returns null and Invoke throws.
		/// </summary>
		static void Leave(object form, string handler)
		{
			form.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// An extended ID is typed and committed through its leave handler, then mask mode is
		/// chosen last, so OK should return isIdMode false while keeping the ID entry. The bit grid
		/// holds bits 15 to 8 in row 0 and bits 7 to 0 in row 1, so column 7 of row 1 is bit 0 and
		/// column 5 of row 0 is bit 10.
		/// </summary>
		static void EditCan1(DlgDeviceSettings dlg)
		{
			Find<ComboBox>(dlg, "comboBoxBrCan1").SelectedIndex = 3;
			Find<CheckBox>(dlg, "checkBoxLmCan1").Checked = true;
			Find<RadioButton>(dlg, "onRadioBtnCan1").Checked = true;
			Find<RadioButton>(dlg, "idModRadioBtnCan1").Checked = true;
			MonDialogTests.Field<ComboBox[]>(dlg, "exIdCombBoxCan1")[0].SelectedIndex = 1;
			MonDialogTests.Field<TextBox[]>(dlg, "idTextBoxCan1")[0].Text = "18DAF110";
			Leave(dlg, "textBoxIdCan1_TextLeaved");
			Find<RadioButton>(dlg, "maskModRadioBtnCan1").Checked = true;
			var dgv = Find<DataGridView>(dlg, "dataGridViewBitSCan1");
			FrameDialogTests.Type(dgv, 7, 1, "1");		// bit 0 compared, must be 1
			FrameDialogTests.Type(dgv, 5, 0, "0");		// bit 10 compared, must be 0
		}

		[Fact]
		public void DeviceSettingsChangeACopyHandedBackOnOk()
		{
			var settings = new CDeviceSetting(CCmnDef.Mode.Monitor);
			CCanSetting original = settings.CanSetting[0];
			using (var dlg = new DlgDeviceSettings(settings, (byte)CCmnDef.Mode.Monitor))
			{
				dlg.Show();
				var dgv = Find<DataGridView>(dlg, "dataGridViewBitSCan1");
				// "*" marks a bit that is not compared, matching the initial mask of 0.
				Assert.Equal("*", dgv[7, 1].Value);
				Assert.Equal("-", dgv[0, 0].Value);		// bit 15: past a standard ID
				EditCan1(dlg);
				Find<Button>(dlg, "buttonCancel").PerformClick();
			}
			// Cancel leaves the same CCanSetting object in place with its values unchanged.
			Assert.Same(original, settings.CanSetting[0]);
			Assert.Equal(7, original.baudrate);
			Assert.False(original.fListenOnly);
			Assert.Equal(0u, original.filter.maskFilter[0].mask);

			using (var dlg = new DlgDeviceSettings(settings, (byte)CCmnDef.Mode.Monitor))
			{
				dlg.Show();
				EditCan1(dlg);
				dlg.ValidateChildren();		// as focus leaving the edited controls does
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			// OK stores a new CCanSetting rather than editing the old one. The two typed bits give
			// mask 0x401 (bit 10 plus bit 0) and, as only bit 0 must be 1, id 0x001.
			CCanSetting can = settings.CanSetting[0];
			Assert.NotSame(original, can);
			Assert.Equal(3, can.baudrate);
			Assert.True(can.fListenOnly);
			Assert.True(can.fBoffRecover);		// locked on in monitor mode
			Assert.True(can.filter.isOn);
			Assert.False(can.filter.isIdMode);
			Assert.True(can.filter.idFilter[0].fExId);
			Assert.Equal(0x18DAF110u, can.filter.idFilter[0].id[1]);
			Assert.Equal(0x401u, can.filter.maskFilter[0].mask);
			Assert.Equal(0x001u, can.filter.maskFilter[0].id);
			Assert.Equal(CCmnDef.Status.Updated, CCmnDef.PROJFS);
		}

		[Fact]
		public void TriggerSettingIsStoredOnOkOnly()
		{
			var setting = new CTriggerSetting();
			CPortTrigger original = setting.exTrigger;
			// Cancel and then OK run on the same CTriggerSetting; original still reads false after
			// OK, so OK assigns a new exTrigger object.
			foreach (var ok in new[] { false, true })
			{
				using (var dlg = new DlgTrigger(setting, (byte)CCmnDef.Mode.Simulation))
				{
					dlg.Show();
					Find<CheckBox>(dlg, "checkBoxStart").Checked = true;
					Find<ComboBox>(dlg, "comboBoxStartCond").SelectedIndex = 1;
					Find<CheckBox>(dlg, "checkBoxStartSim").Checked = true;
					Find<CheckBox>(dlg, "checkBoxStopMon").Checked = true;
					Find<Button>(dlg, ok ? "buttonOk" : "buttonCancel").PerformClick();
				}
				Assert.Equal(ok, setting.exTrigger.fEnStart);
			}
			Assert.False(original.fEnStart);
			Assert.Equal(1, setting.exTrigger.startCond);
			Assert.True(setting.exTrigger.fStartSim && setting.exTrigger.fStopMon);
			Assert.False(setting.exTrigger.fStartRes);

			using (var dlg = new DlgTrigger(setting, (byte)CCmnDef.Mode.Monitor))
			{
				dlg.Show();
				Assert.False(Find<CheckBox>(dlg, "checkBoxStartSim").Visible);
				Assert.True(Find<CheckBox>(dlg, "checkBoxStartMon").Visible);
			}
		}

		[Fact]
		public void SelectSetsTheMode()
		{
			foreach (var mode in new[] { CCmnDef.Mode.Monitor, CCmnDef.Mode.Simulation })
			{
				// SelectMode is cleared first so the check cannot pass on a value left by the
				// previous pass or by another test.
				CCmnDef.SelectMode = 0;
				using (var dlg = new DlgSelect())
				{
					dlg.Show();
					Find<RadioButton>(dlg, mode == CCmnDef.Mode.Monitor ? "radioButtonMon" : "radioButtonSim").Checked = true;
					Find<Button>(dlg, "buttonOk").PerformClick();
				}
				Assert.Equal((byte)mode, CCmnDef.SelectMode);
			}
		}

		[Fact]
		public void IniFileIsReadAsFormMainWritesIt()
		{
			// The file has a byte-order mark, a leading blank line, ';' comment lines, a non-ASCII
			// path and spaces around '=' and after a value; section and key names match without
			// regard to case, values come back trimmed, and a key in the wrong section or a
			// missing section yields the default.
			string file = Path.GetTempFileName();
			File.WriteAllText(file, "\n[Sim]\n\n;Project File of Simulator\nSimPrf=/home/u/prj/äbc.spj2\n\n[Mon]\n\n;Project File of Monitor\nMonPrf = default.mpj2 \n",
				new System.Text.UTF8Encoding(true));
			var ini = new MyLIB.IniFileReader(file);
			Assert.Equal("/home/u/prj/äbc.spj2", ini.ReadString("Sim", "SimPrf", "default.spj2"));
			Assert.Equal("default.mpj2", ini.ReadString("mon", "monprf", "x"));
			Assert.Equal("default.spj2", ini.ReadString("Mon", "SimPrf", "default.spj2"));
			Assert.Equal("d", ini.ReadString("Other", "Key", "d"));
		}
	}
}
