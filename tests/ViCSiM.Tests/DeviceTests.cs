using System;
using System.Collections.Generic;
using System.Threading;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The device layer (CUsbCtrl) against the device stand-in beside the test assembly.
	/// </summary>
	public class DeviceTests
	{
		/// <summary>
		/// Shared by every test in this class and by FrameViewTests; created once, opened again on
		/// each Open.
		/// </summary>
		internal static CUsbCtrl Usb;

		/* 開いた状態のデバイス(全テストで共用) */
		internal static CUsbCtrl Open()
		{
			if (Usb == null)
			{
				TestEnv.FixAppBase();
				Usb = new CUsbCtrl();
			}
			// the program's tests close the device when their main window closes
			FormMain.m_UsbCtrl = Usb;
			Assert.Equal(0u, Usb.OpenDevice(0));
			int chk = 0;
			byte st = 0;
			// The calls with argument 0 put the simulation and responses into the stopped state
			// the tests later check for, and the send-frame control call covers entries 0 to 3.
			// LogCount is zeroed so the next Poll sees only fresh records.
			Usb.SendLogSimCtrlCommand(0, 0);
			Usb.SendSendFramesCtrlCommand((byte)CCmnDef.SEND_TYPE.CONTINUOUS, 0, new[] { 0, 1, 2, 3 });
			Usb.SendResFrameCtrlCommand(0);
			Usb.SendLogCommand(3, ref chk);
			Usb.SendLogCommand(1, ref chk);
			Usb.SendSendFrameStatusCommand(ref st);
			Usb.LogCount = 0;
			return Usb;
		}

		internal struct Rec
		{
			public int Ch, Dir, Dlc, Type, Status;
			public uint Time, Id;
			public byte[] Data;
		}

		/* 記録の取り出し(DESIGN.mdのレイアウト) */
		internal static List<Rec> Poll(CUsbCtrl usb, int waitMs)
		{
			var list = new List<Rec>();
			Thread.Sleep(waitMs);
			int chk = 0;
			usb.LogCount = 0;
			while (usb.SendLogCommand(0, ref chk) == 0)
			{
			}
			// Each record is 20 bytes, and a shorter tail is ignored. Byte 0 packs DLC in the high
			// nibble, type in bit 3, direction in bit 2 and the channel as bit0*2+bit1, so 0x25
			// gives DLC 2, Dir 1, Ch 2. Byte 1 is status, bytes 2-5 the time and 6-9 the ID, both
			// big-endian, and 10-17 the data.
			for (int i = 0; i + 20 <= usb.LogCount; i += 20)
			{
				byte[] b = usb.LogBuff;
				var r = new Rec
				{
					Dlc = b[i] >> 4, Type = b[i] >> 3 & 1, Dir = b[i] >> 2 & 1, Ch = (b[i] & 1) * 2 + (b[i] >> 1 & 1),
					Status = b[i + 1],
					Time = (uint)(b[i + 2] << 24 | b[i + 3] << 16 | b[i + 4] << 8 | b[i + 5]),
					Id = (uint)(b[i + 6] << 24 | b[i + 7] << 16 | b[i + 8] << 8 | b[i + 9]),
					Data = new byte[8],
				};
				Array.Copy(b, i + 10, r.Data, 0, 8);
				list.Add(r);
			}
			usb.LogCount = 0;
			return list;
		}

		internal static void StartLog(CUsbCtrl usb)
		{
			int chk = 0;
			Assert.Equal(240u, usb.SendLogCommand(1, ref chk));
			Assert.Equal(240u, usb.SendLogCommand(2, ref chk));
		}

		static CFrameData.SEND_FRAME SendFrame(uint id, bool count, ushort n, ushort interval)
		{
			// A CAN1 standard frame with DLC 2 and data 11 22; the count and interval belong to
			// the send entry.
			var f = new CFrameData.SEND_FRAME { Interval = interval, fEnCount = count, Count = n };
			f.Frame.Ch = 0;
			f.Frame.Id[0] = id;
			f.Frame.Dlc = 2;
			f.Frame.Data[0] = 0x11;
			f.Frame.Data[1] = 0x22;
			return f;
		}

		[Fact]
		public void DeviceOpensWithItsVersionAndInfo()
		{
			var usb = Open();
			Assert.True(usb.fIsOpened);
			Assert.True(CCmnDef.fDevExist);
			// minor, company and product start at 9 so that a zero sum shows GetDeviceInfo wrote
			// them.
			byte major = 0, minor = 9, company = 9, product = 9;
			Assert.Equal(0u, usb.GetDeviceInfo(ref major, ref minor, ref company, ref product));
			Assert.Equal(1, major);
			Assert.Equal(0, minor + company + product);
			int ver = 0;
			Assert.True(VicsimInterfacew.GetVersion(ref ver));
			Assert.Equal(0x00010000, ver);
		}

		[Fact]
		public void SettingsAreAcceptedAndABadBaudRateRefused()
		{
			var usb = Open();
			var can = new CCanSetting();
			var lin = new CLinSetting();
			// Each setting command returns 240 when accepted, for CAN and LIN channels and for ID,
			// mask and filter settings alike.
			Assert.Equal(240u, usb.SendModeCommand(1));
			Assert.Equal(240u, usb.SendComCommand(0, can, 1));
			Assert.Equal(240u, usb.SendComCommand(1, lin));
			Assert.Equal(240u, usb.SendIdFilterCommand(0, 3, can.filter.idFilter[3]));
			Assert.Equal(240u, usb.SendMaskFilterCommand(1, 1, can.filter.maskFilter[1]));
			Assert.Equal(240u, usb.SendIdFilterCommand(0, 0, lin.filter.idFilter[0]));
			Assert.Equal(240u, usb.SendMaskFilterCommand(1, lin.filter.maskFilter));
			Assert.Equal(240u, usb.SendFilterCommand(0, 2));
			// Baud-rate index 10 is refused with 243, yet fIsCom stays set from the settings
			// accepted before it.
			can.baudrate = 10;
			Assert.Equal(243u, usb.SendComCommand(0, can, 1));
			Assert.True(usb.fIsCom);
			Assert.Equal(240u, usb.SendModeCommand(0));
		}

		[Fact]
		public void SendFrameGoesOutOnceThenCyclicallyUntilItsCount()
		{
			var usb = Open();
			// Entry 4 sends three times at a 20 ms interval when run cyclically.
			usb.SetSendFrameData(SendFrame(0x123, true, 3, 20), 4);
			Assert.Equal(240u, usb.SendSendFrameCommand());
			StartLog(usb);

			Assert.Equal(240u, usb.SendSendFrameCtrlCommand((byte)CCmnDef.SEND_TYPE.ONCE, 1, 4));
			var recs = Poll(usb, 100);
			// One send yields two records: the Tx on CAN1 (Dir 1, Ch 0) and the same frame
			// received on CAN2 (Dir 0, Ch 1).
			Assert.Equal(2, recs.Count);
			Assert.Equal(new[] { 1, 0 }, new[] { recs[0].Dir, recs[1].Dir });
			Assert.Equal(new[] { 0, 1 }, new[] { recs[0].Ch, recs[1].Ch });
			Assert.Equal(0x123u, recs[0].Id);
			Assert.Equal(new byte[] { 0x11, 0x22, 0, 0, 0, 0, 0, 0 }, recs[0].Data);

			byte st = 0;
			Assert.Equal(240u, usb.SendSendFrameCtrlCommand((byte)CCmnDef.SEND_TYPE.CONTINUOUS, 1, 4));
			Assert.Equal(240u, usb.SendSendFrameStatusCommand(ref st));
			Assert.NotEqual(0, st);
			recs = Poll(usb, 200);
			// A count of 3 at two records each gives 6; recs[2] and recs[4] are consecutive Tx
			// records, one interval apart.
			Assert.Equal(6, recs.Count);
			Assert.InRange(recs[4].Time - recs[2].Time, 190u, 210u);	// 20 ms in 100 us
			// The status is nonzero while the counted run goes on and 0 once its three sends are
			// done inside the 200 ms wait.
			Assert.Equal(240u, usb.SendSendFrameStatusCommand(ref st));
			Assert.Equal(0, st);
		}

		[Fact]
		public void SendOfAFrameNeverSetIsRefused()
		{
			var usb = Open();
			// Entry 49 was never set, so its control is refused with 244; the multi-entry control
			// call shown here is refused with 243.
			Assert.Equal(244u, usb.SendSendFrameCtrlCommand((byte)CCmnDef.SEND_TYPE.ONCE, 1, 49));
			Assert.Equal(243u, usb.SendSendFramesCtrlCommand(0, 1, new[] { 4 }));
		}

		[Fact]
		public void ResponseEntryAnswersAMatchingFrame()
		{
			var usb = Open();
			// The entry answers a frame on CAN2 (Ch 1) with ID 7DF and data byte 0 equal to 10,
			// with byte 1 masked out. Its answer is extended ID 18DAF110 on CAN2, sent after a
			// wait of 5.
			var res = new CFrameData.RES_FRAME { fEnRes = true, TxWait = 5 };
			res.RxFrame.Ch = 1;
			res.RxFrame.Id[0] = 0x7DF;
			res.RxFrame.Dlc = 2;
			res.RxFrame.Data[0] = 0x10;
			res.RxFrame.DataMask[1] = CCmnDef.MASK_DATA_X | 0xFF;
			res.TxFrame.Ch = 1;
			res.TxFrame.fExId = true;
			res.TxFrame.Id[1] = 0x18DAF110;
			res.TxFrame.Dlc = 1;
			res.TxFrame.Data[0] = 0x55;
			usb.SetResFrameData(res, 7);
			Assert.Equal(240u, usb.SendResFrameCommand());
			usb.SetSendFrameData(SendFrame(0x7DF, false, 1, 1), 5);
			usb.SendSendFrameCommand();	// data 11 22: byte 0 does not match
			usb.SetSendFrameData(SendFrame(0x7DF, false, 1, 1), 6);
			var f = SendFrame(0x7DF, false, 1, 1);
			f.Frame.Data[0] = 0x10;
			usb.SetSendFrameData(f, 6);
			usb.SendSendFrameCommand();	// data 10 22: byte 1 is don't care
			StartLog(usb);

			usb.SendSendFrameCtrlCommand((byte)CCmnDef.SEND_TYPE.ONCE, 1, 6);
			Assert.Equal(2, Poll(usb, 60).Count);	// responses off

			Assert.Equal(240u, usb.SendResFrameCtrlCommand(1));
			usb.SendSendFramesCtrlCommand((byte)CCmnDef.SEND_TYPE.ONCE, 1, new[] { 5, 6 });
			var recs = Poll(usb, 60);
			// Entries 5 and 6 give two records each and only entry 6 matches, so the response adds
			// two more; recs[4] is the response's Tx.
			Assert.Equal(6, recs.Count);
			// The extended flag shows as bit 31 of the logged ID. A wait of 5 lands about 50 ticks
			// after recs[3], entry 6's received record.
			Assert.Equal(0x80000000u | 0x18DAF110, recs[4].Id);
			Assert.Equal(1, recs[4].Ch);
			Assert.Equal(1, recs[4].Dir);
			Assert.Equal(0x55, recs[4].Data[0]);
			Assert.InRange(recs[4].Time - recs[3].Time, 45u, 60u);
		}

		static void LoadSim(CUsbCtrl usb, List<CLogSim.SIM_DATA> rows)
		{
			// Rows 0 to Count-1 go to the device in one load, which must be accepted.
			usb.SetLogSimAllData(rows, 0, rows.Count - 1, true);
			Assert.Equal(240u, usb.SendLogSimCommand());
		}

		static List<CLogSim.SIM_DATA> SimRows(int n)
		{
			var rows = new List<CLogSim.SIM_DATA>();
			for (int i = 0; i < n; i++)
			{
				// Even rows are CAN1 (Ch 0) and odd rows LIN1 (Ch 2). Row i has CAN ID 0x100+i,
				// LIN ID i in Id[2] and data byte i, all with a wait of 10.
				var row = new CLogSim.SIM_DATA { Dir = 1, Ch = (byte)(i % 2 == 0 ? 0 : 2), Dlc = 1, TxWait = 10 };
				row.Id[0] = (uint)(0x100 + i);
				row.Id[2] = (uint)i;
				row.Data[0] = (byte)i;
				rows.Add(row);
			}
			return rows;
		}

		static byte Status(CUsbCtrl usb, out int line, out uint loops)
		{
			byte st = 0;
			line = 0;
			loops = 0;
			// Reads the simulation state, the current line and the loop count, each preset to 0.
			Assert.Equal(240u, usb.SendLogSimStatusCommand(ref st, ref line, ref loops));
			return st;
		}

		[Fact]
		public void SimulationRunsIntoABreakpointStepsAndStops()
		{
			var usb = Open();
			var rows = SimRows(5);
			rows[3].fBreak = true;
			rows[1].fEnData = false;
			LoadSim(usb, rows);
			Assert.Equal(240u, usb.SendLogSimPointCommand(0, 0, 65535));
			StartLog(usb);

			Assert.Equal(240u, usb.SendLogSimCtrlCommand(1, 0));
			int line;
			uint loops;
			var recs = Poll(usb, 120);
			Assert.Equal((byte)CCmnDef.CTRL_MODE.Step, Status(usb, out line, out loops));
			Assert.Equal(3, line);
			Assert.Equal(new uint[] { 0x100, 0x100, 0x102, 0x102 }, recs.ConvertAll(r => r.Id).ToArray());

			Assert.Equal(240u, usb.SendLogSimCtrlCommand(2, line));
			Thread.Sleep(40);
			Assert.Equal((byte)CCmnDef.CTRL_MODE.Step, Status(usb, out line, out loops));
			Assert.Equal(4, line);
			recs = Poll(usb, 0);
			Assert.Equal(3u, recs[0].Id);		// the LIN row at the breakpoint
			Assert.Equal(new[] { 2, 3 }, new[] { recs[0].Ch, recs[1].Ch });

			Assert.Equal(240u, usb.SendLogSimCtrlCommand(0, 0));
			Assert.Equal((byte)CCmnDef.CTRL_MODE.Stop, Status(usb, out line, out loops));
			Assert.Empty(Poll(usb, 40));
		}

		[Fact]
		public void SimulationLoopPlaysItsRowsCountTimes()
		{
			var usb = Open();
			LoadSim(usb, SimRows(4));
			// The point call with 9 and 2 is refused, while (1, 2, 2) is accepted. Filtering on
			// Dir 1 drops the received copies and leaves rows 1 and 2 played twice, with the loop
			// count ending at 1.
			Assert.Equal(243u, usb.SendLogSimPointCommand(2, 9, 2));
			Assert.Equal(240u, usb.SendLogSimPointCommand(1, 2, 2));
			StartLog(usb);
			Assert.Equal(240u, usb.SendLogSimCtrlCommand(1, 0));
			var recs = Poll(usb, 150);
			int line;
			uint loops;
			Assert.Equal((byte)CCmnDef.CTRL_MODE.Stop, Status(usb, out line, out loops));
			Assert.Equal(1u, loops);
			var sent = recs.FindAll(r => r.Dir == 1).ConvertAll(r => r.Data[0]);
			Assert.Equal(new byte[] { 0, 1, 2, 1, 2, 3 }, sent.ToArray());
		}

		[Fact]
		public void BusFileTrafficIsLogged()
		{
			var usb = Open();
			string file = System.IO.Path.GetTempFileName();
			// Each line gives a time, channel, ID (x marks extended), type, DLC, data and, after
			// !, a status; the # line yields no record. The CAN2 frame is logged as received with
			// bit 31 set on its ID. The LIN1 frame is logged on Ch 2 with status 5 near 200 ticks,
			// its time of 20.
			System.IO.File.WriteAllText(file, "# other nodes\n10 CAN2 18DAF110x d 2 AA BB\n20 LIN1 21 d 1 55 !5\n");
			Environment.SetEnvironmentVariable("VICSIM_BUS_FILE", file);
			try
			{
				StartLog(usb);
				var recs = Poll(usb, 80);
				Assert.Equal(2, recs.Count);
				Assert.Equal(0x98DAF110u, recs[0].Id);
				Assert.Equal(0, recs[0].Dir);
				Assert.Equal(2, recs[1].Ch);
				Assert.Equal(5, recs[1].Status);
				Assert.InRange(recs[1].Time, 195u, 260u);
			}
			finally
			{
				// Cleared so that later tests do not get the file's traffic.
				Environment.SetEnvironmentVariable("VICSIM_BUS_FILE", null);
			}
		}

		[Fact]
		public void CanStatusIsRead()
		{
			var usb = Open();
			// Both counters start at 9, so the zero sum proves GetCanStatus wrote them.
			var s1 = new CanStatus { TxErrCount = 9 };
			var s2 = new CanStatus { RxErrCount = 9 };
			Assert.Equal(240u, usb.GetCanStatus(ref s1, ref s2));
			Assert.Equal(0, s1.TxErrCount + s2.RxErrCount);
		}
	}
}
