/*
 * Keeps a list of CAN and LIN simulation rows in m_simDataList, shows it in a virtual-mode grid,
 * and replays it on a device reached through m_UsbCtrl. The grid stores no values: CellValueNeeded
 * builds each cell from the list, the loop points and m_RunIndex, so every edit changes the list
 * and then sets RowCount or refreshes. A run starts in LogSimControl, which uploads every row in
 * chunks through SetSimDataAll, sends the loop range and then the control command. timerStatus
 * then polls the device, moves the yellow highlight and switches to break mode or stops on the
 * reported state. m_fAllData marks the device copy as stale after structural edits, so single-row
 * uploads are skipped until the next full upload. Rows are saved and opened as XML through
 * LSM_XML, imported from logs through DlgSimImport and a progress dialog, and exported as text
 * logs.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace ViCSiM
{
    public partial class FormSim : DockContent
    {
        #region Enum

        /// <summary>
        /// Col, COL_NAME, COL_TEXT and COL_WIDTH are parallel by position. A new column needs an
        /// entry in all four at the same place.
        /// </summary>
        enum Col
        {
            Num,
            /// <summary>
            /// Image column: CellValueNeeded shows the Break, Run or RunBreak icon here, and a left
            /// click toggles the row's fBreak.
            /// </summary>
            Break,
            /// <summary>
            /// Image column for the loop start and end markers, drawn from m_SimLoopPoint rather
            /// than from the row data.
            /// </summary>
            Loop,
            /// <summary>
            /// Checkbox column bound to fEnData; disabled rows cannot carry a breakpoint or a loop
            /// marker.
            /// </summary>
            Enable,
            /// <summary>
            /// Dir through Label form the contiguous range that the run highlight and the bold font
            /// loops walk, so a new column placed after Label or before Dir falls outside that
            /// styling.
            /// </summary>
            Dir,
            Ch,
            Type,
            Id,
            Dlc,
            Data,
            Cs,
            Wait,
            Label,
        };

        /// <summary>
        /// Supplies each grid column's Name, and its length sets COL_LEN, which is the number of
        /// columns InitializeGrid creates.
        /// </summary>
        static readonly string[] COL_NAME = {
            "colNum",
            "colBreak",
            "colLoop",
            "colEn",
            "colDir",
            "colCh",
            "colType",
            "colId",
            "colDlc",
            "colData",
            "colCs",
            "colWait",
            "colLabel",
        };

        /// <summary>
        /// Header texts, used as they stand and not looked up through CMultiLang.
        /// </summary>
        readonly string[] COL_TEXT = {
            "No.",
            "B",
            "L",
            "E",
            "Dir",
            "Ch",
            "Type",
            "ID",
            "DLC",
            "Data",
            "CS",
            "Wait",
            "Label",
        };

        /// <summary>
        /// Pixel widths applied to each column; the No. column also uses its entry as MinimumWidth
        /// so the number cannot be squeezed.
        /// </summary>
        readonly int[] COL_WIDTH = {
            45,
            25,
            25,
            25,
            30,
            40,
            70,
            70,
            30,
            175,
            25,
            50,
            175,
        };

        /// <summary>
        /// Taken from COL_NAME, so the other two arrays must be at least as long or InitializeGrid
        /// indexes past their end.
        /// </summary>
        readonly int COL_LEN = COL_NAME.Length;

        /// <summary>
        /// Indexes into imageListLoop, matching the key order set on that list: 0 is the start icon
        /// and 1 the end icon.
        /// </summary>
        enum Image
        {
            LoopStart,
            LoopEnd,
        }

        enum Loop
        {
            None,
            Start,
            End
        }

        #endregion

        #region Variable

        /// <summary>
        /// Row height applied to RowTemplate in InitializeGrid, so it replaces the height the
        /// designer sets.
        /// </summary>
        const int DGV_ROW_HEIGHT = 18;

        readonly Color DGV_INDEX_FORECOLOR = Color.FromArgb(43, 145, 175);
        /// <summary>
        /// Yellow used for the row the device is executing, both as cell back color and as
        /// selection back color while running or stopped at a break.
        /// </summary>
        readonly Color DGV_SIM_BACKCOLOR = Color.FromArgb(255, 238, 98);
        readonly Color DGV_SIM_FORECOLOR = Color.Black;
        /// <summary>
        /// Text color of every row whose fBreak is set, applied by CellValueNeeded and the toggle
        /// methods.
        /// </summary>
        readonly Color DGV_BREAK_FORECOLOR = Color.Red;
        /// <summary>
        /// Text color of rows whose fEnData is cleared.
        /// </summary>
        readonly Color DGV_DISABLE_FORECOLOR = Color.Silver;

        /// <summary>
        /// Device link; every upload, control and status call is skipped or fails early when its
        /// fIsCom is false.
        /// </summary>
        CUsbCtrl                    m_UsbCtrl;
        /// <summary>
        /// Rebuilt for each export and import; its progress event runs the actual work.
        /// </summary>
        DlgProgress                 m_DlgProgress;
        /// <summary>
        /// Base caption; running and break states append a suffix, and the stop handler compares
        /// Text with this value to tell whether a run was active.
        /// </summary>
        string                      m_Title;
        /// <summary>
        /// Modeless loop count dialog, created on demand; every use checks IsDisposed first because
        /// the user can close it at any time.
        /// </summary>
        DlgLoopCount                m_DlgLoopCount;
        /// <summary>
        /// Shared with the row and loop dialogs: simData is the in and out slot for DlgSimData, and
        /// fLoopCount and LoopCount are the loop settings LogSimControl sends.
        /// </summary>
        CLogSim                     m_LogSim;
        /// <summary>
        /// The constructor replaces this instance with the caller's list, so edits here change that
        /// same list object.
        /// </summary>
        List<CLogSim.SIM_DATA>      m_simDataList = new List<CLogSim.SIM_DATA>();
        /// <summary>
        /// Template for new rows; each confirmed new or inserted row becomes the next template.
        /// </summary>
        CLogSim.SIM_DATA            m_defaultSimData = new CLogSim.SIM_DATA();
        int                         m_PreLoopStart;
        int                         m_PreLoopEnd;
        bool                        m_fPreLoopCount;
        int                         m_PreLoopCount;
        /// <summary>
        /// Start and End row indexes of the loop range; -1 means unset, and both must be set or
        /// both unset before a run.
        /// </summary>
        CLogSim.LOOP_POINT          m_SimLoopPoint = new CLogSim.LOOP_POINT();
        CLogSim.LOOP_COUNT          m_SimLoopCount = new CLogSim.LOOP_COUNT();
        CEnvSettings                m_EnvSettings;
        /// <summary>
        /// True while the device copy of the rows is out of date; SetSimData skips single-row
        /// uploads then, and LogSimControl clears it after a full upload.
        /// </summary>
        bool                        m_fAllData;
        /// <summary>
        /// Mode last sent by LogSimControl, or Break once the timer sees the device stopped after a
        /// step; the grid click handlers read it to allow breakpoint edits during a break.
        /// </summary>
        byte                        m_ControlMode;
        /// <summary>
        /// Last opened XML file; its name without extension seeds the open dialog.
        /// </summary>
        string                      m_OpenFile;
        /// <summary>
        /// Shared by save and export, so the last path used by either seeds the other; starts as
        /// "simulation".
        /// </summary>
        string                      m_SaveFile;
        /// <summary>
        /// Set after a confirmed import; not read back by the shown handlers.
        /// </summary>
        string                      m_ImportFile;
        /// <summary>
        /// Row the device last reported as executing, or -1; continue resumes here and
        /// CellValueNeeded draws the Run icons on it.
        /// </summary>
        int                         m_RunIndex = -1;
        /// <summary>
        /// Row whose cells currently carry the yellow back color and bold font, kept so the next
        /// tick or a stop can restore exactly that row.
        /// </summary>
        int                         m_YellowIndex = -1;
        /// <summary>
        /// Zero-based export format taken from the save dialog's filter index.
        /// </summary>
        int                         m_FilterIndex = 0;
        /// <summary>
        /// Zero-based import format taken from the open dialog's filter index and passed to
        /// DlgSimImport.
        /// </summary>
        int                         m_ImportIndex;

        /// <summary>
        /// Log records handed to DlgSimImport and then read by ImportLogData; cleared before and
        /// after each import.
        /// </summary>
        List<CCmnDef.LOG> TempLogList = new List<CCmnDef.LOG>();

        /// <summary>
        /// Kept across dialog openings and shared by find and replace, so search terms carry over
        /// between the two.
        /// </summary>
        SimCond m_findCond = new SimCond();
        SimCond m_replaceOpt = new SimCond();

        /// <summary>
        /// Owner of the wait cursor and of error messages shown through CCmnDef.DispErrorMessage.
        /// </summary>
        FormMain m_ParentForm;


        #endregion

        #region Function

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="UsbCtrl"></param>
        /// <param name="LogSim"></param>
        /// <param name="sd"></param>
        /// <param name="lp"></param>
        /// <param name="lc"></param>
        /// <param name="EnvSettings"></param>
        public FormSim(FormMain mainForm, CUsbCtrl UsbCtrl, CLogSim LogSim,
            List<CLogSim.SIM_DATA> sd, CLogSim.LOOP_POINT lp, CLogSim.LOOP_COUNT lc, CEnvSettings EnvSettings)
        {
            InitializeComponent();

            // 
            // このウィンドウを非表示にできるようにする
            // 
            base.HideOnClose = true;

            // メインフォーム
            m_ParentForm = mainForm;

            // The row list is held by reference, so the caller sees every change made through this
            // form.
            m_UsbCtrl = UsbCtrl;
            m_LogSim = LogSim;
            m_simDataList = sd;
            m_SimLoopPoint = lp;
            m_SimLoopCount = lc;
            // Copies the stored loop count into m_LogSim, which is what DlgLoopCount edits and
            // LogSimControl sends.
            m_LogSim.LoopCount = lc.LoopCount;
            m_LogSim.fLoopCount = lc.fLoopCount;

            m_EnvSettings = EnvSettings;

            // メインタイトル文言
            m_Title = CMultiLang.GetCultureString("TITLE_FORM_SIM");

            // Caption starts as the bare title; SetButtonEnable later appends run state text.
            this.Text = m_Title;
        }

        private void FormSim_Load(object sender, EventArgs e)
        {
            // Starts idle; this flag decides whether the form may close and whether grid edits are
            // allowed.
            CCmnDef.SimRunning = false;

            m_DlgProgress = null;
            m_DlgLoopCount = null;

            // Nothing has been uploaded yet, so the device copy counts as stale.
            m_fAllData = true;

            m_PreLoopStart = m_SimLoopPoint.Start;
            m_PreLoopEnd = m_SimLoopPoint.End;
            m_fPreLoopCount = m_SimLoopCount.fLoopCount;
            m_PreLoopCount = m_SimLoopCount.LoopCount;

            m_RunIndex = -1;
            m_YellowIndex = -1;

            m_OpenFile = "";
            // Default base name offered by the save and export dialogs.
            m_SaveFile = "simulation";
            m_ImportFile = "";
            m_ImportIndex = -1;

            if (m_simDataList.Count == 0)
            {
                m_simDataList.Clear();
            }

            // The continue button stays hidden until the timer enters break mode.
            continueToolStripButton.Visible = false;

            // Builds the grid columns before the rows are restored, since the restore writes to
            // Loop cells.
            SetCaption();
            RestoreXmlLogSimulationData();

            // An empty list gets the empty-state buttons; otherwise the data-dependent buttons are
            // enabled.
            if (m_simDataList.Count == 0)
            {
                InitSetting();
            }
            else
            {
                SetSimButtonEnable();
            }
        }

        /// <summary>
        /// Close is refused while SimRunning, which is true both while running and while stopped at
        /// a break.
        /// </summary>
        private void FormSim_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CCmnDef.SimRunning)
            {
                e.Cancel = true;
                return;
            }

            // Loop Count ダイアログ
            if (m_DlgLoopCount != null && m_DlgLoopCount.IsDisposed == false)
            {
                m_DlgLoopCount.Close();
            }

            // シミュレーション中断
            if (stopToolStripButton.Enabled)
            {
                int index = 0;
                if (m_RunIndex != -1)
                {
                    index = m_RunIndex;
                }

                LogSimControl((byte)CCmnDef.CTRL_MODE.Stop, index, false);
            }

            // 終了
            CCmnDef.ClosedSim();
        }

        /// <summary>
        /// With HideOnClose set, closing only hides the dock window, so the hide is reported here
        /// instead of in FormClosing.
        /// </summary>
        private void FormSim_VisibleChanged(object sender, EventArgs e)
        {
            if (base.IsHidden)
            {
                // 非表示
                CCmnDef.ClosedSim();
            }
        }

        /// <summary>
        /// Repaints the whole grid on resize so the virtual cells are redrawn at the new size.
        /// </summary>
        private void FormSim_Resize(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// シミュレーションデータを復元する。
        /// </summary>
        private void RestoreXmlLogSimulationData()
        {
            // Load sets m_fAllData first, so each SetSimData call here returns before sending; the
            // rows reach the device on the next full upload.
            if (m_simDataList.Count > 0)
            {
                DataGridView dgv = dataGridViewSim;

                for (int i = 0; i < m_simDataList.Count; i++)
                {
                    SetSimData(i);
                }

                // Assumes the stored loop points are within the list; an index past the last row
                // would throw when indexing the grid.
                if (m_SimLoopPoint.Start != -1)
                {
                    dgv[(int)Col.Loop, m_SimLoopPoint.Start].Value = imageListLoop.Images[(int)Image.LoopStart];
                }

                if (m_SimLoopPoint.End != -1)
                {
                    dgv[(int)Col.Loop, m_SimLoopPoint.End].Value = imageListLoop.Images[(int)Image.LoopEnd];
                }
            }
        }

        /// <summary>
        /// OnCellMouseDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report -1 for row or column, and they open no editor.
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            if (-1 == column || -1 == row)
            {
                return;
            }

            if (CCmnDef.SimRunning)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;

            // The icon and checkbox columns act on mouse up, so a double click there must not also
            // open the editor.
            if ((int)Col.Break == column ||
                (int)Col.Loop == column ||
                (int)Col.Enable == column)
            {
                return;
            }

            CopyRedoDatas();

            // シミュレーションデータ
            m_LogSim.simData = m_simDataList[row];

            DlgSimData dlg = new DlgSimData(m_LogSim);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_simDataList[row] = m_LogSim.simData;
                dataGridViewSim.Refresh();
                // Uploads just this row when the device already holds the full list.
                SetSimData(row);

                CCmnDef.SetRedoEnable();
            }

            dlg.Dispose();
        }

        /// <summary>
        /// CellMouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int row = e.RowIndex;

            // In break mode, clicking the row the device stopped on keeps the yellow selection and
            // bold text so the stop point stays visible; clicking any other row restores normal
            // selection colors and unbolds the run row.
            if (m_ControlMode == (int)CCmnDef.CTRL_MODE.Break)
            {
                // 実行中カレントセルの背景色を設定
                if (row == m_RunIndex)
                {
                    dgv.DefaultCellStyle.SelectionBackColor = DGV_SIM_BACKCOLOR;
                    dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_FORECOLOR;

                    // Only Dir through Label; No., B, L and E keep their own styles.
                    for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
                    {
                        dgv[i, row].Style.Font = CCmnDef.DGV_BOLD_FONT;
                    }
                }
                else
                {
                    dgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
                    dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
                    if (m_RunIndex > -1)
                    {
                        for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
                        {
                            dgv[i, m_RunIndex].Style.Font = CCmnDef.DGV_FONT;
                        }
                    }
                }
            }
            else
            {
                dgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
                dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
                if (m_RunIndex > -1)
                {
                    for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
                    {
                        dgv[i, m_RunIndex].Style.Font = CCmnDef.DGV_FONT;
                    }
                }
            }

            // コンテキストメニュー
            if (row >= 0 && MouseButtons.Right == e.Button)
            {
                dgv.ContextMenuStrip = contextMenuStrip1;
            }
        }

        /// <summary>
        /// 行なしコンテキストメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dgv = dataGridViewSim;
            // Lets the context menu open over an empty grid, where CellMouseDown never sees a row.
            if (dgv.CurrentCell == null && dgv.RowCount == 0 && MouseButtons.Right == e.Button)
            {
                dgv.ContextMenuStrip = contextMenuStrip1;
            }
        }

        /// <summary>
        /// BreakON/OFF, LoopStart/End, DataEnable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            if (-1 == column || -1 == row)
            {
                return;
            }

            // Right clicks only open the context menu and never toggle a flag.
            if (MouseButtons.Right == e.Button)
            {
                return;
            }

            // SimRunning is true during a break, so this check comes first to allow breakpoint
            // edits while stopped; loop and enable edits stay blocked.
            if (m_ControlMode == (int)CCmnDef.CTRL_MODE.Break)
            {
                // BreakON/OFF
                if ((int)Col.Break == column)
                {
                    SetBreakEnable(row);
                }
                return;
            }

            // While running, clicks change nothing.
            if (CCmnDef.SimRunning)
            {
                return;
            }

            // BreakON/OFF
            if ((int)Col.Break == column)
            {
                SetBreakEnable(row);
                return;
            }

            // LoopStart/End
            if ((int)Col.Loop == column)
            {
                SetLoopPosition(row);
                return;
            }

            // DataEnable
            if ((int)Col.Enable == column)
            {
                SetDataEnable(row);
                return;
            }
        }

        /// <summary>
        /// ショートカットキー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_KeyDown(object sender, KeyEventArgs e)
        {
            // フラグが付いていたら実行しない
            if (e.Shift || e.Alt)
            {
                return;
            }

            // Each Ctrl shortcut runs its toolbar handler only if that button is enabled, so
            // shortcuts follow the same rules as the buttons; Handled is set either way so the
            // grid's own Ctrl+C and similar keys never run.
            if (e.Control)
            {
                if (e.KeyCode == Keys.N)
                {
                    e.Handled = true;
                    if (newDataToolStripButton.Enabled)
                    {
                        newDataToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.X)
                {
                    e.Handled = true;
                    if (cutToolStripButton.Enabled)
                    {
                        cutToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    e.Handled = true;
                    if (copyToolStripSplitButton.Enabled)
                    {
                        copyToolStripSplitButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.V)
                {
                    e.Handled = true;
                    if (pasteToolStripSplitButton.Enabled)
                    {
                        pasteToolStripSplitButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.I)
                {
                    e.Handled = true;
                    if (insertCopiedToolStripButton.Enabled)
                    {
                        insertCopiedToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.E)
                {
                    e.Handled = true;
                    if (insertToolStripButton.Enabled)
                    {
                        insertToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.F)
                {
                    e.Handled = true;
                    if (findToolStripButton.Enabled)
                    {
                        findToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.R)
                {
                    e.Handled = true;
                    if (replaceToolStripButton.Enabled)
                    {
                        replaceToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.U)
                {
                    e.Handled = true;
                    if (upToolStripButton.Enabled)
                    {
                        upToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.D)
                {
                    e.Handled = true;
                    if (downToolStripButton.Enabled)
                    {
                        downToolStripButton_Click(null, null);
                    }
                }
            }
            else
            {
                // Delete without modifiers removes the selected rows, subject to the delete
                // button's state.
                if (e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    if (deleteDataToolStripButton.Enabled)
                    {
                        deleteDataToolStripButton_Click(null, null);
                    }
                }
            }
        }


        #region ツールバー

        /// <summary>
        /// クリアボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearToolStripButton_Click(object sender, EventArgs e)
        {
            // Clearing needs a Yes; it empties the list, resets the loop points and the run
            // indexes, and leaves only the new and insert buttons usable.
            string message = CMultiLang.GetCultureString("MSG_CLEAR_CONFIRM");
            if (MessageBox.Show(this, message, CMultiLang.GetCultureString("TITLE_FORM_SIM"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                CopyRedoDatas();
                ClearSimData();

                SetDataButtonEnable(false);

                CCmnDef.SetRedoEnable();
            }
        }

        /// <summary>
        /// オープンボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            // ファイルダイアログ設定
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SIM");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            // Offers the last opened name without its extension; the filter supplies the
            // extension.
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_OpenFile);

            // ダイアログ表示
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;

                m_OpenFile = openFileDialog1.FileName;
                // The chosen folder becomes the working directory used by every later file dialog.
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);

                // Redoデータコピー
                CopyRedoDatas();

                // ロード
                OpenSimData(m_OpenFile);

                // Count is zero when the file held no rows, or when loading failed and the list
                // was already empty.
                if (m_simDataList.Count == 0)
                {
                    SetDataButtonEnable(false);
                    CCmnDef.SetRedoEnable();

                    m_ParentForm.Cursor = Cursors.Default;
                    return;
                }

                // Sets RowCount to the new list size so the virtual grid asks for every visible
                // cell again.
                UpdateDgv();

                // ボタン
                SetSimButtonEnable();

                CCmnDef.SetRedoEnable();

                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 保存ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // Saving an empty list is refused with a message.
            if (m_simDataList.Count == 0)
            {
                MessageBox.Show(CMultiLang.GetCultureString("MSG_NON_SIMDATA"),
                                CMultiLang.GetCultureString("TITLE_APP"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // ファイルダイアログ設定
            saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SIM");
            saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_SaveFile);
            saveFileDialog1.Title = CMultiLang.GetCultureString("TITLE_DATA_SAVE");

            // ダイアログ表示
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;

                m_SaveFile = saveFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);

                // XMLファイルにシミュレーションデータを保存
                SaveSimData(m_SaveFile);

                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// カットボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            // Copy must run before delete, because delete acts on the current selection and
            // removes those rows.
            CopyRedoDatas();

            copyToolStripSplitButton_Click(null, null);
            deleteDataToolStripButton_Click(null, null);

            CCmnDef.SetRedoEnable();
        }

        /// <summary>
        /// コピーボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyToolStripSplitButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;

            // 行を番号順に並び替え
            ArrayList indexList = new ArrayList();
            // SelectedRows comes in selection order, so the indexes are sorted ascending to keep
            // list order on the clipboard. For example, selecting rows 5, 2, 3 yields 2, 3, 5.
            foreach (DataGridViewRow row in dataGridViewSim.SelectedRows)
            {
                indexList.Add(row.Index);
            }
            indexList.Sort();

            // Program.Clipboard is application-wide, so a copy here replaces whatever another form
            // put there.
            Program.Clipboard.Clear();
            Program.PkgInfoList.Clear();

            for (int i = 0; i < indexList.Count; i++)
            {
                int index = (int)indexList[i];

                // Deep copies keep later edits to the list from changing the clipboard contents.
                CLogSim.SIM_DATA sd = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(m_simDataList[index]);

                // クリップボードへ格納
                Program.Clipboard.Add(new KeyValuePair<Type, object>(sd.GetType(), sd));

                // PkgInfoリストへ格納
                Program.PkgInfoList.Add((PkgInfo)sd);
            }
            CCmnDef.SetPasteEnable();

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 貼付けボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteToolStripSplitButton_Click(object sender, EventArgs e)
        {
            // Nothing to paste, so neither the list nor the grid is touched.
            if (Program.Clipboard.Count == 0)
            {
                return;
            }

            m_ParentForm.Cursor = Cursors.WaitCursor;

            CopyRedoDatas();

            int index;
            // Pasting starts at the current row, or at row 0 when the grid has no current cell.
            if (dataGridViewSim.CurrentCell == null)
            {
                index = 0;
            }
            else
            {
                index = dataGridViewSim.CurrentCell.RowIndex;
            }
            int index1 = index;
            int row_top = -1;
            int row_nums = 0;

            // The first clipboard entry decides the path: simulation rows are copied directly, and
            // any other type is read from Program.PkgInfoList.
            object obj1 = Convert.ChangeType(Program.Clipboard[0].Value, Program.Clipboard[0].Key);
            CLogSim.SIM_DATA sd = new CLogSim.SIM_DATA();

            // CLogSim.SIM_DATAのデータが入ってなかったらCAN-DBの情報が入ってる
            if (obj1.GetType() == sd.GetType())
            {
                foreach (KeyValuePair<Type, object> data in Program.Clipboard)
                {
                    sd = (CLogSim.SIM_DATA)Convert.ChangeType(data.Value, data.Key);

                    // Stops at 100000 rows, the list limit used throughout this form.
                    if (index >= 100000)
                    {
                        break;
                    }

                    // Rows from the cursor down are overwritten, and rows past the end are
                    // appended. For example, with 5 rows, the cursor on row 3 and 4 clipboard
                    // rows, rows 3 and 4 are replaced and two rows are added at 5 and 6, giving
                    // row_top 5 and row_nums 2.
                    if (index < m_simDataList.Count)
                    {
                        m_simDataList[index] = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(sd);
                    }
                    else
                    {
                        if (row_top == -1)
                        {
                            row_top = index;
                        }
                        row_nums++;

                        CLogSim.SIM_DATA copySimData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(sd);
                        m_simDataList.Add(copySimData);
                    }

                    index++;
                }
            }
            else
            {
                foreach (PkgInfo packageData in Program.PkgInfoList)
                {
                    if (index >= 100000)
                    {
                        break;
                    }

                    if (index < m_simDataList.Count)
                    {
                        CLogSim.SIM_DATA simData = m_simDataList[index];
                        CCmnDef.Copy<PkgInfo, CLogSim.SIM_DATA>(packageData, ref simData);
                    }
                    else
                    {
                        if (row_top == -1)
                        {
                            row_top = index;
                        }
                        row_nums++;

                        CLogSim.SIM_DATA copySimData = new CLogSim.SIM_DATA();

                        CCmnDef.Copy<PkgInfo, CLogSim.SIM_DATA>(packageData, ref copySimData);
                        m_simDataList.Add(copySimData);
                    }

                    index++;
                }
            }

            // Only appended rows grow the virtual grid; overwritten rows are redrawn by the
            // Refresh below.
            dataGridViewSim.RowCount += row_nums;

            dataGridViewSim.ClearSelection();
            // Selects every pasted row, from the starting row up to the last written index.
            for (int i = index1; i < index; i++)
            {
                dataGridViewSim.Rows[i].Selected = true;
            }
            dataGridViewSim.Refresh();

            if (row_nums != 0)
            {
                MoveLoopPoints(row_top, row_nums);
            }

            // Run buttons are enabled only while the device link is open.
            SetDataButtonEnable(m_UsbCtrl.fIsCom);

            CCmnDef.SetRedoEnable();

            // Rows changed without single-row uploads, so the device copy is stale until the next
            // full upload.
            m_fAllData = true;

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 新規挿入ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void insertToolStripButton_Click(object sender, EventArgs e)
        {
            // At the row limit the insert does nothing.
            if (100000 <= m_simDataList.Count)
            {
                return;
            }

            CopyRedoDatas();

            // 仮データ
            CLogSim temp = new CLogSim();
            // The dialog edits a deep copy, so cancelling leaves the template unchanged.
            temp.simData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(m_defaultSimData);

            // シミュレーションデータ
            DlgSimData dlg = new DlgSimData(temp);

            if (DialogResult.OK == dlg.ShowDialog())
            {
                // The confirmed row becomes the template for the next new row.
                m_defaultSimData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(temp.simData);

                DataGridView dgv = dataGridViewSim;

                int index = 0;
                // index is still 0 here, so this branch is taken only when the list is empty.
                if (index == m_simDataList.Count)
                {
                    m_simDataList.Add(temp.simData);
                }
                else
                {
                    // Inserts at the current row, which pushes that row down; new data, by
                    // contrast, goes below it.
                    if (dgv.CurrentCell != null)
                    {
                        index = dgv.CurrentCell.RowIndex;
                    }

                    m_simDataList.Insert(index, temp.simData);
                }

                dataGridViewSim.RowCount++;

                // Moves the cursor onto the new row; the Ch column is the usual target for cursor
                // moves in this form.
                dataGridViewSim.CurrentCell = dataGridViewSim[(int)Col.Ch, index];

                // Loop points at or below the new row move down by one. For example, Start 4 and
                // End 8 become 5 and 9 after an insert at row 4.
                MoveLoopPoints(index, 1);

                CCmnDef.SetRedoEnable();

                SetDataButtonEnable(m_UsbCtrl.fIsCom);

                m_fAllData = true;
            }

            dlg.Dispose();
        }

        /// <summary>
        /// クリップボードからの挿入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void insertCopiedToolStripButton_Click(object sender, EventArgs e)
        {
            // Refused at the row limit before anything changes.
            if (100000 <= m_simDataList.Count)
            {
                return;
            }

            m_ParentForm.Cursor = Cursors.WaitCursor;

            CopyRedoDatas();

            int index;
            if (dataGridViewSim.CurrentCell == null)
            {
                index = 0;
            }
            else
            {
                index = dataGridViewSim.CurrentCell.RowIndex;
            }
            int index1 = index;
            int row_top = -1;
            int row_nums = 0;

            // Clipboard rows are inserted at the cursor and push the existing rows down; inserting
            // stops with a notice once the list reaches the limit.
            if (Program.Clipboard.Count > 0)
            {
                object obj1 = Convert.ChangeType(Program.Clipboard[0].Value, Program.Clipboard[0].Key);
                CLogSim.SIM_DATA sd = new CLogSim.SIM_DATA();

                if (obj1.GetType() == sd.GetType())
                {
                    foreach (KeyValuePair<Type, object> data in Program.Clipboard)
                    {
                        sd = (CLogSim.SIM_DATA)Convert.ChangeType(data.Value, data.Key);

                        if (m_simDataList.Count < 100000)
                        {
                            if (row_top == -1)
                            {
                                row_top = index;
                            }
                            row_nums++;

                            m_simDataList.Insert(index, CCmnDef.DeepCopy<CLogSim.SIM_DATA>(sd));
                            index++;
                        }
                        else
                        {
                            string message = CMultiLang.GetCultureString("MSG_MAX");
                            CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_FORM_SIM"), message, 500, 2500, 500);
                            break;
                        }
                    }
                }
                else
                {
                    foreach (PkgInfo packageData in Program.PkgInfoList)
                    {
                        if (m_simDataList.Count < 100000)
                        {
                            if (row_top == -1)
                            {
                                row_top = index;
                            }
                            row_nums++;

                            CLogSim.SIM_DATA simData = new CLogSim.SIM_DATA();
                            CCmnDef.Copy<PkgInfo, CLogSim.SIM_DATA>(packageData, ref simData);
                            m_simDataList.Insert(index, simData);
                            index++;
                        }
                        else
                        {
                            string message = CMultiLang.GetCultureString("MSG_MAX");
                            CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_FORM_SIM"), message, 500, 2500, 500);
                            break;
                        }
                    }
                }
            }

            dataGridViewSim.RowCount += row_nums;

            dataGridViewSim.Refresh();

            if (row_nums > 0)
            {
                // Shifts loop points at or below the insert point by the number of rows inserted.
                // For example, Start 2 and End 6 become 5 and 9 after three rows are inserted at
                // row 2.
                MoveLoopPoints(row_top, row_nums);
            }

            CCmnDef.SetRedoEnable();

            // Selects the inserted rows, from the starting row up to the last inserted index.
            dataGridViewSim.ClearSelection();
            for (int i = index1; i < index; i++)
            {
                dataGridViewSim.Rows[i].Selected = true;
            }

            // Keeps RowCount equal to the list length after the insert.
            UpdateDgv();

            SetDataButtonEnable(m_UsbCtrl.fIsCom);

            m_fAllData = true;

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// インポートボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void importToolStripButton_Click(object sender, EventArgs e)
        {
            // ファイルダイアログ設定
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_LOG");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            // Clears the name so no earlier file is offered as the log to import.
            openFileDialog1.FileName = "";

            // ダイアログ表示
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // FilterIndex is one-based and m_ImportIndex is zero-based, so ASC is the third
                // filter entry, the one that reads a CAN-DB file first.
                m_ImportIndex = openFileDialog1.FilterIndex - 1;
                // Captured now because the optional CAN-DB dialog below reuses openFileDialog1 and
                // changes FileName.
                string file = openFileDialog1.FileName;

                if (m_ImportIndex == (int)CCmnDef.FILE_TYPE.ASC) // CAN-DBデータは読み込みはここで行う
                {
                    // Any earlier CAN-DB message list is dropped before this import.
                    LogConvert.Clear();

                    // Answering No, or cancelling the CAN-DB file dialog, still imports the log,
                    // only without a CAN-DB list loaded.
                    if(MessageBox.Show(this, CMultiLang.GetCultureString("MSG_CANDB_CONFIRM"), CMultiLang.GetCultureString("TITLE_FORM_MON"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Narrows the same dialog to .dbc files for this second pick.
                        openFileDialog1.Filter = "CAN-DB (*.dbc)|*.dbc";    // CAN-DB
                        openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;

                        if (DialogResult.OK == openFileDialog1.ShowDialog())
                        {
                            try
                            {
                                // Encoding.Default reads the file in the system's ANSI code page.
                                using (StreamReader strmReader = new StreamReader(openFileDialog1.FileName, Encoding.Default))
                                {
                                    LogConvert.readMsgList(strmReader);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine
                                                + ex.Message, CMultiLang.GetCultureString("TITLE_FORM_SIM"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // A CAN-DB read failure abandons the whole import before
                                // DlgSimImport opens.
                                return;
                            }
                        }
                    }
                }

                // The list is cleared and handed to DlgSimImport; ImportLogData later reads
                // whatever records it holds.
                TempLogList.Clear();
                DlgSimImport dlg = new DlgSimImport(m_LogSim, TempLogList, file, m_ImportIndex);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    CopyRedoDatas();

                    m_ImportFile = openFileDialog1.FileName;
                    m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);

                    // Imported rows invalidate any run position, so both highlight indexes are
                    // reset.
                    m_RunIndex = m_YellowIndex = -1;

                    // Rows are appended after this count, which lets a cancelled or failed import
                    // be undone.
                    int beforeCount = m_simDataList.Count;

                    if (DialogResult.OK != ImportLogDataProgress())
                    {
                        // Removes the rows appended by the partial import, from the end back to
                        // the old count.
                        if (m_simDataList.Count > beforeCount)
                        {
                            for (int i = m_simDataList.Count - 1; i >= beforeCount; i--)
                            {
                                m_simDataList.RemoveAt(i);
                            }
                        }

                        TempLogList.Clear();
                        dlg.Dispose();
                        return;
                    }

                    // Number of rows actually added after filtering and the row limit.
                    int logCount = m_simDataList.Count - beforeCount;

                    // ログインポートの件数が多い場合はLogVievを更新できないので件数のみ表示
                    string message = CMultiLang.GetCultureString("MSG_IMPORT") + logCount.ToString();
                    CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_FORM_SIM"), message, 500, 2500, 500);

                    if (logCount > 0)
                    {
                        // DataGridViewを更新
                        UpdateDgv();

                        // Puts the cursor on the first imported row.
                        dataGridViewSim.CurrentCell = dataGridViewSim[(int)Col.Ch, beforeCount];
                    }

                    if (m_simDataList.Count > 0)
                    {
                        // ボタン
                        SetSimButtonEnable();
                    }

                    CCmnDef.SetRedoEnable();
                }
                TempLogList.Clear();
                dlg.Dispose();
            }
        }

        /// <summary>
        /// エクスポートボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            // Exporting an empty list is refused with a message.
            if (m_simDataList.Count == 0)
            {
                MessageBox.Show(CMultiLang.GetCultureString("MSG_NON_SIMDATA"),
                                CMultiLang.GetCultureString("TITLE_APP"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // ファイルダイアログ設定
            saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_LOG");
            saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_SaveFile);
            saveFileDialog1.Title = CMultiLang.GetCultureString("TITLE_DATA_EXPORT");

            // ダイアログ表示
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;

                m_SaveFile = saveFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);
                // Converts the one-based filter position to the zero-based format number
                // ExportSimData compares with LOG_FILE_TYPE.
                m_FilterIndex = saveFileDialog1.FilterIndex - 1;

                ExportSimDataProgress();

                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Subscribes the export routine to a new progress dialog's ProgressEvent and shows the
        /// dialog modally, returning its result.
        /// </summary>
        DialogResult ExportSimDataProgress()
        {
            m_DlgProgress = new DlgProgress(CMultiLang.GetCultureString("TITLE_DLG_SAVE"));
            m_DlgProgress.ProgressEvent += ExportSimDataProgressEvent;
            return m_DlgProgress.ShowDialog(this);
        }

        /// <summary>
        /// A failed export sets IsCancel; any error text is already in e.ErrorMsg.
        /// </summary>
        private void ExportSimDataProgressEvent(object sender, DlgProgress.ProgressEventArgs e)
        {
            if (!ExportSimData(m_SaveFile, m_FilterIndex, e))
            {
                e.IsCancel = true;
            }
        }

        /// <summary>
        /// シミュレーションデータをエクスポートする
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="fileType"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public bool ExportSimData(string strFile, int fileType, DlgProgress.ProgressEventArgs e)
        {
            // Rows are buffered here and written in blocks instead of once per row.
            StringBuilder sb = new StringBuilder();

            bool ret = true;

            int percent = 0;
            // Counts buffered rows; the buffer is flushed to the file once it passes 100000.
            int writeDataNo = 1;

            // Running sum of TxWait in seconds, written as each row's absolute timestamp.
            float absoluteTime = 0;
            uint LogType;

            byte checksum;
            // Table read only for the extended checksum type, indexed by the row's ID value.
            byte[] sts = { 0x80, 0xC1, 0x42, 0x03, 0xC4, 0x85, 0x06, 0x47, 0x08, 0x49, 0xCA, 0x8B,
                            0x4C, 0x0D, 0x8E, 0xCF, 0x50, 0x11, 0x92, 0xD3, 0x14, 0x55, 0xD6, 0x97,
                            0xD8, 0x99, 0x1A, 0x5B, 0x9C, 0xDD, 0x5E, 0x1F, 0x20, 0x61, 0xE2, 0xA3,
                            0x64, 0x25, 0xA6, 0xE7, 0xA8, 0xE9, 0x6A, 0x2B, 0xEC, 0xAD, 0x2E, 0x6F,
                            0xF0, 0xB1, 0x32, 0x73, 0xB4, 0xF5, 0x76, 0x37, 0x78, 0x39, 0xBA, 0xFB,
                            0x3C, 0x7D, 0xFE, 0xBF };

            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strFile, false))
                {
                    // The Vector format starts with a four-line text header; the other formats
                    // start with a [Start] marker line.
                    if (fileType == (int)CCmnDef.LOG_FILE_TYPE.Vector)
                    {
                        // Vector用ヘッダ情報
                        DateTime dt = DateTime.Now;

                        // Formatted with the en-US culture so the day and month names are English
                        // whatever the system locale.
                        String strUsEngDate = dt.ToString("ddd MMM d hh:mm:ss tt yyyy", CultureInfo.CreateSpecificCulture("en-US"));

                        String strWrite = String.Format("date {0}", strUsEngDate);
                        sw.WriteLine(strWrite);

                        strWrite = String.Format("base hex  timestamps absolute");
                        sw.WriteLine(strWrite);

                        strWrite = String.Format("internal events logged");
                        sw.WriteLine(strWrite);

                        strWrite = String.Format("// version 7.2.0");
                        sw.WriteLine(strWrite);
                    }
                    else
                    {
                        // "{0," + 12 + "}" builds the format {0,12}, which right-aligns the text
                        // in 12 characters.
                        sb.Append(string.Format("{0," + 12.ToString() + "}", "0.0000"));
                        sb.Append(CCmnDef.LOG_SEP[fileType]);
                        sb.Append(string.Format("{0," + 12.ToString() + "}", "0.0000"));
                        sb.Append(CCmnDef.LOG_SEP[fileType]);
                        sb.AppendLine("[Start]");
                    }

                    for (int i = 0; i < m_simDataList.Count; ++i)
                    {
                        // A cancel from the dialog stops at once; the file keeps only what was
                        // flushed before.
                        if (e.IsCancel)
                        {
                            return false;
                        }

                        // Percent of rows handled. For example, row 50 of 200 gives 25.
                        percent = i * 100 / m_simDataList.Count;
                        e.ProgressValue = percent;
                        e.Message = string.Format("{0}% ", percent);
                        // Pumps messages so the progress dialog repaints and can be cancelled
                        // while this loop runs on the UI thread.
                        Application.DoEvents();

                        CLogSim.SIM_DATA tmpSimData = m_simDataList[i];

                        // TxWait is in milliseconds; 250 becomes 0.25 s, formatted later as
                        // 0.2500.
                        float wait = (float)tmpSimData.TxWait / 1000;

                        absoluteTime += wait;

                        checksum = 0;

                        // Format numbers below Vector are delimited text, each with its own
                        // separator from LOG_SEP.
                        if (fileType < (int)CCmnDef.LOG_FILE_TYPE.Vector)
                        {
                            sb.Append(string.Format("{0," + 12.ToString() + "}", string.Format("{0:F4}", absoluteTime)));
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            sb.Append(string.Format("{0," + 12.ToString() + "}", string.Format("{0:F4}", wait)));
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            sb.Append(CCmnDef.CH_TYPE[tmpSimData.Ch]);
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            sb.Append(CCmnDef.DIR_TYPE[tmpSimData.Dir]);
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            // Ch below LIN_CH is CAN: LogType 0 or 1 picks the standard or extended ID
                            // according to fExId. LIN rows use LogType 2, and their type text
                            // comes from the master list when Dir is 1 and from the slave list
                            // otherwise.
                            if (tmpSimData.Ch < CCmnDef.LIN_CH)
                            {
                                sb.Append(CCmnDef.CAN_FRAME_TYPE[tmpSimData.Type]);
                                if (tmpSimData.fExId == true)
                                {
                                    LogType = 1;
                                }
                                else
                                {
                                    LogType = 0;
                                }
                            }
                            else
                            {
                                LogType = 2;
                                if (tmpSimData.Dir == 1)
                                {
                                    sb.Append(CCmnDef.MASTER_SHORT_TYPE[tmpSimData.Type]);
                                }
                                else
                                {
                                    sb.Append(CCmnDef.SLAVE_SHORT_TYPE[tmpSimData.Type]);
                                }
                            }
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            // The same LogType picks both the Id element and its format string.
                            sb.Append(tmpSimData.Id[LogType].ToString(CCmnDef.ID_FORMAT[LogType]));
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            sb.Append(tmpSimData.Dlc);
                            sb.Append(CCmnDef.LOG_SEP[fileType]);
                            // The checksum adds the data bytes with carry (a sum past FF wraps
                            // around and adds 1), adds the table entry for the extended type
                            // only, then inverts all bits. For example, data 01 02 sums to 03
                            // and is written as FC; data FF 01 sums to 01 and is written as FE.
                            for (byte j = 0; j < tmpSimData.Dlc; j++)
                            {
                                checksum = (byte)(checksum + tmpSimData.Data[j] > 0xFF ? checksum + tmpSimData.Data[j] - 0xFF : checksum + tmpSimData.Data[j]);
                                sb.Append(tmpSimData.Data[j].ToString("X2"));
                                sb.Append(CCmnDef.LOG_SEP[fileType]);
                            }
                            // Channels past Can2 get a checksum type column, a checksum value and
                            // the OK status text.
                            if (tmpSimData.Ch > (byte)CCmnDef.CAN_CH_NO.Can2)
                            {
                                // Only the lowest bit of CsType picks the checksum type text.
                                sb.Append(CCmnDef.CHECKSUM_TYPE[(tmpSimData.CsType & 0x01)]);
                                sb.Append(CCmnDef.LOG_SEP[fileType]);
                                if (tmpSimData.CsType == (byte)CCmnDef.CHECKSUM_NO.Extended)
                                {
                                    checksum = (byte)(checksum + sts[tmpSimData.Id[LogType]] > 0xFF ? checksum + sts[tmpSimData.Id[LogType]] - 0xFF : checksum + sts[tmpSimData.Id[LogType]]);
                                }
                                checksum = (byte)~checksum;
                                sb.Append(checksum.ToString("X2"));
                                sb.Append(CCmnDef.LOG_SEP[fileType]);
                                sb.Append(CCmnDef.LIN_STATUS[(int)CCmnDef.LIN_MODE.OK]);
                            }
                            sb.Append(Environment.NewLine);
                        }
                        else
                        {
                            // Vector形式用
                            if (tmpSimData.Ch < CCmnDef.LIN_CH)
                            {
                                sb.Append(String.Format("{0," + 12.ToString() + "}", string.Format("{0:F4}", absoluteTime)));
                                // Channels are written one-based, so Ch 0 appears as 1.
                                sb.Append(" " + (tmpSimData.Ch + 1).ToString());

                                // 拡張ID
                                if (tmpSimData.fExId == true)
                                {
                                    sb.Append(String.Format("  {0:X}x", tmpSimData.Id[1]));  // 末尾にxを付けて拡張IDであることを区別(Vector形式仕様)
                                }
                                else
                                {
                                    sb.Append(String.Format("  {0:X}", tmpSimData.Id[0]));
                                }

                                sb.Append("                          " + CCmnDef.DIR_TYPE[tmpSimData.Dir]);

                                // リモート・フレーム
                                if (tmpSimData.Type == (int)CCmnDef.CAN_FRAME.Remote)
                                {
                                    // A remote frame carries no data bytes, only the r marker.
                                    sb.Append("   r");
                                }
                                else
                                {
                                    string data = tmpSimData.Dlc.ToString();

                                    for (int j = 0; j < tmpSimData.Dlc; j++)
                                    {
                                        data = data + " " + tmpSimData.Data[j].ToString("X2");

                                    }

                                    // Data frames are written as d, the DLC, then each byte in
                                    // hex. For example, DLC 2 with 0A FF gives "   d 2 0A FF".
                                    sb.Append("   d " + data);
                                }

                                sb.Append(Environment.NewLine);
                            }
                        }

                        writeDataNo++;

                        // Flushing past 100000 buffered rows bounds the memory the StringBuilder
                        // uses on long lists.
                        if (writeDataNo > 100000)
                        {
                            sw.Write(sb.ToString());
                            writeDataNo = 0;
                            sb.Length = 0;

                        }
                    }

                    // END
                    if (fileType < (int)CCmnDef.LOG_FILE_TYPE.Vector)
                    {
                        sb.Append(string.Format("{0," + 12.ToString() + "}", string.Format("{0:F4}", absoluteTime)));
                        sb.Append(CCmnDef.LOG_SEP[fileType]);
                        sb.Append(string.Format("{0," + 12.ToString() + "}", string.Format("{0:F4}", 0)));
                        sb.Append(CCmnDef.LOG_SEP[fileType]);
                        sb.AppendLine("[Stop]");

                    }
                    sw.Write(sb.ToString());

                }
            }
            catch (Exception ex)
            {
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_SAVE_DATA") + Environment.NewLine
                            + ex.Message;
                ret = false;
            }
            return ret;

        }

        /// <summary>
        /// スタートボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startToolStripButton_Click(object sender, EventArgs e)
        {
            // トップレベルウィンドウ
            base.HideOnClose = false;

            // Prepares monitoring with the environment's during-run option before the device
            // starts.
            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);

            // A fresh run starts at row 0 with no previous highlight to restore.
            m_YellowIndex = m_RunIndex = -1;
            // Nothing changes on screen if the link is closed, the loop range is half set or the
            // upload fails; LogSimControl reports the reason itself.
            if (LogSimControl((byte)CCmnDef.CTRL_MODE.Run, 0, true))
            {
                // Clearing the current cell keeps the selection color from hiding the yellow run
                // highlight.
                dataGridViewSim.CurrentCell = null;

                // ボタン
                SetButtonEnable(false);

                CCmnDef.StartedSim();
            }
        }

        private void continueToolStripButton_Click(object sender, EventArgs e)
        {
            // トップレベルウィンドウ
            base.HideOnClose = false;

            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);

            // The row stopped on still carries the highlight, so it is named as the row to restore
            // on the first tick.
            m_YellowIndex = m_RunIndex;
            if (LogSimControl((byte)CCmnDef.CTRL_MODE.Run, m_RunIndex, true))
            {
                dataGridViewSim.CurrentCell = null;

                // ボタン
                SetButtonEnable(false);

                CCmnDef.StartedSim();
            }

            // Continue is meant to be pressed once per break; the next break enables it again.
            continueToolStripButton.Enabled = false;
        }
        /// <summary>
        /// 実行ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentToolStripButton_Click(object sender, EventArgs e)
        {
            // トップレベルウィンドウ
            base.HideOnClose = false;

            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);

            // No highlight is cleared on the first tick of this run.
            m_YellowIndex = -1;

            int index = 0;
            // Runs from the selected row, or from the last reported run row when nothing is
            // selected.
            if (dataGridViewSim.CurrentCell == null)
            {
                index = m_RunIndex;
            }
            else
            {
                index = dataGridViewSim.CurrentCell.RowIndex;
            }

            if (LogSimControl((byte)CCmnDef.CTRL_MODE.Run, index, true))
            {
                dataGridViewSim.CurrentCell = null;

                // ボタン
                SetButtonEnable(false);

                CCmnDef.StartedSim();
            }
        }

        /// <summary>
        /// ストップボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stopToolStripButton_Click(object sender, EventArgs e)
        {
            byte ctrl_mode = 0;
            int run_index = 0;
            UInt32 loop_count = 0;

            // Sent with fMsg true, so the loop point check runs here too.
            LogSimControl((byte)CCmnDef.CTRL_MODE.Stop, 0, true);

            // Removes the yellow back color and bold font from the last highlighted row before the
            // indexes are reset.
            if (m_YellowIndex >= 0)
            {
                for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
                {
                    dataGridViewSim[i, m_YellowIndex].Style.BackColor = CCmnDef.DGV_BACKCOLOR;
                    dataGridViewSim[i, m_YellowIndex].Style.Font = CCmnDef.DGV_FONT;
                }
            }

            m_RunIndex = m_YellowIndex = -1;

            // Stops polling before the final status query, so the tick handler cannot act on the
            // same stop again.
            timerStatus.Enabled = false;

            // Asks the device where it stopped; on success the cursor moves to that row.
            UInt32 ret = m_UsbCtrl.SendLogSimStatusCommand(ref ctrl_mode, ref run_index, ref loop_count);

            // A caption longer than the bare title means a run or break was active, so editing is
            // re-enabled.
            if (this.Text != m_Title)
            {
                SetButtonEnable(true);
            }

            if ((UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR == ret)
            {
                // カレントセルの背景色を元に戻す
                dataGridViewSim.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
                dataGridViewSim.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
                // The reported row may be past the end of the grid, in which case the cursor is
                // not moved.
                if (dataGridViewSim.Rows.Count > run_index)
                {
                    dataGridViewSim.CurrentCell = dataGridViewSim[(int)Col.Ch, run_index];
                }
            }

            // Puts back the start button that break mode had replaced with continue.
            continueToolStripButton.Enabled = false;
            continueToolStripButton.Visible = false;
            startToolStripButton.Enabled = true;
            startToolStripButton.Visible = true;
            
            CCmnDef.StopedSim();

            // トップレベルウィンドウを解除
            base.HideOnClose = true;
        }

        /// <summary>
        /// ステップボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stepToolStripButton_Click(object sender, EventArgs e)
        {
            byte ctrl_mode = 0;
            UInt32 loop_count = 0;

            // トップレベルウィンドウ
            base.HideOnClose = false;

            // 実行するインデックスを取得
            UInt32 ret = m_UsbCtrl.SendLogSimStatusCommand(ref ctrl_mode, ref m_RunIndex, ref loop_count);

            if ((UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR != ret)
            {
                CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, m_ParentForm);

                timerStatus.Enabled = false;

                stopToolStripButton_Click(null, null);

                // ボタン
                SetButtonEnable(true);

                return;
            }

            // A negative index from the device means no position yet, so stepping starts at row 0.
            if (m_RunIndex < 0)
            {
                m_RunIndex = 0;
            }

            // When idle, the step starts at the selected row; during a break the device position
            // is kept, since SimRunning is true then.
            if (dataGridViewSim.CurrentCell != null)
            {
                if (!CCmnDef.SimRunning)
                {
                    m_RunIndex = dataGridViewSim.CurrentCell.RowIndex;
                }
            }

            dataGridViewSim.ClearSelection();

            // ステップ実行
            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);

            // SetButtonEnable(false) starts the timer, which enters break mode once the device
            // reports the step as done.
            if (LogSimControl((byte)CCmnDef.CTRL_MODE.Step, m_RunIndex, true))
            {
                SetButtonEnable(false);
            }
        }

        /// <summary>
        /// ブレークボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void breakToolStripButton_Click(object sender, EventArgs e)
        {
            // Toggles each selected row; rows that are not enabled are skipped by SetBreakEnable
            // when turning a breakpoint on.
            foreach (DataGridViewRow row in dataGridViewSim.SelectedRows)
            {
                SetBreakEnable(row.Index);
            }
        }

        /// <summary>
        /// ループボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loopToolStripButton_Click(object sender, EventArgs e)
        {
            // Sets or clears a loop marker on the current row under the same ordering rules as a
            // click on the Loop column.
            if (dataGridViewSim.CurrentCell != null)
            {
                SetLoopPosition(dataGridViewSim.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// ループ削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loopDeleteToolStripButton_Click(object sender, EventArgs e)
        {
            CopyRedoDatas();

            DataGridView dgv = dataGridViewSim;

            // Each marker cell is cleared before its index is reset, because the index is needed
            // to find the cell.
            if (-1 != m_SimLoopPoint.Start)
            {
                dgv[(int)Col.Loop, m_SimLoopPoint.Start].Value = null;
                m_SimLoopPoint.Start = -1;
            }
            if (-1 != m_SimLoopPoint.End)
            {
                dgv[(int)Col.Loop, m_SimLoopPoint.End].Value = null;
                m_SimLoopPoint.End = -1;
            }

            loopDeleteToolStripButton.Enabled = false;
            loopCountToolStripButton.Enabled = false;

            CCmnDef.SetRedoEnable();
        }

        /// <summary>
        /// ループ回数ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loopCountToolStripButton_Click(object sender, EventArgs e)
        {
            // Only one loop count dialog exists at a time; pressing again brings the open one to
            // the front.
            if (m_DlgLoopCount == null || m_DlgLoopCount.IsDisposed)
            {
                m_DlgLoopCount = new DlgLoopCount(m_LogSim, m_SimLoopCount);

                // Places the dialog near the right edge of the grid, a few toolbar heights below
                // its top.
                m_DlgLoopCount.Location = new Point(dataGridViewSim.Right - m_DlgLoopCount.Width - 10, this.Top + dataGridViewSim.Top + toolStrip1.Height * 4);
                m_DlgLoopCount.Show(this);

                // Show returns at once, so these copy the loop settings as they are when the
                // dialog opens.
                m_SimLoopCount.fLoopCount = m_LogSim.fLoopCount;
                m_SimLoopCount.LoopCount = m_LogSim.LoopCount;
            }
            else
            {
                m_DlgLoopCount.Activate();
            }
        }

        /// <summary>
        /// 新規データボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newDataToolStripButton_Click(object sender, EventArgs e)
        {
            // At the row limit no row is added.
            if (100000 <= m_simDataList.Count)
            {
                return;
            }

            CopyRedoDatas();

            // 仮データ
            CLogSim temp = new CLogSim();
            temp.simData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(m_defaultSimData);

            // シミュレーションデータ
            DlgSimData dlg = new DlgSimData(temp);

            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_defaultSimData = CCmnDef.DeepCopy<CLogSim.SIM_DATA>(temp.simData);

                DataGridView dgv = dataGridViewSim;

                int index = 0;
                // index is 0 here, so this branch means the list is empty and the row is simply
                // added.
                if (index == m_simDataList.Count)
                {
                    m_simDataList.Add(temp.simData);
                }
                else
                {
                    // The new row goes below the current row. For example, with the cursor on row
                    // 3 it becomes row 4 and loop points from row 4 down move by one.
                    if (dataGridViewSim.CurrentCell != null)
                    {
                        // 選択行の下に挿入
                        index = dgv.CurrentCell.RowIndex + 1;
                    }
                    else
                    {
                        // 選択行が無い時
                        index = 1;
                    }

                    m_simDataList.Insert(index, temp.simData);
                }

                dataGridViewSim.RowCount++;

                dgv.CurrentCell = dgv[(int)Col.Ch, index];

                MoveLoopPoints(index, 1);

                CCmnDef.SetRedoEnable();

                SetDataButtonEnable(m_UsbCtrl.fIsCom);

                m_fAllData = true;
            }

            dlg.Dispose();
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteDataToolStripButton_Click(object sender, EventArgs e)
        {
            // Deletes every selected row, shifts the loop points past each removed row, and leaves
            // the cursor near where the deletion happened.
            m_ParentForm.Cursor = Cursors.WaitCursor;

            DataGridView dgv = dataGridViewSim;
            bool fButtonOn = true;

            CopyRedoDatas();

            ArrayList indexList = new ArrayList();
            foreach (DataGridViewRow row in dataGridViewSim.SelectedRows)
            {
                indexList.Add(row.Index);
            }

            CReverseComparer comparer = new CReverseComparer();
            indexList.Sort(comparer);

            if (indexList.Count > 0)
            {
                // The rows are rebuilt from the list by UpdateDgv after removal.
                dgv.Rows.Clear();

                int index = 0;
                for (int i = 0; i < indexList.Count; i++)
                {
                    index = (int)indexList[i];

                    m_simDataList.RemoveAt(index);
                    // Each removed row moves the loop points after it up by one and clears a
                    // point on it; going highest first keeps the lower indexes valid.
                    MoveLoopPoints(index, -1);
                }

                UpdateDgv();

                if (dgv.RowCount == 0)
                {
                    fButtonOn = false;
                }
                else
                {
                    // index holds the last row removed, which is the lowest selected row; the
                    // cursor goes there, or to the new last row. For example, deleting rows 2 and
                    // 5 from 8 rows leaves 6 and puts the cursor on row 2.
                    if (index >= m_simDataList.Count)
                    {
                        index = m_simDataList.Count - 1;
                    }
                    dgv.CurrentCell = dgv[(int)Col.Ch, index];
                }

                // Disables the data buttons when nothing is left, while start, current and step
                // follow whether rows remain.
                SetDataButtonEnable(fButtonOn);

                CCmnDef.SetRedoEnable();

                m_fAllData = true;
            }

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 上へ移動するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;

            DataGridView dgv = dataGridViewSim;

            CopyRedoDatas();

            if (dgv.SelectedRows.Count > 0)
            {
                // Only the first entry of SelectedRows moves, even when several rows are selected.
                int row = dgv.SelectedRows[0].Index;

                if (row > 0)
                {
                    // Loop markers follow the moved row; if the end marker would land on the start
                    // row it stays put, a notice is shown, and after the swap it marks the other
                    // row.
                    if (m_SimLoopPoint.Start == row)
                    {
                        m_SimLoopPoint.Start = row - 1;
                    }

                    if (m_SimLoopPoint.End == row)
                    {
                        if ((row - 1) != m_SimLoopPoint.Start)
                        {
                            m_SimLoopPoint.End = row - 1;
                        }
                        else
                        {
                            string message = CMultiLang.GetCultureString("ERR_POINT_ORDER") + CMultiLang.GetCultureString("MSG_POINT_NONMV");
                            CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_FORM_SIM"), message, 500, 3000, 500);
                        }
                    }

                    // Swaps the two rows, then uploads both when the device already holds the
                    // list.
                    CLogSim.SIM_DATA tempData = m_simDataList[row - 1];
                    m_simDataList[row - 1] = m_simDataList[row];
                    m_simDataList[row] = tempData;

                    for (int i = row - 1; i <= row; i++)
                    {
                        SetSimData(i);
                    }

                    dgv.Refresh();
                    dgv.Update();

                    // Scrolls so the moved row stays visible.
                    if (!dgv.Rows[row - 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = row - 1;
                    }

                    dgv.ClearSelection();
                    // The selection and cursor follow the moved row, so repeated presses keep
                    // moving the same data.
                    dgv.Rows[row - 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)Col.Ch, row - 1];

                    CCmnDef.SetRedoEnable();
                }
            }

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 下へ移動するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;

            DataGridView dgv = dataGridViewSim;
            CopyRedoDatas();

            if (dgv.SelectedRows.Count > 0)
            {
                int row = dgv.SelectedRows[0].Index;

                // The last row cannot move down.
                if (row < (dgv.Rows.Count - 1))
                {
                    // Same rule as moving up, mirrored: the start marker follows the row unless it
                    // would land on the end row.
                    if (m_SimLoopPoint.Start == row)
                    {
                        if ((row + 1) != m_SimLoopPoint.End)
                        {
                            m_SimLoopPoint.Start = row + 1;
                        }
                        else
                        {
                            string message = CMultiLang.GetCultureString("ERR_POINT_ORDER") + CMultiLang.GetCultureString("MSG_POINT_NONMV");
                            CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_FORM_SIM"), message, 500, 3000, 500);
                        }
                    }

                    if (m_SimLoopPoint.End == row)
                    {
                        m_SimLoopPoint.End = row + 1;
                    }

                    CLogSim.SIM_DATA tempData = m_simDataList[row + 1];
                    m_simDataList[row + 1] = m_simDataList[row];
                    m_simDataList[row] = tempData;

                    for (int i = row; i <= (row + 1); i++)
                    {
                        SetSimData(i);
                    }

                    dgv.Refresh();
                    dgv.Update();

                    if (!dgv.Rows[row + 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = row + 1;
                    }

                    dgv.ClearSelection();
                    dgv.Rows[row + 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)Col.Ch, row + 1];

                    CCmnDef.SetRedoEnable();
                }
            }

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void findToolStripButton_Click(object sender, EventArgs e)
        {
            // Both dialogs are refused on an empty list.
            if (m_simDataList.Count == 0)
            {
                CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_NO_LOG"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk, this);

                return;
            }

            // The dialog gets the list and the grid, so it can search and move the grid to what it
            // finds.
            DlgSimFind dlg = new DlgSimFind(m_findCond, m_simDataList, dataGridViewSim);

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// 置換
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void replaceToolStripButton_Click(object sender, EventArgs e)
        {
            if (m_simDataList.Count == 0)
            {
                CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_NO_LOG"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk, this);
                return;
            }

            // Replace starts at the current row, or at row 0 when there is none.
            int index = 0;
            if (dataGridViewSim.CurrentRow != null)
            {
                index = dataGridViewSim.CurrentRow.Index;
            }

            DlgSimReplace dlg = new DlgSimReplace(m_findCond, m_replaceOpt, index,
                                                    m_simDataList, dataGridViewSim);

            dlg.ShowDialog(this);
        }

        #endregion

        #region コンテキストメニュー

        /// <summary>
        /// Each menu item copies the enabled state of its toolbar twin, so both follow one set of
        /// rules.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            newToolStripMenuItem.Enabled = newDataToolStripButton.Enabled;
            insertToolStripMenuItem.Enabled = insertToolStripButton.Enabled;
            cutToolStripMenuItem.Enabled = cutToolStripButton.Enabled;
            copyToolStripMenuItem.Enabled = copyToolStripSplitButton.Enabled;
            pasteToolStripMenuItem.Enabled = pasteToolStripSplitButton.Enabled;
            insertCopiedToolStripMenuItem.Enabled = insertCopiedToolStripButton.Enabled;
            deleteToolStripMenuItem.Enabled = deleteDataToolStripButton.Enabled;
            upToolStripMenuItem.Enabled = upToolStripButton.Enabled;
            downToolStripMenuItem.Enabled = downToolStripButton.Enabled;
            findToolStripMenuItem.Enabled = findToolStripButton.Enabled;
            replaceToolStripMenuItem.Enabled = replaceToolStripButton.Enabled;
        }

        #endregion

        /// <summary>
        /// Polled every 100 ms while a run is active: it follows the device's current row, moves
        /// the highlight and switches to break mode or stops on the reported state.
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewSim;

            byte ctrl_mode = 0;
            int run_index = 0;
            UInt32 loop_count = 0;

            UInt32 ret = m_UsbCtrl.SendLogSimStatusCommand(ref ctrl_mode, ref run_index, ref loop_count);

            // The device index is clamped to the last grid row. For example, a report of 10 on an
            // 8-row grid becomes 7.
            if (run_index >= dgv.RowCount)
            {
                run_index = dgv.RowCount - 1;
            }
            
            if ((UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR != ret)
            {
                // The WRITE_LOG_DATA_RUN code stops the run without a message box; any other error
                // is shown first.
                if (ret != (UInt32)CUsbCtrl.USB_ERR_NO.WRITE_LOG_DATA_RUN)
                {
                    CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, m_ParentForm);
                }
                
                timerStatus.Enabled = false;

                stopToolStripButton_Click(null, null);
                
                // ボタン
                SetButtonEnable(true);

                return;
            }

            // A hidden sim window is brought back so the run stays visible.
            if (IsHidden)
            {
                Activate();
                CCmnDef.OpenedSim();
            }

            // While running, selection draws in yellow like the run highlight.
            dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_FORECOLOR;
            dgv.DefaultCellStyle.SelectionBackColor = DGV_SIM_BACKCOLOR;

            // Clears the previous highlight before the new row is marked, so at most one row is
            // yellow.
            if (m_YellowIndex >= 0)
            {
                for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
                {
                    dgv[i, m_YellowIndex].Style.BackColor = CCmnDef.DGV_BACKCOLOR;
                    dgv[i, m_YellowIndex].Style.Font = CCmnDef.DGV_FONT;
                }
            }

            m_YellowIndex = m_RunIndex = run_index;

            for (int i = (int)Col.Dir; i <= (int)Col.Label; i++)
            {
                dgv[i, m_RunIndex].Style.BackColor = DGV_SIM_BACKCOLOR;
                dgv[i, m_RunIndex].Style.Font = CCmnDef.DGV_BOLD_FONT;
            }

            // Scrolling and cursor moves are skipped while the window is auto-hidden.
            if (false == CCmnDef.IsAutoHide(DockState))
            {
                if (ctrl_mode != (int)CCmnDef.CTRL_MODE.Run)
                {
                    dgv.Enabled = true;
                }

                if (!dgv.Rows[m_RunIndex].Displayed)
                {
                    dgv.FirstDisplayedScrollingRowIndex = m_RunIndex;
                }

                // スクロール位置
                int index = dgv.FirstDisplayedScrollingRowIndex;
                // Switching the scroll bars off and on makes the grid rebuild them; the first
                // visible row is saved and restored around it.
                dgv.ScrollBars = ScrollBars.None;
                dgv.ScrollBars = ScrollBars.Both;
                dgv.FirstDisplayedScrollingRowIndex = index;

                // 垂直スクロールバーにデータが渡せてない場合（DataGridViewの部品が中途半端に表示されている時）、
                // 上記のスクロール位置の再設定も駄目なので、以下のセル位置の設定を追加
                dgv.CurrentCell = dgv[(int)Col.Ch, m_RunIndex];
            }

            // Passes the device's loop count to the open loop count dialog for display.
            if (m_DlgLoopCount != null && m_DlgLoopCount.IsDisposed == false)
            {
                m_LogSim.LoopStatus = loop_count;
                CCmnDef.SendMsg(m_DlgLoopCount.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_STATUS_VIEW);
            }

            // The device reports Step once a step or break has stopped it; the form then enters
            // break mode.
            if ((int)CCmnDef.CTRL_MODE.Step == ctrl_mode)
            {
                m_ControlMode = (int)CCmnDef.CTRL_MODE.Break;
                // SetButtonEnable(false) turns the timer on, so it must come before the line that
                // turns the timer off, or polling would continue during the break.
                SetButtonEnable(false);
                timerStatus.Enabled = false;

                this.Text = m_Title + CMultiLang.GetCultureString("TITLE_FORM_BREAK");

                // ボタン
                breakToolStripButton.Enabled = true;
                startToolStripButton.Enabled = true;
                startToolStripButton.Visible = false;
                continueToolStripButton.Enabled = true;
                continueToolStripButton.Visible = true;
                currentToolStripButton.Enabled = false;
                stopToolStripButton.Enabled = true;
                stepToolStripButton.Enabled = true;
                dgv.Enabled = true;

                // Marked as running so closing and most edits stay blocked while the break lasts.
                CCmnDef.SimRunning = true;
            }
            else if (ctrl_mode == (int)CCmnDef.CTRL_MODE.Stop)
            {
                // A device that stopped on its own goes through the same stop path as the button.
                stopToolStripButton.PerformClick();
            }
            dgv.Refresh();
        }

        #region 他フォームからのメッセージ

        protected override void WndProc(ref Message m)
        {
            // Handles messages sent from other forms; the start and stop cases return without
            // calling base.WndProc when their button is disabled.
            switch (m.Msg)
            {
                case (int)CCmnDef.USER_MSG.MSG_SHORTCUT_START:
                    if (!startToolStripButton.Enabled)
                    {
                        return;
                    }
                    startToolStripButton_Click(startToolStripButton, null);
                    break;
                case (int)CCmnDef.USER_MSG.MSG_SHORTCUT_STOP:
                    if (!stopToolStripButton.Enabled)
                    {
                        return;
                    }
                    stopToolStripButton_Click(stopToolStripButton, null);
                    break;
                // Paste becomes available only when idle, and insert-copied only below the row
                // limit.
                case (int)CCmnDef.USER_MSG.MSG_CUT_ENABLE:
                    if (!CCmnDef.SimRunning)
                    {
                        pasteToolStripSplitButton.Enabled = true;
                        if (m_simDataList.Count < 100000)
                        {
                            insertCopiedToolStripButton.Enabled = true;
                        }
                    }
                    break;
                case (int)CCmnDef.USER_MSG.MSG_CUT_DISABLE:
                    pasteToolStripSplitButton.Enabled = false;
                    insertCopiedToolStripButton.Enabled = false;
                    break;
                    // 以降DB表示画面
                case (int)CCmnDef.USER_MSG.MSG_STATUS_CHECK_DB_ENABLE:
                    startToolStripButton.Enabled = true;
                    currentToolStripButton.Enabled = true;
                    stepToolStripButton.Enabled = true;
                    stopToolStripButton.Enabled = true;
                    break;
                case (int)CCmnDef.USER_MSG.MSG_STATUS_CHECK_DB_DISABLE:
                    startToolStripButton.Enabled = false;
                    currentToolStripButton.Enabled = false;
                    stepToolStripButton.Enabled = false;
                    stopToolStripButton.Enabled = false;
                    break;

            }
            base.WndProc(ref m);
        }

        #endregion

        /// <summary>
        /// タイトル設定
        /// </summary>
        private void SetCaption()
        {
            // The status timer polls every 100 ms and stays off until a run starts.
            timerStatus.Interval = 100;
            timerStatus.Enabled = false;

            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            InitializeGrid();
        }

        /// <summary>
        /// シミュレーション情報用データグリッドビュー初期化
        /// </summary>
        private void InitializeGrid()
        {
            DataGridView dgv = dataGridViewSim;

            // Virtual mode keeps no data in the grid; every value comes from CellValueNeeded, so
            // RowCount alone decides how many rows show.
            dgv.VirtualMode = true;

            dgv.BackgroundColor = Color.White;
            dgv.Dock = DockStyle.Fill;

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.AllowUserToResizeRows = false;

            dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;

            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ColumnHeadersVisible = true;

            dgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
            dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;

            dgv.EnableHeadersVisualStyles = false;

            dgv.Font = CCmnDef.DGV_FONT;

            dgv.MultiSelect = true;
            // The grid is read-only; all edits go through the dialogs, the click handlers and the
            // toolbar.
            dgv.ReadOnly = true;

            dgv.RowHeadersWidth = 4;
            dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgv.RowHeadersDefaultCellStyle.BackColor = Color.WhiteSmoke;
            dgv.RowHeadersDefaultCellStyle.SelectionBackColor = dgv.RowHeadersDefaultCellStyle.BackColor;
            dgv.RowHeadersDefaultCellStyle.SelectionForeColor = dgv.ForeColor;

            dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgv.RowTemplate.Height = DGV_ROW_HEIGHT;

            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ShowCellToolTips = false;
            dgv.StandardTab = true;

            CCmnDef.DGV_PROP_INFO.SetValue(dgv, true, null);

            // VirtualModeの読み取り位置
            dgv.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridViewSim_CellValueNeeded);

            // Enable gets a checkbox column, Break and Loop get image columns, and every other
            // index gets a text column.
            for (int i = 0; i < COL_LEN; i++)
            {
                if ((int)Col.Enable == i)
                {
                    DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                    column.Name = COL_NAME[i];
                    column.HeaderText = COL_TEXT[i];
                    dgv.Columns.Add(column);
                }
                else if ((int)Col.Break == i || (int)Col.Loop == i)
                {
                    DataGridViewImageColumn column = new DataGridViewImageColumn();
                    column.Name = COL_NAME[i];
                    column.HeaderText = COL_TEXT[i];
                    dgv.Columns.Add(column);

                    dgv.Columns[i].DefaultCellStyle.BackColor = SystemColors.Control;
                    dgv.Columns[i].DefaultCellStyle.SelectionBackColor = SystemColors.Control;
                    // With a null NullValue, rows with no icon draw blank instead of the image
                    // column's default placeholder.
                    dgv.Columns[i].DefaultCellStyle.NullValue = null;
                    if ((int)Col.Loop == i)
                    {
                        // セルのすき間を作る。でないとBreakとLoopアイコンがぴったりくっついて見にくい。
                        dgv.Columns[i].DividerWidth = 1;
                    }
                }
                else
                {
                    dgv.Columns.Add(COL_NAME[i], COL_TEXT[i]);
                    if ((int)Col.Num == i)
                    {
                        dgv.Columns[i].MinimumWidth = COL_WIDTH[i];
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_BACKCOLOR;
                        dgv.Columns[i].DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_FORECOLOR;
                    }
                    else if ((int)Col.Ch == i)
                    {
                        dgv.Columns[i].DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
                    }
                    else if ((int)Col.Cs == i)
                    {
                        dgv.Columns[i].DefaultCellStyle.Padding = new Padding(4, 0, 0, 0);
                    }
                    else if ((int)Col.Data == i)
                    {
                        dgv.Columns[i].DefaultCellStyle.Padding = new Padding(4, 0, 0, 0);
                    }
                }

                dgv.Columns[i].Width = COL_WIDTH[i];
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Sets RowCount from the list, which fills the grid when the list already holds rows.
            UpdateDgv();
        }

        /// <summary>
        /// DataGridView の VirtualMode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSim_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows past the end of the list get no value; this covers a RowCount briefly ahead of
            // the list.
            if (e.RowIndex >= m_simDataList.Count)
            {
                return;
            }

            CLogSim.SIM_DATA simData = m_simDataList[e.RowIndex];
            byte id;
            string data;

            switch (e.ColumnIndex)
            {
                case (int)Col.Num:   // No.
                    // Shows one-based row numbers.
                    e.Value = (e.RowIndex + 1);
                    break;
                case (int)Col.Loop:  // Loop
                    if (e.RowIndex == m_SimLoopPoint.Start)
                    {
                        e.Value = imageListLoop.Images[(int)Image.LoopStart];
                    }
                    else if (e.RowIndex == m_SimLoopPoint.End)
                    {
                        e.Value = imageListLoop.Images[(int)Image.LoopEnd];
                    }
                    else
                    {
                        e.Value = null;
                    }
                    break;
                case (int)Col.Enable:   // En
                    e.Value = simData.fEnData;
                    break;
                // Besides the icon, this case sets the row's text color: red with a breakpoint,
                // black when enabled, silver when disabled. Because every visible row paints this
                // cell, the colors follow the data.
                case (int)Col.Break:   // Break
                    if (simData.fBreak)
                    {
                        if (m_RunIndex == e.RowIndex)
                        {
                            e.Value = imageListBreak.Images["RunBreak"];
                        }
                        else
                        {
                            e.Value = imageListBreak.Images["Break"];
                        }
                        dataGridViewSim.Rows[e.RowIndex].DefaultCellStyle.ForeColor = DGV_BREAK_FORECOLOR;
                    }
                    else
                    {
                        if (m_RunIndex == e.RowIndex)
                        {
                            e.Value = imageListBreak.Images["Run"];
                        }
                        else
                        {
                            e.Value = null;
                        }

                        if (simData.fEnData)
                        {
                            dataGridViewSim.Rows[e.RowIndex].DefaultCellStyle.ForeColor = DGV_SIM_FORECOLOR;
                        }
                        else
                        {
                            dataGridViewSim.Rows[e.RowIndex].DefaultCellStyle.ForeColor = DGV_DISABLE_FORECOLOR;
                        }
                    }
                    break;
                case (int)Col.Ch:  // Ch
                    e.Value = CCmnDef.CH_TYPE[simData.Ch];
                    break;
                case (int)Col.Dir:  // Dir
                    e.Value = CCmnDef.DIR_TYPE[simData.Dir];
                    break;
                case (int)Col.Type:  // Type
                    // CAN rows show the frame type; LIN rows show the master or slave type, chosen
                    // by Dir.
                    if (simData.Ch < CCmnDef.LIN_CH)
                    {
                        e.Value = CCmnDef.CAN_FRAME_TYPE[simData.Type];
                    }
                    else
                    {
                        if (simData.Dir == 1)
                        {
                            e.Value = CCmnDef.MASTER_SHORT_TYPE[simData.Type];
                        }
                        else
                        {
                            e.Value = CCmnDef.SLAVE_SHORT_TYPE[simData.Type];
                        }
                    }
                    break;
                // On CAN, fExId converts to 0 or 1 to pick the standard or extended ID; on LIN the
                // last Id element is shown.
                case (int)Col.Id:  // ID
                    if (simData.Ch < CCmnDef.LIN_CH)
                    {
                        id = Convert.ToByte(simData.fExId);
                        e.Value = simData.Id[id].ToString(CCmnDef.ID_FORMAT[id]);
                    }
                    else
                    {
                        id = (byte)(simData.Id.Length - 1);
                        e.Value = simData.Id[id].ToString(CCmnDef.ID_FORMAT[id]);
                    }
                    break;
                case (int)Col.Dlc:  // DLC
                    e.Value = simData.Dlc;

                    break;
                case (int)Col.Data:  // Data
                    data = "";
                    // Data bytes show for CAN data frames, Type 0, and for every LIN row; CAN rows
                    // of any other type show blank. For example, DLC 3 with bytes 01 AB 00 and no
                    // mask shows "01 AB 00 ".
                    if (((simData.Ch < CCmnDef.LIN_CH) && (simData.Type == 0)) || (simData.Ch >= CCmnDef.LIN_CH))
                    {
                        int Dlc = simData.Dlc;

                        for (int i = 0; i < Dlc; i++) 
                        {
                            // The XX and S bits of each mask entry choose the text: XX alone shows
                            // XX, both show **, and any other value shows the byte in hex.
                            switch (simData.DataMask[i] & (Def.MASK_XX | Def.MASK_S))
                            {
                                case Def.MASK_XX:
                                    data = data + "XX" + " ";
                                    break;
                                case Def.MASK_XX | Def.MASK_S:
                                    data = data + "**" + " ";
                                    break;
                                default:
                                    data = data + simData.Data[i].ToString("X2") + " ";
                                    break;
                            }
                        }
                    }
                    e.Value = data;

                    break;
                case (int)Col.Cs:  // CS
                    // Checksum type only has meaning on LIN rows.
                    if (simData.Ch >= CCmnDef.LIN_CH)
                    {
                        e.Value = CCmnDef.ST_CS_TYPE[simData.CsType];
                    }
                    else
                    {
                        e.Value = "";
                    }
                    break;
                case (int)Col.Wait:  // Wait
                    // Rows with Dir 0 show no wait; any other direction shows TxWait.
                    if (simData.Dir == 0)
                        e.Value = string.Empty;
                    else
                        e.Value = simData.TxWait;
                    break;
                case (int)Col.Label:  // Note
                    e.Value = simData.Label;
                    break;
            }
        }

        /// <summary>
        /// Empty-list state: only new and insert stay enabled.
        /// </summary>
        public void InitSetting()
        {
            saveToolStripButton.Enabled = false;
            startToolStripButton.Enabled = false;
            currentToolStripButton.Enabled = false;
            stopToolStripButton.Enabled = false;
            stepToolStripButton.Enabled = false;
            breakToolStripButton.Enabled = false;

            loopToolStripButton.Enabled = false;
            loopDeleteToolStripButton.Enabled = false;
            loopCountToolStripButton.Enabled = false;

            newDataToolStripButton.Enabled = true;
            insertToolStripButton.Enabled = true;
            cutToolStripButton.Enabled = false;
            copyToolStripSplitButton.Enabled = false;
            exportToolStripMenuItem.Enabled = false;
            pasteToolStripSplitButton.Enabled = false;
            insertCopiedToolStripButton.Enabled = false;
            deleteDataToolStripButton.Enabled = false;
            findToolStripButton.Enabled = false;
            replaceToolStripButton.Enabled = false;
            upToolStripButton.Enabled = false;
            downToolStripButton.Enabled = false;
        }

        /// <summary>
        /// シミュレーション情報をクリア
        /// </summary>
        private void ClearSimData()
        {
            // Resets the rows, the loop markers and the run indexes together, so no marker or
            // highlight points past an empty list.
            m_simDataList.Clear();
            dataGridViewSim.Rows.Clear();

            m_SimLoopPoint.Start = -1;
            m_SimLoopPoint.End = -1;
            m_PreLoopStart = m_SimLoopPoint.Start;
            m_PreLoopEnd = m_SimLoopPoint.End;

            m_fPreLoopCount = false;
            m_PreLoopCount = -1;

            m_RunIndex = m_YellowIndex = -1;

            saveToolStripButton.Enabled = false;
        }

        /// <summary>
        /// The list is replaced only after deserialization succeeds. A file that fails to
        /// deserialize is reported and leaves the current list and loop points unchanged.
        /// </summary>
        private void OpenSimData(string strFile)
        {
            // XMLファイルからシミュレーションデータを読み出し
            XmlSerializer serializer1 = new XmlSerializer(typeof(LSM_XML));
            FileStream fs1 = new FileStream(strFile, FileMode.Open);
            try
            {
                LSM_XML data = (LSM_XML)serializer1.Deserialize(fs1);
                fs1.Close();

                m_simDataList.Clear();
                // Shrinks the grid to zero before the new rows are added, so no cell is asked for
                // an old row.
                UpdateDgv();

                m_simDataList.AddRange(data.SimData);

                m_SimLoopPoint.Start = data.SimLoopPoint.Start;
                m_SimLoopPoint.End = data.SimLoopPoint.End;
                // Each chained assignment sets the form's copy and m_LogSim's copy, keeping the
                // loop count dialog and the next run in step.
                m_SimLoopCount.fLoopCount = m_LogSim.fLoopCount = data.SimLoopCount.fLoopCount;
                m_SimLoopCount.LoopCount = m_LogSim.LoopCount = data.SimLoopCount.LoopCount;
            }
            catch (Exception)
            {
                fs1.Close();
                MessageBox.Show(CMultiLang.GetCultureString("ERR_READ_FILE"), CMultiLang.GetCultureString("TITLE_FORM_SIM"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SaveSimData(string strFile)
        {
            // An empty list writes no file.
            if (m_simDataList.Count > 0)
            {
                // XMLファイルにシミュレーションデータを書き出し
                LSM_XML data = new LSM_XML();
                data.SimData = m_simDataList;
                data.SimLoopPoint = m_SimLoopPoint;
                data.SimLoopCount = m_SimLoopCount;

                XmlSerializer serializer = new XmlSerializer(typeof(LSM_XML));
                // FileMode.Create replaces an existing file of the same name.
                FileStream fs = new FileStream(strFile, FileMode.Create);
                try
                {
                    serializer.Serialize(fs, data);
                    fs.Close();
                }
                catch (Exception ex)
                {
                    fs.Close();
                    MessageBox.Show(CMultiLang.GetCultureString("ERR_SAVE_DATA") + Environment.NewLine
                                    + ex.Message, CMultiLang.GetCultureString("TITLE_APP"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        /// <summary>
        /// Root object for XmlSerializer; its public field names become the XML element names, so
        /// renaming a field stops earlier saved files from loading into it.
        /// </summary>
        [Serializable()]
        public struct LSM_XML
        {
            public List<CLogSim.SIM_DATA> SimData;
            public CLogSim.LOOP_POINT SimLoopPoint;
            public CLogSim.LOOP_COUNT SimLoopCount;
        };

        /// <summary>
        /// Subscribes the import routine to a new progress dialog's ProgressEvent and shows it
        /// modally; the importer treats any result other than OK as a cancel.
        /// </summary>
        DialogResult ImportLogDataProgress()
        {
            m_DlgProgress = new DlgProgress(CMultiLang.GetCultureString("TITLE_DLG_IMPORT"));
            m_DlgProgress.ProgressEvent += ImportLogDataProgressEvent;
            return m_DlgProgress.ShowDialog(this);
        }

        /// <summary>
        /// A failed import sets IsCancel; the error text is already in e.ErrorMsg.
        /// </summary>
        private void ImportLogDataProgressEvent(object sender, DlgProgress.ProgressEventArgs e)
        {
            if (!ImportLogData(e))
            {
                e.IsCancel = true;
            }
        }

        /// <summary>
        /// Turns the records in TempLogList into simulation rows: it filters them by
        /// m_LogSim.import, derives each sent row's TxWait from the gap to the previous kept
        /// record, and appends them up to the row limit.
        /// </summary>
        private bool ImportLogData(DlgProgress.ProgressEventArgs e)
        {
            int absoluteTime;
            int util;

            CCmnDef.LOG log;
            CLogSim.SIM_DATA simData;
            CLogSim.IMPORT import = m_LogSim.import;
            CLogSim.IMPORT_DATA data = new CLogSim.IMPORT_DATA();

            int wait = -1;
            bool ret = true;

            int percent = 0;

            try
            {
                for (int i = 0; i < TempLogList.Count; ++i)
                {
                    if (e.IsCancel)
                    {
                        return false;
                    }

                    log = TempLogList[i];

                    percent = i * 100 / TempLogList.Count;
                    e.ProgressValue = percent;
                    e.Message = string.Format("{0}%", percent);
                    Application.DoEvents();

                    simData = new CLogSim.SIM_DATA(log);

                    // Log time in seconds is turned into units of 0.1 ms. For example, "1.2345"
                    // becomes 12345.
                    absoluteTime = (int)((Convert.ToDouble(log.Time)) * 10000);
                    
                    data.Ch = log.Ch;
                    data.Id = log.Id;

                    // Mode 0 keeps a record only when its channel, ID and direction text are in
                    // the import list.
                    if (import.Mode == 0)    // インポート条件（チャンネル，ID, Dir）で判定する場合
                    {
                        data.Dir = CCmnDef.DIR_TYPE[simData.Dir];   // CCmnDef.LOGの方向はint。合わせる。

                        // 登録されていなければ次へ
                        if (!import.dataList.Contains(data))
                        {
                            continue;
                        }
                    }
                    else if (import.Mode == 1)   // インポート条件（ID，Dir）で判定する場合
                    {
                        data.Dir = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR.Recv];

                        if (!import.dataList.Contains(data))
                        {
                            data.Dir = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR.Send];

                            if (!import.dataList.Contains(data))
                            {
                                continue;
                            }
                        }

                        if (CCmnDef.DIR_TYPE[(int)CCmnDef.DIR.Recv] == data.Dir)
                        {
                            simData.Dir = (int)CCmnDef.DIR.Recv;
                        }
                        else
                        {
                            simData.Dir = (int)CCmnDef.DIR.Send;
                        }
                    }
                    else   // インポート条件（データ長、内容中のバイト値）で判定する場合
                    {
                        // Any other mode keeps a record when at least one enabled condition
                        // matches it.
                        bool fImport = false;

                        for (int j = 0; j < import.cond.Length; ++j)
                        {
                            if (import.cond[j].fEnable)
                            {
                                if (((PkgInfo)simData).match(import.cond[j]))
                                {
                                    fImport = true;
                                    break;
                                }
                            }
                        }

                        if (!fImport)
                        {
                            continue;
                        }
                    }

                    // 送信時
                    if ((int)CCmnDef.DIR.Send == simData.Dir)
                    {
                        // wait算出
                        if (wait == -1)
                        {
                            util = 0;
                        }
                        else
                        {
                            util = ((int)absoluteTime - (int)wait) / 10;
                        }

                        if (util > 60000)
                        {
                            util = 60000;
                        }

                        simData.TxWait = (UInt16)util;
                    }
                    // Received rows also move the reference time, so the gap before a sent row is
                    // counted from the previous kept record of either direction.
                    wait = absoluteTime;

                    // Stops quietly at the row limit; the rows added so far are kept.
                    if (m_simDataList.Count >= 100000)
                    {
                        break;
                    }
                    m_simDataList.Add(simData);
                }
            }
            catch (Exception)
            {
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_IMPORT_DATA") + Environment.NewLine
                            + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID");
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Toggles the row's breakpoint; turning one off is always allowed, and turning one on only
        /// when the row is enabled.
        /// </summary>
        private void SetBreakEnable(int row)
        {
            DataGridView dgv = dataGridViewSim;
            CLogSim.SIM_DATA simData = m_simDataList[row];

            if (simData.fBreak)
            {
                CopyRedoDatas();
                simData.fBreak = !(simData.fBreak);
                // The changed row is written back into the list, since only the list entry counts.
                m_simDataList[row] = simData;
                dgv.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
            else
            {
                // Data Enableでない場合、ブレーク停止しない
                if (!simData.fEnData)
                {
                    return;
                }

                CopyRedoDatas();
                simData.fBreak = !(simData.fBreak);
                m_simDataList[row] = simData;

                if (m_simDataList[row].fEnData)
                {
                    dgv.Rows[row].DefaultCellStyle.ForeColor = DGV_BREAK_FORECOLOR;
                }
            }

            // Uploads the changed row if the device already holds the list.
            SetSimData(row);

            CCmnDef.SetRedoEnable();
        }

        /// <summary>
        /// A disabled row cannot hold a loop marker.
        /// </summary>
        private void SetLoopPosition(int row)
        {
            // Data Enableでない場合、ループスタートエンド設得ない
            if (!m_simDataList[row].fEnData)
            {
                return;
            }

            CopyRedoDatas();

            DataGridView dgv = dataGridViewSim;

            int col = (int)Col.Loop;

            // Clicking an existing marker removes it. Otherwise an empty Start is set if the row
            // comes before End, and an empty End is set if the row comes after Start; when both
            // are set on other rows nothing changes. For example, with Start 3 and no End,
            // clicking row 2 is refused with the order error.
            if (m_SimLoopPoint.Start == row)
            {
                dgv[col, m_SimLoopPoint.Start].Value = null;
                m_SimLoopPoint.Start = -1;
            }
            else if (m_SimLoopPoint.End == row)
            {
                dgv[col, row].Value = null;
                m_SimLoopPoint.End = -1;
            }
            else if (m_SimLoopPoint.Start == -1)
            {
                if (m_SimLoopPoint.End != -1 && m_SimLoopPoint.End <= row)
                {
                    CCmnDef.DispMessage(CMultiLang.GetCultureString("ERR_POINT_ORDER"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, m_ParentForm);
                }
                else
                {
                    m_SimLoopPoint.Start = row;
                    dgv[col, m_SimLoopPoint.Start].Value = imageListLoop.Images[(int)Image.LoopStart];
                }
            }
            else if (m_SimLoopPoint.End == -1)
            {
                if (m_SimLoopPoint.Start != -1 && m_SimLoopPoint.Start >= row)
                {
                    CCmnDef.DispMessage(CMultiLang.GetCultureString("ERR_POINT_ORDER"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, m_ParentForm);
                }
                else
                {
                    m_SimLoopPoint.End = row;
                    dgv[col, row].Value = imageListLoop.Images[(int)Image.LoopEnd];
                }
            }

            CCmnDef.SetRedoEnable();
        }

        /// <summary>
        /// 送信データ有効イベント
        /// </summary>
        /// <param name="row">行番</param>
        private void SetDataEnable(int row)
        {
            // Toggles the row's enabled flag; disabling also removes any loop marker on that row.
            CopyRedoDatas();

            DataGridView dgv = dataGridViewSim;
            CLogSim.SIM_DATA simData = m_simDataList[row];

            // グリッドビューをクリックした表示フォーマット設定
            simData.fEnData = !(simData.fEnData);
            m_simDataList[row] = simData;
            dgv[(int)Col.Enable, row].Value = simData.fEnData;

            // Data Enableでない場合はBreak無効。
            if (!m_simDataList[row].fEnData)
            {
                dgv.Rows[row].DefaultCellStyle.ForeColor = DGV_DISABLE_FORECOLOR;

                if (m_SimLoopPoint.Start == row)
                {
                    dgv[(int)Col.Loop, row].Value = null;
                    m_SimLoopPoint.Start = -1;
                }

                if (m_SimLoopPoint.End == row)
                {
                    dgv[(int)Col.Loop, row].Value = null;
                    m_SimLoopPoint.End = -1;
                }

                // The loop delete and count buttons stay on only while a marker remains.
                bool fButton = true;
                if (-1 == m_SimLoopPoint.Start && -1 == m_SimLoopPoint.End)
                {
                    fButton = false;
                }

                loopDeleteToolStripButton.Enabled = fButton;
                loopCountToolStripButton.Enabled = fButton;
            }
            else if (m_simDataList[row].fBreak)
            {
                dgv.Rows[row].DefaultCellStyle.ForeColor = DGV_BREAK_FORECOLOR;
            }
            else
            {
                dgv.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }

            SetSimData(row);

            CCmnDef.SetRedoEnable();
        }

        /// <summary>
        /// The virtual grid has as many rows as the list; setting RowCount makes it ask for cell
        /// values again.
        /// </summary>
        private void UpdateDgv()
        {
            dataGridViewSim.RowCount = m_simDataList.Count;
        }

        /// <summary>
        /// シミュレーション情報をデバイスに送信
        /// </summary>
        private bool SetSimDataAll()
        {
            // Uploads the whole list in chunks sized by a per-row byte estimate, 27 for CAN and 25
            // for LIN, keeping each chunk within the 59992 limit. For example, an all-CAN list
            // goes out 2221 rows per chunk, since a 2222nd row would reach 59994.
            if (!m_UsbCtrl.fIsCom)
            {
                return false;
            }

            int Count_all_data = 0;
            int Count_this_time = 0;
            bool bRet = true;

            int count;
            int row_num;
            UInt32 ret;

            m_ParentForm.Cursor = Cursors.WaitCursor;
            while (Count_this_time < m_simDataList.Count)
            {
                count = 0;
                row_num = 0;
                while (count < 59992)    // 480 / 8 = 60 makes 60 * 999 = 59940 + 52 is the limit 
                {
                    if (m_simDataList[Count_all_data + row_num].Ch < CCmnDef.LIN_CH) // CANフレーム
                    {
                        count += 27; // 4 + 2 + 1 + 8 + 12
                    }
                    else // LINフレーム
                    {
                        count += 25; // 4 + 2 + 1 + 8 + 8 + 1 + 1
                    }

                    if (count > 59992)
                    {
                        break;
                    }
                    row_num += 1;
                    if (m_simDataList.Count <= Count_all_data + row_num)
                    {
                        break;
                    }
                }
                // Limits the chunk's end to the list length.
                if (m_simDataList.Count < Count_all_data + row_num)
                {
                    Count_this_time = m_simDataList.Count;
                }
                else
                {
                    Count_this_time = Count_all_data + row_num;
                }

                // Only the first chunk is sent with the flag set to true; the following chunks use
                // false.
                if (Count_all_data == 0)
                {
                    m_UsbCtrl.SetLogSimAllData(m_simDataList, Count_all_data, Count_this_time - 1, true);
                }
                else
                {
                    m_UsbCtrl.SetLogSimAllData(m_simDataList, Count_all_data, Count_this_time - 1, false);
                }

                ret = m_UsbCtrl.SendLogSimCommand();
                // The first failed send is shown and ends the upload; the device is left with only
                // the chunks sent before it.
                if (ret != (UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR)
                {
                    CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, m_ParentForm);
                    bRet = false;
                    break;
                }
                Count_all_data += row_num; // add row this time
            }
            m_ParentForm.Cursor = Cursors.Default;

            return bRet;
        }

        /// <summary>
        /// シミュレーション情報をデバイスに送信
        /// </summary>
        private void SetSimData(int index)
        {
            // A single-row upload happens only with an open link and when the device already holds
            // the full list.
            if (!m_UsbCtrl.fIsCom)
            {
                return;
            }

            if (m_fAllData)
            {
                return;
            }

            m_ParentForm.Cursor = Cursors.WaitCursor;

            m_UsbCtrl.SetLogSimData(m_simDataList[index], index);
            UInt32 ret = m_UsbCtrl.SendLogSimCommand();
            if (ret != (UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR)
            {
                CCmnDef.DispErrorMessage(ret, MessageBoxButtons.OK, m_ParentForm);
            }

            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// ログシミュレーションの制御
        /// </summary>
        /// <param name="mode">モード</param>
        /// <param name="index">インデックス</param>
        /// <param name="fMsg">エラー時表示判別</param>
        private bool LogSimControl(byte mode, int index, bool fMsg)
        {
            if (!m_UsbCtrl.fIsCom)
            {
                return false;
            }

            // With fMsg true, a loop range with only one end set is refused before anything is
            // sent.
            if (fMsg)
            {
                // ループポイント チェック
                if ((m_SimLoopPoint.Start != -1 && m_SimLoopPoint.End == -1) ||
                    (m_SimLoopPoint.Start == -1 && m_SimLoopPoint.End != -1))
                {
                    CCmnDef.DispMessage(CMultiLang.GetCultureString("ERR_LOOP_POINT"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, m_ParentForm);
                    return false;
                }
            }

            // Every mode except Stop uploads the full list and the loop range first.
            if ((byte)CCmnDef.CTRL_MODE.Stop != mode)
            {
                // 実行（ステップおよび継続を含む）
                if (!SetSimDataAll())
                {
                    SetButtonEnable(true);
                    return false;
                }
                // From here on the device copy matches the list, so single-row edits are uploaded
                // directly.
                m_fAllData = false;

                m_PreLoopStart = m_SimLoopPoint.Start;
                m_PreLoopEnd = m_SimLoopPoint.End;
                m_fPreLoopCount = m_LogSim.fLoopCount;
                m_PreLoopCount = m_LogSim.LoopCount;

                // 65535 is sent when loop counting is off.
                ushort loop_count = 65535;

                if (m_LogSim.fLoopCount)
                {
                    loop_count = (ushort)m_LogSim.LoopCount;
                }

                UInt32 value1;
                // Without a loop range, 0 and 0 are sent as the start and end.
                if (-1 == m_SimLoopPoint.Start)
                {
                    value1 = m_UsbCtrl.SendLogSimPointCommand(0, 0, loop_count);
                }
                else
                {
                    value1 = m_UsbCtrl.SendLogSimPointCommand((uint)m_SimLoopPoint.Start, (uint)m_SimLoopPoint.End, loop_count);
                }

                if (value1 != (UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR)
                {
                    CCmnDef.DispErrorMessage(value1, MessageBoxButtons.OK, m_ParentForm);
                    SetButtonEnable(true);
                    return false;
                }
            }

            // The control command is sent only when the device holds current data; its error is
            // shown but the method still returns true.
            if (!m_fAllData)
            {
                UInt32 value2 = m_UsbCtrl.SendLogSimCtrlCommand(mode, index);
                if (value2 != (UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR)
                {
                    CCmnDef.DispErrorMessage(value2, MessageBoxButtons.OK, m_ParentForm);
                }
            }
            // The mode is recorded even when the control command failed.
            m_ControlMode = mode;
            return true;
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        /// <param name="flg">制御フラグ</param>
        private void SetButtonEnable(bool flg)
        {
            // flg true means idle with editing allowed; false means running. SimRunning is always
            // its opposite.
            CCmnDef.SimRunning = !flg;

            CCmnDef.SetMenuEnable();

            clearToolStripButton.Enabled = flg;

            // ボタン
            openToolStripButton.Enabled = flg;
            saveToolStripButton.Enabled = flg;
            importToolStripButton.Enabled = flg;
            portToolSplitButton.Enabled = flg;
            
            startToolStripButton.Enabled = flg;
            currentToolStripButton.Enabled = flg;
            stopToolStripButton.Enabled = !flg;
            stepToolStripButton.Enabled = flg;

            breakToolStripButton.Enabled = flg;

            loopToolStripButton.Enabled = flg;

            // Loop delete and count follow flg only when a loop start is set.
            if (-1 == m_SimLoopPoint.Start)
            {
                loopCountToolStripButton.Enabled = false;
                loopDeleteToolStripButton.Enabled = false;
            }
            else
            {
                loopDeleteToolStripButton.Enabled = flg;
                loopCountToolStripButton.Enabled = flg;
            }

            // メニュー
            exportToolStripMenuItem.Enabled = flg;

            newDataToolStripButton.Enabled = flg;
            insertCopiedToolStripButton.Enabled = flg;
            insertToolStripButton.Enabled = flg;
            deleteDataToolStripButton.Enabled = flg;
            cutToolStripButton.Enabled = flg;
            copyToolStripSplitButton.Enabled = flg;

            findToolStripButton.Enabled = flg;
            replaceToolStripButton.Enabled = flg;

            upToolStripButton.Enabled = flg;
            downToolStripButton.Enabled = flg;

            // Paste and insert-copied need both the idle state and something on the clipboard.
            if (flg && Program.Clipboard.Count > 0)
            {
                pasteToolStripSplitButton.Enabled = true;
                insertCopiedToolStripButton.Enabled = true;
            }
            else
            {
                pasteToolStripSplitButton.Enabled = false;
                insertCopiedToolStripButton.Enabled = false;
            }

            dataGridViewSim.Enabled = flg;

            // A run starts the status timer unless an error is pending, and appends the run or
            // step suffix to the caption.
            if (!flg)
            {
                if (CCmnDef.ErrorNo == (UInt32)CUsbCtrl.USB_ERR_NO.NO_ERR)
                {
                    timerStatus.Enabled = !flg;
                }
                else
                {
                    timerStatus.Enabled = false;
                }

                if (m_ControlMode == (int)CCmnDef.CTRL_MODE.Run)
                {
                    this.Text = m_Title + CMultiLang.GetCultureString("TITLE_FORM_RUNNING");
                }
                else if (m_ControlMode == (int)CCmnDef.CTRL_MODE.Step)
                {
                    this.Text = m_Title + CMultiLang.GetCultureString("TITLE_FORM_RUNNING_STEP");
                }

                if (m_DlgLoopCount != null && m_DlgLoopCount.IsDisposed == false)
                {
                    CCmnDef.SendMsg(m_DlgLoopCount.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_SIM_START);
                }
            }
            else
            {
                this.Text = m_Title;

                if (m_DlgLoopCount != null && m_DlgLoopCount.IsDisposed == false)
                {
                    CCmnDef.SendMsg(m_DlgLoopCount.Handle.ToInt32(), (int)CCmnDef.USER_MSG.MSG_LOOP_COUNT_STOP);
                }
            }
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        private void SetSimButtonEnable()
        {
            // Enables the buttons that depend on having rows: the run controls follow the device
            // link, the loop buttons follow whether a loop point exists, and the row and clipboard
            // limits gate insertion.
            bool fPortOpen = m_UsbCtrl.fIsCom;

            saveToolStripButton.Enabled = true;
            
            startToolStripButton.Enabled = fPortOpen;
            currentToolStripButton.Enabled = fPortOpen;
            stepToolStripButton.Enabled = fPortOpen;
            stopToolStripButton.Enabled = fPortOpen;

            breakToolStripButton.Enabled = true;

            loopToolStripButton.Enabled = true;
            // The variable is reused to hold whether any loop point is set.
            fPortOpen = true;
            if (-1 == m_SimLoopPoint.Start && -1 == m_SimLoopPoint.End)
            {
                fPortOpen = false;
            }
            loopDeleteToolStripButton.Enabled = fPortOpen;
            loopCountToolStripButton.Enabled = fPortOpen;

            if (m_simDataList.Count >= 100000)
            {
                newDataToolStripButton.Enabled = false;
                insertToolStripButton.Enabled = false;
                insertCopiedToolStripButton.Enabled = false;
            }
            else
            {
                newDataToolStripButton.Enabled = true;
                insertToolStripButton.Enabled = true;
                insertCopiedToolStripButton.Enabled = true;
            }

            if (m_simDataList.Count > 0)
            {
                exportToolStripMenuItem.Enabled = true;
                copyToolStripSplitButton.Enabled = true;
                cutToolStripButton.Enabled = true;

                deleteDataToolStripButton.Enabled = true;

                findToolStripButton.Enabled = true;
                replaceToolStripButton.Enabled = true;

                upToolStripButton.Enabled = true;
                downToolStripButton.Enabled = true;
            }
            else
            {
                exportToolStripMenuItem.Enabled = false;
                copyToolStripSplitButton.Enabled = false;
                cutToolStripButton.Enabled = false;

                deleteDataToolStripButton.Enabled = false;

                findToolStripButton.Enabled = false;
                replaceToolStripButton.Enabled = false;

                upToolStripButton.Enabled = false;
                downToolStripButton.Enabled = false;
            }

            if (Program.Clipboard.Count > 0)
            {
                pasteToolStripSplitButton.Enabled = true;
                insertCopiedToolStripButton.Enabled = true;
            }
            else
            {
                pasteToolStripSplitButton.Enabled = false;
                insertCopiedToolStripButton.Enabled = false;
            }

            // New data is in the list, so the device copy counts as stale until the next run
            // uploads it.
            m_fAllData = true;
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        private void SetDataButtonEnable(bool flg)
        {
            // Called after edits; flg is the device link state, and stop stays off because no run
            // is active.
            startToolStripButton.Enabled = flg;
            currentToolStripButton.Enabled = flg;
            stopToolStripButton.Enabled = false;
            stepToolStripButton.Enabled = flg;

            if (m_simDataList.Count > 0)
            {
                saveToolStripButton.Enabled = true;
                exportToolStripMenuItem.Enabled = true;
                copyToolStripSplitButton.Enabled = true;
                cutToolStripButton.Enabled = true;

                deleteDataToolStripButton.Enabled = true;

                findToolStripButton.Enabled = true;
                replaceToolStripButton.Enabled = true;

                upToolStripButton.Enabled = true;
                downToolStripButton.Enabled = true;
            }
            else
            {
                saveToolStripButton.Enabled = false;
                exportToolStripMenuItem.Enabled = false;
                copyToolStripSplitButton.Enabled = false;
                cutToolStripButton.Enabled = false;


                deleteDataToolStripButton.Enabled = false;

                findToolStripButton.Enabled = false;
                replaceToolStripButton.Enabled = false;

                upToolStripButton.Enabled = false;
                downToolStripButton.Enabled = false;
            }

            if (Program.Clipboard.Count > 0)
            {
                pasteToolStripSplitButton.Enabled = true;
            }
            else
            {
                pasteToolStripSplitButton.Enabled = false;
            }

            // Insert-copied is first turned off, then turned back on only below the row limit with
            // something on the clipboard.
            insertCopiedToolStripButton.Enabled = false;

            if (m_simDataList.Count >= 100000)
            {
                newDataToolStripButton.Enabled = false;
                insertToolStripButton.Enabled = false;
            }
            else
            {
                newDataToolStripButton.Enabled = true;
                insertToolStripButton.Enabled = true;

                if (Program.Clipboard.Count > 0)
                {
                    insertCopiedToolStripButton.Enabled = true;
                }
            }
        }

        private void CopyRedoDatas()
        {
           
        }

        /// <summary>
        /// Shifts loop points after an insert of row_nums rows at row_top, or after removing the
        /// single row at row_top when row_nums is -1. A point on row_top moves on insert and is
        /// cleared on delete, and a point below it moves by row_nums. For example, Start 2 and End
        /// 5 become -1 and 4 when row 2 is deleted.
        /// </summary>
        private void MoveLoopPoints(int row_top, int row_nums)
        {
            if (m_SimLoopPoint.Start == -1 && m_SimLoopPoint.End == -1)
            {
                return;
            }

            if (m_SimLoopPoint.Start != -1)
            {
                if (m_SimLoopPoint.Start == row_top)
                {
                    if (row_nums < 0)
                    {
                        m_SimLoopPoint.Start = -1;
                    }
                    else
                    {
                        m_SimLoopPoint.Start += row_nums;
                    }
                }
                else if (m_SimLoopPoint.Start > row_top)
                {
                    m_SimLoopPoint.Start += row_nums;
                }
            }

            if (m_SimLoopPoint.End != -1)
            {
                if (m_SimLoopPoint.End == row_top)
                {
                    if (row_nums < 0)
                    {
                        m_SimLoopPoint.End = -1;
                    }
                    else
                    {
                        m_SimLoopPoint.End += row_nums;
                    }
                }
                else if (m_SimLoopPoint.End > row_top)
                {
                    m_SimLoopPoint.End += row_nums;
                }
            }

            // Any index pushed below -1 is reset to unset.
            if (m_SimLoopPoint.Start < -1)
            {
                m_SimLoopPoint.Start = -1;
            }

            if (m_SimLoopPoint.End < -1)
            {
                m_SimLoopPoint.End = -1;
            }

            // A start and end that land on the same row leave only the start.
            if (m_SimLoopPoint.Start >= 0 && m_SimLoopPoint.End >= 0)
            {
                if (m_SimLoopPoint.Start == m_SimLoopPoint.End)
                {
                    m_SimLoopPoint.End = -1;
                }
            }
        }

        #endregion
    }
}
