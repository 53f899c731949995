using System;
using System.Windows.Forms;
using ViCSiM;
using Xunit;

namespace ViCSiM.Tests
{
	/// <summary>
	/// The frame view's dialogs that do not host WPF, opened as the frame editors open them.
	/// </summary>
	public class FrameDialogTests
	{
		internal static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Types text into a cell and ends the edit, as the user does. (Mono parses an edit into
		/// the type of the cell's old value, a byte in DlgIdBit's grid, so it is made text first.)
		/// </summary>
		internal static void Type(DataGridView dgv, int col, int row, string text)
		{
			dgv[col, row].Value = Convert.ToString(dgv[col, row].Value);
			dgv.CurrentCell = dgv[col, row];
			Assert.True(dgv.BeginEdit(true));
			dgv.EditingControl.Text = text;
			dgv.EndEdit();
		}

		[Fact]
		public void IdBitEditTurnsBitsIntoTheId()
		{
			using (var dlg = new DlgIdBit(0x123, 0))
			{
				dlg.Show();
				var dgv = Find<DataGridView>(dlg, "dataGridViewBit");
				Assert.Equal("123", Find<TextBox>(dlg, "textBoxId").Text);
				Assert.Equal("1", Convert.ToString(dgv[7, 3].Value));	// bit 0
				Assert.True(dgv[4, 2].ReadOnly);		// bit 11: past a standard ID
				Assert.True(dgv[0, 0].ReadOnly);		// bit 31: past every ID

				Type(dgv, 7, 3, "0");					// bit 0 off
				Type(dgv, 5, 2, "1");					// bit 10 on
				Type(dgv, 6, 3, "x");					// not a bit: 0
				Assert.Equal("520", Find<TextBox>(dlg, "textBoxId").Text);
				Assert.Equal(0x520u, dlg.GetId());
				Assert.Equal("0", Convert.ToString(dgv[6, 3].Value));
			}
		}

		static DlgDataBit EditData(byte[] data, int[] mask)
		{
			var dlg = new DlgDataBit(data, mask, true);
			dlg.Show();
			var dgv = Find<DataGridView>(dlg, "dataGridViewBit");
			Type(dgv, 7, 0, "0");		// D0 bit 0 off: 12 -> 12 stays, 13 -> 12
			Type(dgv, 0, 1, "*");		// D1 bit 7 don't care
			for (int col = 0; col < 8; col++)
			{
				Type(dgv, col, 2, "*");	// D2 all don't care
			}
			Assert.Equal("12", Find<TextBox>(dlg, "textBoxD0").Text);
			Assert.Equal("**", Find<TextBox>(dlg, "textBoxD1").Text);
			Assert.Equal("XX", Find<TextBox>(dlg, "textBoxD2").Text);
			return dlg;
		}

		[Fact]
		public void DataBitEditReachesTheFrameOnOkOnly()
		{
			var data = new byte[] { 0x13, 0x34, 0x56, 0, 0, 0, 0, 0 };
			var mask = new int[8];

			using (var dlg = EditData(data, mask))
			{
				Find<Button>(dlg, "buttonCancel").PerformClick();
			}
			Assert.Equal(new byte[] { 0x13, 0x34, 0x56, 0, 0, 0, 0, 0 }, data);
			Assert.Equal(new int[8], mask);

			using (var dlg = EditData(data, mask))
			{
				Find<Button>(dlg, "buttonOk").PerformClick();
			}
			Assert.Equal(new byte[] { 0x12, 0x34, 0, 0, 0, 0, 0, 0 }, data);
			Assert.Equal(new[] { 0, 0x300 | 0x80, 0x200 | 0xFF, 0, 0, 0, 0, 0 }, mask);
		}

		[Fact]
		public void ProgressEndsOkOrCancelAndShowsTheError()
		{
			var dlg = new DlgProgress("Import");
			int shown = -1;
			dlg.ProgressEvent += (s, e) =>
			{
				e.ProgressValue = 50;
				e.Message = "50%";
				Application.DoEvents();
				shown = Find<ProgressBar>(dlg, "progressBar").Value;
			};
			Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			Assert.Equal(50, shown);

			// Cancel pressed while the work runs
			dlg = new DlgProgress("Import");
			dlg.ProgressEvent += (s, e) =>
			{
				Find<Button>(dlg, "buttonCancel").PerformClick();
				while (!e.IsCancel)
				{
					Application.DoEvents();
				}
			};
			Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());

			// failed work: the error stays until the dialog is closed
			dlg = new DlgProgress("Import");
			string text = null;
			dlg.ProgressEvent += (s, e) =>
			{
				e.ErrorMsg = "Failed to import the data.";
				e.IsCancel = true;
			};
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				text = Find<Label>(dlg, "labelMessage").Text;
				Find<Button>(dlg, "buttonCancel").PerformClick();
			};
			dlg.Shown += (s, e) => timer.Start();
			Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
			Assert.Equal("Failed to import the data.", text);
		}
	}
}
