/*
 * Checks the data layer without any window. It covers project files written by SaveEnvSetting and
 * read back by RestoreEnvSetting, with their version and status codes, and ASC logs turned into
 * log lines through a DBC's message names and back. It also covers text and CSV log lines, frame
 * matching against conditions, frame equality and copying, and text lookup by key. ReadAsc reloads
 * the sample DBC and ASC each time it is called, so each caller gets fresh log lines.
 * RestoreEnvSetting also sets the static CCmnDef.PROJFS, which the assertions read right after
 * each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	public class DataTests
	{
		static string DataFile(string name)
		{
			// Sample files are read from a data folder under the test assembly's base directory;
			// the missing-file test asks it for none.spj2, which the assertions expect not to be
			// found.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}

		[Fact]
		public void ProjectSavedAndRestored()
		{
			string file = Path.GetTempFileName();
			// Only a few values are set. The asserts on CanSetting[0], SimLoopPoint.End and the 50
			// response rows check that untouched fields come back with their defaults.
			var env = new CEnvSettings(CCmnDef.Mode.Monitor);
			env.DeviceSetting.CanSetting[1].baudrate = 3;
			env.SimData.Add(new CLogSim.SIM_DATA { Ch = 2, Dlc = 2, TxWait = 100 });
			env.SimData[0].Id[2] = 0x21;
			env.SimData[0].Data[1] = 0xAB;
			env.SimLoopPoint.Start = 0;
			Assert.True(env.SaveEnvSetting(file));

			decimal ver = 0;
			CEnvSettings read;
			// On success ver receives the file's version and PROJFS becomes Normal; on failure ver
			// gets a negative code instead.
			Assert.True(CEnvSettings.RestoreEnvSetting(file, ref ver, out read));
			Assert.Equal(2.00m, ver);
			Assert.Equal(CCmnDef.Status.Normal, CCmnDef.PROJFS);
			Assert.False(read.DeviceSetting.CanSetting[0].fListenOnly);
			Assert.Equal(3, read.DeviceSetting.CanSetting[1].baudrate);
			Assert.Equal(0x21u, read.SimData[0].Id[2]);
			Assert.Equal(0xAB, read.SimData[0].Data[1]);
			Assert.Equal(100, read.SimData[0].TxWait);
			Assert.Equal(0, read.SimLoopPoint.Start);
			Assert.Equal(-1, read.SimLoopPoint.End);
			Assert.Equal(50, read.FrameData.ResFrame.Length);
		}

		[Fact]
		public void OldProjectHasItsBaudRatesConverted()
		{
			string file = Path.GetTempFileName();
			var env = new CEnvSettings();
			env.DeviceSetting.CanSetting[0].baudrate = 13;	// "125kbps" in the old table
			env.SaveEnvSetting(file);
			// The saved XML is rewritten to claim version 1.00, so the restore treats it as an old
			// file and maps its baud-rate indexes: 13 comes back as 5.
			File.WriteAllText(file, File.ReadAllText(file).Replace("<EnvVer>2.00</EnvVer>", "<EnvVer>1.00</EnvVer>"));

			decimal ver = 0;
			CEnvSettings read;
			Assert.True(CEnvSettings.RestoreEnvSetting(file, ref ver, out read));
			Assert.Equal(1.00m, ver);
			Assert.Equal(5, read.DeviceSetting.CanSetting[0].baudrate);
		}

		[Fact]
		public void MissingBrokenAndNewerProjectsGiveTheirCodes()
		{
			decimal ver = 0;
			CEnvSettings read;
			// Each failure has its own pair. A missing file gives -1 and Non, XML cut off
			// mid-element gives -2 and Bad, and a version above 2.00 gives -3 and Old; read is
			// still non-null after the missing-file case.
			Assert.False(CEnvSettings.RestoreEnvSetting(DataFile("none.spj2"), ref ver, out read));
			Assert.Equal(-1m, ver);
			Assert.Equal(CCmnDef.Status.Non, CCmnDef.PROJFS);
			Assert.NotNull(read);

			string file = Path.GetTempFileName();
			File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<CEnvSettings>\n  <EnvVer>2.00</EnvVer>\n  <DeviceSetting>");
			Assert.False(CEnvSettings.RestoreEnvSetting(file, ref ver, out read));
			Assert.Equal(-2m, ver);
			Assert.Equal(CCmnDef.Status.Bad, CCmnDef.PROJFS);

			// min.spj2 is a small valid project; replacing 2.00 with 3.00 makes it newer than the
			// reader accepts.
			File.WriteAllText(file, File.ReadAllText(DataFile("min.spj2")).Replace("2.00", "3.00"));
			Assert.False(CEnvSettings.RestoreEnvSetting(file, ref ver, out read));
			Assert.Equal(-3m, ver);
			Assert.Equal(CCmnDef.Status.Old, CCmnDef.PROJFS);
		}

		[Fact]
		public void ProjectVersionIsReadInAnyCulture()
		{
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// German culture uses a comma as decimal separator, so this checks that the
				// version text 2.00 is not read with the current culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				decimal ver = 0;
				CEnvSettings read;
				Assert.True(CEnvSettings.RestoreEnvSetting(DataFile("min.spj2"), ref ver, out read));
				Assert.Equal(2.00m, ver);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		static List<CCmnDef.LOG> ReadAsc()
		{
			// LogConvert keeps the DBC's messages in static state, so it is cleared before loading
			// to keep earlier tests' messages out.
			LogConvert.Clear();
			using (var db = new StreamReader(DataFile("sample.dbc")))
			{
				LogConvert.readMsgList(db);
			}
			LogConvert.setOldTime(0);
			var logs = new List<CCmnDef.LOG>();
			foreach (string line in File.ReadAllLines(DataFile("sample.asc")))
			{
				bool picked;
				string str = LogConvert.asc2log(line.Trim(), out picked);
				var log = new CCmnDef.LOG();
				// A line is kept only when asc2log returns text, marks it picked and ReadLogLine
				// parses it as ASC; the sample yields five such lines.
				if (str != "" && picked && CCmnDef.ReadLogLine(str, (int)CCmnDef.FILE_TYPE.ASC, ref log))
				{
					logs.Add(log);
				}
			}
			return logs;
		}

		[Fact]
		public void AscLogWithDbcReadsIntoLogLinesAndWritesBack()
		{
			var logs = ReadAsc();
			Assert.Equal(5, logs.Count);
			Assert.Equal(new[] { "7DF", "7E8", "18DAF110", "123", "500" }, logs.Select(l => l.Id).ToArray());
			Assert.Equal("CAN2", logs[2].Ch);
			Assert.Equal("Remote", logs[3].Type);
			Assert.Empty(logs[3].Data);
			Assert.Equal(new[] { "AA", "BB" }, logs[2].Data);
			Assert.Equal("Tx", logs[1].Dir);

			// log2asc takes the log line's fields joined by spaces: time, delta, channel,
			// direction, type, ID, DLC, then the data bytes. The extended ID comes out with an x
			// suffix, and asc2log reads it back to the same channel, ID and data.
			string asc = LogConvert.log2asc(string.Join(" ", new[] { logs[2].Time, logs[2].TimeDt, logs[2].Ch, logs[2].Dir, logs[2].Type, logs[2].Id, logs[2].Dlc }.Concat(logs[2].Data)));
			bool picked;
			Assert.Contains("18DAF110x", asc);
			Assert.Contains("CAN2 Rx Data 18DAF110 2 AA BB", LogConvert.asc2log(asc.Trim(), out picked));

			// where the decimal separator is a comma, the times are the same
			var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				logs = ReadAsc();
				Assert.Equal(0.015, Convert.ToDouble(logs[1].Time));
				Assert.Equal(0.005, Convert.ToDouble(logs[1].TimeDt));
				asc = LogConvert.log2asc(string.Join(" ", new[] { logs[2].Time, logs[2].TimeDt, logs[2].Ch, logs[2].Dir, logs[2].Type, logs[2].Id, logs[2].Dlc }.Concat(logs[2].Data)));
				Assert.StartsWith("0,020 ", LogConvert.asc2log(asc.Trim(), out picked).Trim());
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void DbcExtendedIdZeroResolves()
		{
			LogConvert.Clear();
			// 2147483648 is 0x80000000, the DBC's flag bit for an extended ID, with all ID bits
			// zero. The message named Zero must still be picked and resolve to ID 00000000.
			using (var db = new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes("BO_ 2147483648 Zero: 8 ECU\n"))))
			{
				LogConvert.readMsgList(db);
			}
			bool picked;
			string str = LogConvert.asc2log("0.0100 1  Zero   Rx   d 1 01", out picked);
			Assert.True(picked);
			Assert.Contains("Data 00000000 1 01", str);
		}

		[Fact]
		public void TextLogLinesAreRead()
		{
			var log = new CCmnDef.LOG();
			// A header line is refused; the [Start] marker line is accepted and lands on the PS
			// channel.
			Assert.False(CCmnDef.ReadLogLine("date Mon Jan 1", (int)CCmnDef.FILE_TYPE.TEXT, ref log));
			Assert.True(CCmnDef.ReadLogLine("      0.0000\t      0.0000\t[Start]", (int)CCmnDef.FILE_TYPE.TEXT, ref log));
			Assert.Equal(CCmnDef.MODE_CH.PS, (CCmnDef.MODE_CH)new PkgInfo(log).Ch);

			log = new CCmnDef.LOG();
			// LIN1 maps to Ch 2 and Hdr+Rsp to Type 1, the LIN ID goes to Id[2], Enhanced to
			// CsType 1, and the last column to LinStatus.
			Assert.True(CCmnDef.ReadLogLine("      0.1000,      0.1000,LIN1,Tx,Hdr+Rsp,21,2,11,22,Enhanced,5A,OK", (int)CCmnDef.FILE_TYPE.CSV, ref log));
			var pkg = new PkgInfo(log);
			Assert.Equal(2, pkg.Ch);
			Assert.Equal(1, pkg.Type);
			Assert.Equal(0x21u, pkg.Id[2]);
			Assert.Equal(1, pkg.CsType);
			Assert.Equal(0x22, pkg.Data[1]);
			Assert.Equal("OK", log.LinStatus);
		}

		[Fact]
		public void FrameFromLogMatchesConditions()
		{
			var pkg = new PkgInfo(ReadAsc()[0]);	// CAN1 Rx 7DF 8 02 01 0D ...
			Assert.Equal(0x7DFu, pkg.Id[0]);
			Assert.False(pkg.fExId);

			var cond = new Cond();
			cond.Ch = 1;
			cond.Id[0] = 0x123;
			Assert.True(pkg.match(cond));		// every flag off matches anything

			cond.fEnCh = true;
			// With fEnCh set the channel must match: the frame is on CAN1, Ch 0, and the condition
			// says 1.
			Assert.False(pkg.match(cond));
			cond.Ch = 0;
			cond.fEnId = true;
			// With fEnId set, ID 0x123 fails against 0x7DF; once equal it matches, until fExId
			// asks for an extended ID the frame does not have.
			Assert.False(pkg.match(cond));
			cond.Id[0] = 0x7DF;
			Assert.True(pkg.match(cond));
			cond.fExId = true;
			Assert.False(pkg.match(cond));
			cond.fExId = false;

			cond.fEnData = true;
			cond.Data = (byte[])pkg.Data.Clone();
			cond.Data[0] = 0x03;
			// Data bytes 02 and 03 differ only in bit 0, so masking bit 0 lets byte 0 match. Byte
			// 2, 0D against 0F, differs in bit 1 and needs its own mask, here the whole byte.
			Assert.False(pkg.match(cond));
			cond.DataMask[0] = CCmnDef.MASK_DATA_X | CCmnDef.MASK_DATA_VAR | 0x01;	// bit 0 don't care
			Assert.True(pkg.match(cond));
			cond.Data[2] = 0x0F;
			Assert.False(pkg.match(cond));
			cond.DataMask[2] = CCmnDef.MASK_DATA_X | 0xFF;	// whole byte don't care
			Assert.True(pkg.match(cond));
		}

		[Fact]
		public void FramesWithTheSameValuesAreEqual()
		{
			var a = new PkgInfo(ReadAsc()[1]);
			var b = new PkgInfo(ReadAsc()[1]);
			b.Label = "other";
			// Equality ignores Label but compares the data bytes.
			Assert.Equal(a, b);
			b.Data[3] = 1;
			Assert.NotEqual(a, b);
		}

		[Fact]
		public void CopyFillsTheExistingObject()
		{
			var src = new PkgInfo(ReadAsc()[2]);
			var dst = new CLogSim.SIM_DATA { TxWait = 7, fEnData = false };
			var names = new List<string>();
			dst.PropertyChanged += (s, e) => names.Add(e.PropertyName);
			// Copy writes into the existing SIM_DATA and raises PropertyChanged, at least for Ch.
			// TxWait and fEnData keep 7 and false, and the data array is a new one, not the
			// source's.
			CCmnDef.Copy(src, ref dst);
			Assert.Equal(src, dst);
			Assert.Equal(7, dst.TxWait);
			Assert.False(dst.fEnData);
			Assert.NotSame(src.Data, dst.Data);
			Assert.Contains("Ch", names);
		}

		[Fact]
		public void MultiLangGivesTextForKey()
		{
			// GetCultureString returns the text stored for a key; these two keys are checked
			// against their fixed texts.
			Assert.Equal("ViCSiM II", CMultiLang.GetCultureString("TITLE_APP"));
			Assert.Equal("Found: ", CMultiLang.GetCultureString("MSG_FOUND"));
		}
	}
}
