/*
 * Fills the caller's log list from a text, CSV or ASC file, gathers the distinct frames of that
 * log, and lets the user pick what the simulation import takes. The constructor reads the file and
 * builds two lists: one entry per channel, ID and direction, and one per channel and ID. It then
 * checks the stored mode's radio button, whose CheckedChanged handler fills the grid for that
 * mode. On OK the checked rows, the mode and the conditions are written to logSim.import; a failed
 * read closes the dialog as Cancel once it is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// Reads a text, CSV or ASC log into the caller's list and lets the user choose what the
	/// simulation import takes (logSim.import): the chosen frames (Mode 0), frames by channel
	/// and ID with a chosen direction (Mode 1), or the frames that match a condition (Mode 2).
	/// </summary>
	public class DlgSimImport : Form
	{
		/// <summary>
		/// Number of import conditions listed and kept in logSim.import.cond.
		/// </summary>
		private const int COND_NUM = 4;
		/// <summary>
		/// Grid column indexes; they follow the order in which InitializeComponent adds the
		/// columns.
		/// </summary>
		private enum Col { Check = 0, Ch, Id, Dir }

		private CLogSim m_LogSim;
		private List<CCmnDef.LOG> m_Logs;
		/// <summary>
		/// Result of ReadLog, kept until Shown, where a false value is reported and the dialog
		/// closed.
		/// </summary>
		private bool m_fRead;
		/* ログに有るフレーム(チャネル, ID, 方向)と(チャネル, ID) */
		private List<CLogSim.IMPORT_DATA> m_Frames = new List<CLogSim.IMPORT_DATA>();
		private List<CLogSim.IMPORT_DATA> m_Ids = new List<CLogSim.IMPORT_DATA>();
		private Cond[] m_Cond;

		private RadioButton radioButtonFrame;
		private RadioButton radioButtonId;
		private RadioButton radioButtonCond;
		private DataGridView dataGridViewFrame;
		private ListBox listBoxCond;
		private Button buttonCond;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgSimImport(CLogSim logSim, List<CCmnDef.LOG> logs, string file, int fileType)
		{
			InitializeComponent();

			m_LogSim = logSim;
			m_Logs = logs;

			this.Text = CMultiLang.GetCultureString("TITLE_DLG_IMPORT");
			this.AcceptButton = buttonOk;
			this.CancelButton = buttonCancel;

			// 前回の条件を引き継ぐ
			m_Cond = logSim.import.cond;
			// A stored set of any size other than COND_NUM is dropped and replaced by four new
			// conditions.
			if (m_Cond.Length != COND_NUM)
			{
				m_Cond = new Cond[COND_NUM];
				for (int i = 0; i < COND_NUM; i++)
				{
					m_Cond[i] = new Cond();
				}
			}

			m_fRead = ReadLog(file, fileType);
			foreach (CCmnDef.LOG log in logs)
			{
				var frame = new CLogSim.IMPORT_DATA { Ch = log.Ch, Id = log.Id, Dir = log.Dir };
				// An entry is added only when m_Frames does not already contain an equal one, as
				// IMPORT_DATA's Equals decides.
				if (!m_Frames.Contains(frame))
				{
					m_Frames.Add(frame);
				}
				// Keyed on channel and ID only, so each pair keeps the direction of the first line
				// seen for it.
				if (!m_Ids.Any(d => d.Ch == log.Ch && d.Id == log.Id))
				{
					m_Ids.Add(frame);
				}
			}

			// Checking a button raises CheckedChanged, which fills the grid; Mode 0 and 1 pick
			// their own buttons, any other value the condition mode.
			switch (logSim.import.Mode)
			{
				case 0: radioButtonFrame.Checked = true; break;
				case 1: radioButtonId.Checked = true; break;
				default: radioButtonCond.Checked = true; break;
			}
		}

		/// <summary>
		/// Reads every frame line of the log into the caller's list; ASC lines are converted
		/// first (with the DBC names already loaded). Returns false when the file cannot be read.
		/// </summary>
		private bool ReadLog(string file, int fileType)
		{
			try
			{
				using (var reader = new StreamReader(file, Encoding.Default))
				{
					LogConvert.setOldTime(0);
					while (!reader.EndOfStream)
					{
						string str = reader.ReadLine().Trim();
						if (fileType == (int)CCmnDef.FILE_TYPE.ASC)
						{
							bool isPicked;
							str = LogConvert.asc2log(str, out isPicked);
							// ASC lines that convert to nothing or are not picked are skipped.
							if (str == "" || !isPicked)
							{
								continue;
							}
						}
						CCmnDef.LOG log = new CCmnDef.LOG();
						// [Start]/[Stop]などフレームでない行は取り込まない
						if (CCmnDef.ReadLogLine(str, fileType, ref log) && Array.IndexOf(CCmnDef.CH_TYPE, log.Ch) >= 0)
						{
							// Only lines ReadLogLine parses and whose channel is one of CH_TYPE
							// reach the list.
							m_Logs.Add(log);
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				// A read or parse exception ends the read; lines added before it stay in the list.
				return false;
			}
		}

		private void DlgSimImport_Shown(object sender, EventArgs e)
		{
			if (!m_fRead)
			{
				MessageBox.Show(this, CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID"),
					CMultiLang.GetCultureString("TITLE_FORM_SIM"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Setting DialogResult on a modal dialog closes it; the message waits for Shown
				// because the form is not on screen during the constructor.
				DialogResult = DialogResult.Cancel;
			}
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for the button losing the check and the one gaining it; only
			// the checked one rebuilds, so the grid is built once per switch.
			if (((RadioButton)sender).Checked)
			{
				ShowMode();
			}
		}

		/* 選択中のモードの一覧を表示する */
		private void ShowMode()
		{
			DataGridView dgv = dataGridViewFrame;
			bool fId = radioButtonId.Checked;
			// Rows are rebuilt unchecked on every switch, so checks do not carry over from another
			// mode.
			dgv.Rows.Clear();
			// Direction is editable only in ID mode, where the user sets the direction taken for
			// that ID's frames.
			dgv.Columns[(int)Col.Dir].ReadOnly = !fId;
			foreach (CLogSim.IMPORT_DATA frame in fId ? m_Ids : m_Frames)
			{
				dgv.Rows.Add(false, frame.Ch, frame.Id, frame.Dir);
			}
			// The grid and the condition list sit in the same place; only one of them is visible.
			dgv.Visible = !radioButtonCond.Checked;
			listBoxCond.Visible = buttonCond.Visible = radioButtonCond.Checked;
			ShowCond();
		}

		private void ShowCond()
		{
			// Keeps the selected row across the rebuild; with nothing selected (-1) the first row
			// is selected.
			int index = Math.Max(0, listBoxCond.SelectedIndex);
			listBoxCond.Items.Clear();
			for (int i = 0; i < COND_NUM; i++)
			{
				listBoxCond.Items.Add(string.Format("{0}: {1}", i + 1, m_Cond[i].fEnable ? "Enabled" : "Disabled"));
			}
			listBoxCond.SelectedIndex = index;
		}

		private void buttonCond_Click(object sender, EventArgs e)
		{
			// The dialog gets the selected Cond object; ShowCond afterwards refreshes its
			// Enabled/Disabled text.
			DlgImportCond dlg = new DlgImportCond(m_Cond[listBoxCond.SelectedIndex]);
			dlg.ShowDialog(this);
			dlg.Dispose();
			ShowCond();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			CLogSim.IMPORT import = m_LogSim.import;
			// Commits a pending check-box or combo edit so the cell values read below are the ones
			// shown.
			dataGridViewFrame.EndEdit();
			import.Mode = radioButtonFrame.Checked ? 0 : (radioButtonId.Checked ? 1 : 2);
			import.dataList = new List<CLogSim.IMPORT_DATA>();
			foreach (DataGridViewRow row in dataGridViewFrame.Rows)
			{
				// Convert.ToBoolean gives false for a cell whose value is null.
				if (Convert.ToBoolean(row.Cells[(int)Col.Check].Value))
				{
					import.dataList.Add(new CLogSim.IMPORT_DATA
					{
						Ch = (string)row.Cells[(int)Col.Ch].Value,
						Id = (string)row.Cells[(int)Col.Id].Value,
						Dir = (string)row.Cells[(int)Col.Dir].Value,
					});
				}
			}
			import.cond = m_Cond;
			// The OK button has no DialogResult of its own; setting it here closes the dialog with
			// OK.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			radioButtonFrame = new RadioButton();
			radioButtonId = new RadioButton();
			radioButtonCond = new RadioButton();
			dataGridViewFrame = new DataGridView();
			listBoxCond = new ListBox();
			buttonCond = new Button();
			buttonOk = new Button();
			buttonCancel = new Button();
			SuspendLayout();

			radioButtonFrame.Name = "radioButtonFrame";
			radioButtonFrame.Text = "Chosen frames";
			radioButtonFrame.Location = new Point(12, 10);
			radioButtonFrame.AutoSize = true;
			radioButtonFrame.CheckedChanged += radioButton_CheckedChanged;
			radioButtonId.Name = "radioButtonId";
			radioButtonId.Text = "Frames by ID, with direction";
			radioButtonId.Location = new Point(12, 32);
			radioButtonId.AutoSize = true;
			radioButtonId.CheckedChanged += radioButton_CheckedChanged;
			radioButtonCond.Name = "radioButtonCond";
			radioButtonCond.Text = "Frames matching a condition";
			radioButtonCond.Location = new Point(12, 54);
			radioButtonCond.AutoSize = true;
			radioButtonCond.CheckedChanged += radioButton_CheckedChanged;

			dataGridViewFrame.Name = "dataGridViewFrame";
			dataGridViewFrame.Location = new Point(12, 82);
			dataGridViewFrame.Size = new Size(340, 220);
			dataGridViewFrame.AllowUserToAddRows = false;
			dataGridViewFrame.AllowUserToDeleteRows = false;
			dataGridViewFrame.RowHeadersVisible = false;
			dataGridViewFrame.Font = CCmnDef.DGV_FONT;
			dataGridViewFrame.RowTemplate.Height = 20;
			dataGridViewFrame.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colCheck", HeaderText = "", Width = 30 });
			dataGridViewFrame.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCh", HeaderText = "Ch", Width = 70, ReadOnly = true });
			dataGridViewFrame.Columns.Add(new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "ID", Width = 110, ReadOnly = true });
			var colDir = new DataGridViewComboBoxColumn { Name = "colDir", HeaderText = "Dir", Width = 80 };
			colDir.Items.AddRange(CCmnDef.DIR_TYPE);
			dataGridViewFrame.Columns.Add(colDir);

			listBoxCond.Name = "listBoxCond";
			listBoxCond.Location = new Point(12, 82);
			listBoxCond.Size = new Size(250, 220);
			buttonCond.Name = "buttonCond";
			buttonCond.Text = "Edit...";
			buttonCond.Location = new Point(270, 82);
			buttonCond.Size = new Size(82, 25);
			buttonCond.Click += buttonCond_Click;

			buttonOk.Name = "buttonOk";
			buttonOk.Text = "OK";
			buttonOk.Location = new Point(196, 312);
			buttonOk.Size = new Size(75, 25);
			buttonOk.Click += buttonOk_Click;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(277, 312);
			buttonCancel.Size = new Size(75, 25);
			buttonCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(364, 349);
			Controls.AddRange(new Control[] { radioButtonFrame, radioButtonId, radioButtonCond, dataGridViewFrame, listBoxCond, buttonCond, buttonOk, buttonCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Shown += DlgSimImport_Shown;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
