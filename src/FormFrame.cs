/*
 * Edits two fixed-length frame tables in a docked, two-tab window: a response table that pairs a
 * received request with the reply to give, and a send table. When CUsbCtrl reports fIsCom, each
 * change is also sent to the device. Grid clicks, clipboard moves, XML file loads and log imports
 * all write the frame arrays first, then redraw rows with SetDgvResData or SetDgvSendData and
 * upload them with SetResFrame or SetSendFrame. m_ResFrame and m_SendFrame must stay the same
 * arrays as m_FrameData's. A 100 ms status timer watches continuous sends, and the
 * Reflected*StartButton methods recompute the run buttons after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace ViCSiM {
    public class FormFrame : DockContent {
        /// <summary>
        /// Static, so every FormFrame instance shares it. It is set true only after a continuous or
        /// multi-continuous start leaves the status timer running, and false in stopSend. WndProc's
        /// WM_ENABLE and ReflectedSendStartButton read it to keep stop enabled and both continuous
        /// buttons disabled during a run.
        /// </summary>
        private static bool m_ContinueSend = false;
        //----------------------
        // カラム定義
        //----------------------
        private enum ColRes {
            /// <summary>
            /// The enum order is the column order. RES_COL_TEXT, RES_COL_NAME and RES_COL_WIDTH are
            /// indexed by these values and must keep the same order and length.
            /// </summary>
            Enable,
            Dir,
            Ch,
            Type,
            Id,
            Dlc,
            D0,
            D1,
            D2,
            D3,
            D4,
            D5,
            D6,
            D7,
            Cs,
            Wait,
            Label,
        }
        /// <summary>
        /// Header texts for the response grid. The eight data headers are blank because
        /// dataGridView_CellPainting draws one merged "Data" header over ColRes.D0 to D7 in their
        /// place.
        /// </summary>
        private readonly string[] RES_COL_TEXT = { "E",
                                                 "Dir",
                                                 "Ch",
                                                 "Type",
                                                 "ID",
                                                 "DLC",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "CS",
                                                 "Wait",
                                                 "Label" };
        /// <summary>
        /// RES_COL_LEN is taken from this array, so its length decides how many columns SetCaption
        /// builds for the response grid.
        /// </summary>
        private static readonly string[] RES_COL_NAME = {"colEn",
                                                 "colDir",
                                                 "colCh",
                                                 "colType",
                                                 "colId",
                                                 "colDlc",
                                                 "colD0",
                                                 "colD1",
                                                 "colD2",
                                                 "colD3",
                                                 "colD4",
                                                 "colD5",
                                                 "colD6",
                                                 "colD7",
                                                 "colCs",
                                                 "colWait",
                                                 "colLabel"};
        /// <summary>
        /// Pixel widths indexed by ColRes. SetCaption turns off user column resizing, so the
        /// two-line text drawn in CellPainting always lands in cells of exactly these widths.
        /// </summary>
        private readonly int[] RES_COL_WIDTH = { 20,    //Enable
                                                 30,    //Dir
                                                 40,    //Ch
                                                 70,    //Type
                                                 70,    //Identifer
                                                 30,    //Dlc
                                                 20,    //D0
                                                 20,    //D1
                                                 20,    //D2
                                                 20,    //D3
                                                 20,    //D4
                                                 20,    //D5
                                                 20,    //D6
                                                 25,    //D7
                                                 30,    //cs
                                                 45,    //wait
                                                 210 }; //Label
        /// <summary>
        /// This initialiser may read RES_COL_NAME only because that array is static. An instance
        /// field initialiser cannot reference another instance field.
        /// </summary>
        private readonly int RES_COL_LEN = RES_COL_NAME.Length;
        /// <summary>
        /// Column order of the send grid, with the same contract as ColRes: SEND_COL_TEXT,
        /// SEND_COL_NAME and SEND_COL_WIDTH are indexed by these values. Interval, Count and Keys
        /// come before Label, so values after Wait differ from ColRes, and the two enums must not
        /// be mixed.
        /// </summary>
        private enum ColSend {
            Check,
            Dir,
            Ch,
            Type,
            Id,
            Dlc,
            D0,
            D1,
            D2,
            D3,
            D4,
            D5,
            D6,
            D7,
            Cs,
            Wait,
            Interval,
            Count,
            Keys,
            Label,
        }
        /// <summary>
        /// As in the response grid, the D0 to D7 headers are blank so the painted "Data" header can
        /// cover them. Cyc, Cnt and Keys head the interval, count and shortcut key columns.
        /// </summary>
        private readonly string[] SEND_COL_TEXT = { "E",
                                                 "Dir",
                                                 "Ch",
                                                 "Type",
                                                 "ID",
                                                 "DLC",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "",
                                                 "CS",
                                                 "Wait",
                                                 "Cyc",
                                                 "Cnt",
                                                 "Keys",
                                                 "Label" };
        private static readonly string[] SEND_COL_NAME = {"colCheck",
                                                 "colDir",
                                                 "colCh",
                                                 "colType",
                                                 "colId",
                                                 "colDlc",
                                                 "colD0",
                                                 "colD1",
                                                 "colD2",
                                                 "colD3",
                                                 "colD4",
                                                 "colD5",
                                                 "colD6",
                                                 "colD7",
                                                 "colCs",
                                                 "colWait",
                                                 "colInt",
                                                 "colCnt",
                                                 "colKeys",
                                                 "colLabel"};
        private readonly int[] SEND_COL_WIDTH = { 20,    //Check
                                                 30,    //Dir
                                                 40,    //Ch
                                                 70,    //Type
                                                 70,    //Identifer
                                                 32,    //Dlc
                                                 20,    //D0
                                                 20,    //D1
                                                 20,    //D2
                                                 20,    //D3
                                                 20,    //D4
                                                 20,    //D5
                                                 20,    //D6
                                                 25,    //D7
                                                 25,    //cs
                                                 45,    //wait
                                                 45,    //interval
                                                 45,    //count
                                                 38,    //keys
                                                 210 }; //Label
        /// <summary>
        /// The static SEND_COL_NAME is what this initialiser reads. SetCaption builds exactly this
        /// many send columns.
        /// </summary>
        private readonly int SEND_COL_LEN = SEND_COL_NAME.Length;
        //
        private CUsbCtrl m_UsbCtrl;
        /// <summary>
        /// Frame store handed in by the caller and shared with the rest of the program. DlgResFrame
        /// and DlgSendFrame edit it directly by row index.
        /// </summary>
        private CFrameData m_FrameData;
        /// <summary>
        /// Alias of m_FrameData.ResFrame. ClearFrameData and LoadFrameData replace this array, and
        /// their callers then assign it back to m_FrameData.ResFrame. Drawing reads this name while
        /// the edit commands write through m_FrameData, so both must refer to the same array.
        /// </summary>
        private CFrameData.RES_FRAME[] m_ResFrame;
        /// <summary>
        /// Same aliasing rule as m_ResFrame, for m_FrameData.SendFrame. After each replacement,
        /// CCmnDef.SetShortcutKeys is also run on the new array.
        /// </summary>
        private CFrameData.SEND_FRAME[] m_SendFrame;
        /// <summary>
        /// A CCmnDef.SEND_TYPE value passed to the device with every send control command: ONCE for
        /// one-shot sends, CONTINUOUS for runs and their stop, NONE when idle.
        /// </summary>
        private byte m_SendType;
        /// <summary>
        /// Row of the single-row continuous run, or -1 when there is none. ReflectedSendStartButton
        /// keeps the one-shot button off on this row. Delete and move reset it, because the row may
        /// have moved.
        /// </summary>
        private int m_ContSendIndex;
        /// <summary>
        /// WorkDirectory is the start folder of every file dialog here and is updated to the folder
        /// of the last file chosen.
        /// </summary>
        private CEnvSettings m_EnvSettings;
        /// <summary>
        /// Base tab titles. During a run a localized running suffix is appended, and it is removed
        /// again on stop.
        /// </summary>
        private string m_ResTitle;
        private string m_SendTitle;
        private int m_RowIndex;
        private int m_MoveIndex;                 // 行移動した時の変更元の行インデックス
        private System.Windows.Forms.DataGridViewCell m_MoveCell; // 行移動時にコントロールが取るセル
        /// <summary>
        /// Last file names per dialog. They are offered again as the default name, without
        /// extension.
        /// </summary>
        private string m_OpenResFile;
        private string m_OpenSendFile;
        private string m_SaveResFile;
        private string m_SaveSendFile;
        private string m_ImportResFile;
        private string m_ImportSendFile;
        /// <summary>
        /// Import filters. m_ResCond picks requests and m_SendCond picks replies, or the frames
        /// kept in a send import. The response import creates them once and reuses them. The send
        /// import creates m_SendCond anew each time.
        /// </summary>
        private Cond m_SendCond;
        private Cond m_ResCond;
        /// <summary>
        /// Zero-based filter index from the open dialog. The import readers use it as a
        /// CCmnDef.FILE_TYPE value.
        /// </summary>
        private int m_ImportIndex;

        /// <summary>
        /// Rows of the current multi-row run. stopSend treats Count &gt; 0 as a running multi-row
        /// send, so one-shot multi sends clear this list as soon as they are done.
        /// </summary>
        private List<int> m_MultiSendList = new List<int>();
        private FormMain m_ParentForm;
        /// <summary>
        /// Static, so the selected tab survives closing and reopening. FormClosing saves it and
        /// FormFrame_Load restores it.
        /// </summary>
        private static int m_TabSelectedIndex;
        //
        public FormFrame(FormMain mainForm, CUsbCtrl UsbCtrl, CFrameData FrameData, CEnvSettings EnvSettings)
        {
            // Only wires the shared objects and titles. Grid columns, rows, button states and the
            // device upload all happen later in FormFrame_Load.
            InitializeComponent();
            HideOnClose = true;
            m_ParentForm = mainForm;
            m_UsbCtrl = UsbCtrl;
            m_FrameData = FrameData;
            m_ResFrame = m_FrameData.ResFrame;
            m_SendFrame = m_FrameData.SendFrame;
            m_EnvSettings = EnvSettings;
            //
            m_ResTitle = CMultiLang.GetCultureString("TITLE_TAB_RES");
            m_SendTitle = CMultiLang.GetCultureString("TITLE_TAB_SEND");
            Text = CMultiLang.GetCultureString("TITLE_FORM_FRAME");
            //
            KeyPreview = true;
            Padding = new Padding(2, 2, 0, 0);
            tabRes.Text = m_ResTitle;
            tabSend.Text = m_SendTitle;
        }

		#region "フォーム制御処理"
        private void FormFrame_Load(object sender, EventArgs e)
        {
            // フレーム送受信中クリア
            CCmnDef.ResRunning = false;
            CCmnDef.SendRunning = false;
			//ファイル名クリア
            m_OpenResFile = string.Empty;
            m_OpenSendFile = string.Empty;
            // Default names offered in the save dialogs until the user saves under another name.
            m_SaveResFile = "res_data";
            m_SaveSendFile = "send_data";
            m_ImportResFile = string.Empty;
            m_ImportSendFile = string.Empty;
            //
            m_ContSendIndex = -1;
            // Starts with no continuous row (m_ContSendIndex -1) and send type NONE, so no run is
            // assumed.
            m_SendType = (byte)CCmnDef.SEND_TYPE.NONE;
            //
            SetCaption();
            // SetCaption, called just above, creates the columns and the fixed number of rows that
            // the fill loop below writes into. InitSetting then sets the buttons from the link
            // state and the clipboard.
            InitSetting();
            //
            m_ParentForm.Cursor = Cursors.WaitCursor;
            // One loop fills both grids, so it assumes SEND_FRAME_MAX is at least RES_FRAME_MAX.
            for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++) {
                SetDgvResData(i, false);
                SetDgvSendData(i);
            }
            // Puts the current cell on row 0 of each grid. ReflectedSendStartButton, called below,
            // reads the send grid's current row.
            dataGridViewRes.CurrentCell = dataGridViewRes[(int)ColRes.Enable, 0];
            dataGridViewSend.CurrentCell = dataGridViewSend[(int)ColSend.Check, 0];
            // Tab index 0 is tabSend because InitializeComponent adds it to tabControl1 first. The
            // grid on the tab that was restored is refreshed.
            tabControl1.SelectedIndex = m_TabSelectedIndex;
            if (m_TabSelectedIndex == 0) {
                dataGridViewSend.Refresh();
            }
            else {
                dataGridViewRes.Refresh();
            }
            //
            if (m_UsbCtrl.fIsCom) {
                for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++) {
                    SetResFrame(i, false);
                    SetSendFrame(i, false);
                }
            }
            // Start buttons are recomputed from the loaded rows and the link state after the
            // upload.
            ReflectedResStartButton();
            ReflectedSendStartButton();
            //
            Update();
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void FormFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // フレーム送受信中クローズ不可
            if (CCmnDef.ResRunning || CCmnDef.SendRunning) {
                e.Cancel = true;
                return;
            }
            // Saved to the static field before stopping anything, for the next FormFrame_Load.
            m_TabSelectedIndex = tabControl1.SelectedIndex;
            //
            if (stopResToolStripButton.Enabled) {
                // Runs that set the flags were refused above, so these stops fire only when a stop
                // button is enabled with no run flagged. WM_ENABLE, for example, enables
                // stopResToolStripButton unconditionally. Closing then still sends the stop.
                stopResToolStripButton_Click(stopResToolStripButton, null);
            }
            if (stopSendToolStripButton.Enabled) {
                stopSendToolStripButton_Click(stopSendToolStripButton, null);
            }
            //
            CCmnDef.ClosedFrame();
        }

        private void FormFrame_Resize(object sender, EventArgs e)
        {
            // Repaints the whole form, which runs CellPainting again for every visible cell.
            Refresh();
        }
        #endregion

		#region "ショートカット処理"
        /// <summary>
        /// Plain letter keys act as send shortcuts. KeyData includes modifier bits, so Ctrl+A or
        /// Shift+A fall outside the A to Z range and are ignored. Without a device link nothing is
        /// sent.
        /// </summary>
        private void FormFrame_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyData >= Keys.A) && (e.KeyData <= Keys.Z))
            {
                if (!m_UsbCtrl.fIsCom)
                {
                    return;
                }
                SetKeysIndex(e.KeyData);
            }
        }

        /// <summary>
        /// Routes the key to the handler of the visible tab. Index 0 is the send tab.
        /// </summary>
        private void FormFrame_KeyDown(object sender, KeyEventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                dataGridViewSend_KeyDown(null, e);
            }
            else
            {
                dataGridViewRes_KeyDown(null, e);
            }
        }
        #endregion

        #region "Gird制御処理"
		#region "Drawing"
        /// <summary>
        /// The response grid is drawn by hand. Each cell shows the request (RX) on the upper half
        /// and the response (TX) on the lower half, taken from m_ResFrame rather than from cell
        /// values.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            // Row headers of both grids get their index drawn by CCmnDef.DrawRowHeaderIndex, and
            // the default painting is skipped. The later checks do not match column -1, so nothing
            // else paints here.
            if ((col == -1) && (row != -1))
            {
                bool fMoveCancel = false;
                CCmnDef.DrawRowHeaderIndex(dgv, e, row, e.CellStyle.ForeColor, fMoveCancel);
                e.Handled = true;
            }

            DataGridViewPaintParts paintparts = DataGridViewPaintParts.All;
            //
            if (dataGridViewRes == dgv)
            {
                // The eight data header cells of the response grid are painted as one header
                // labelled "Data".
                if ((row == -1) && ((int)ColRes.D0 <= col) && ((int)ColRes.D7 >= col))
                {
                    CCmnDef.DrawDataColumnHeader(dgv, e, col, (int)ColRes.D0, (int)ColRes.D7, "Data");
                    e.Handled = true;
                }
                else if ((row != -1) && ((int)ColRes.Dir <= col) && ((int)ColRes.Cs >= col))
                {
                    // Body cells from Dir to Cs are painted by default first. The midline and the
                    // two text lines are drawn over that. Enable, Wait and Label keep plain
                    // default painting of their cell values.
                    e.Paint(e.ClipBounds, paintparts);
                    //
                    Rectangle rect = e.CellBounds;
                    // Midline between the two halves. With the 42-pixel response rows set in
                    // SetCaption and a cell top of 100, top is 100 + 21 - 1 = 120. The upper text
                    // is then drawn at y 104 and the lower text at y 125.
                    int top = rect.Top + rect.Height / 2 - 1;
                    // CCmnDef.EraseDataColumnsLine is applied to D0 through D6 but not to D7, the
                    // last data column.
                    if (((int)ColRes.D0 <= col) && ((int)ColRes.D7 > col))
                    {
                        CCmnDef.EraseDataColumnsLine(dgv, e, paintparts, row, true);
                    }
                    //
                    Pen pen = new Pen(dgv.GridColor, 1);
                    // On the focused current cell the midline is drawn in two pieces, leaving
                    // pixels Right-3 to Right-1 undrawn. Elsewhere it spans the full cell width.
                    if (dgv.Focused && dgv[col, row] == dgv.CurrentCell)
                    {
                        e.Graphics.DrawLine(pen,
                            new Point(rect.Left + 1, top), new Point(rect.Right - 3, top));
                        e.Graphics.DrawLine(pen,
                            new Point(rect.Right - 1, top), new Point(rect.Right, top));
                    }
                    else
                    {
                        e.Graphics.DrawLine(pen,
                            new Point(rect.Left, top), new Point(rect.Right, top));
                    }
                    pen.Dispose();
                    //
                    CFrameData.RES_FRAME frame = m_ResFrame[row];
                    if (frame.fData)
                    {
                        int left = rect.Left + 1;
                        Point endPoint = new Point(left, rect.Top + 4);
                        Point endPoint2 = new Point(left, top + 5);
                        string upString = string.Empty;
                        string lowString = string.Empty;
                        Color color = e.CellStyle.ForeColor;
                        // In selected rows both lines use the selection fore colour.
                        if (dgv.SelectedRows.Contains(dgv.Rows[row]))
                        {
                            color = e.CellStyle.SelectionForeColor;
                        }
                        //
                        switch (col)
                        {
                            case (int)ColRes.Dir:
                                upString = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR_MODE.RX];
                                // Only request channels below MODE_CH.GW have a reply half. For
                                // other rows Dir, Ch, Type, Id and Dlc leave the lower line empty.
                                if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                                {
                                    lowString = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR_MODE.TX];
                                }
                                break;
                            case (int)ColRes.Ch:
                                upString = CCmnDef.CH_TYPE[frame.RxFrame.Ch];
                                if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                                {
                                    lowString = CCmnDef.CH_TYPE[frame.TxFrame.Ch];
                                }
                                break;
                            case (int)ColRes.Type:
                                if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                                {
                                    upString = CCmnDef.CAN_FRAME_TYPE[frame.RxFrame.Type];
                                    lowString = CCmnDef.CAN_FRAME_TYPE[frame.TxFrame.Type];
                                }
                                else
                                {
                                    upString = CCmnDef.SLAVE_SHORT_TYPE[frame.RxFrame.Type];
                                }
                                break;
                            case (int)ColRes.Id:
                                if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                                {
                                    // fExId picks the Id slot and the matching format.
                                    // Convert.ToByte turns false into 0 and true into 1.
                                    int fid = Convert.ToByte(frame.RxFrame.fExId);
                                    upString = frame.RxFrame.Id[fid].ToString(CCmnDef.ID_FORMAT[fid]);
                                    fid = Convert.ToByte(frame.TxFrame.fExId);
                                    lowString = frame.TxFrame.Id[fid].ToString(CCmnDef.ID_FORMAT[fid]);
                                }
                                else
                                {
                                    // Channels at GW or above always use the last Id slot and its
                                    // format, and show no reply Id.
                                    int lin_idx = frame.RxFrame.Id.Length - 1;
                                    upString = frame.RxFrame.Id[lin_idx].ToString(CCmnDef.ID_FORMAT[lin_idx]);
                                    lowString = string.Empty;
                                }
                                break;
                            case (int)ColRes.Dlc:
                                upString = frame.RxFrame.Dlc.ToString();
                                if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                                {
                                    lowString = frame.TxFrame.Dlc.ToString();
                                }
                                // Dlc and Cs text is drawn 9 pixels further right than in the
                                // other columns, for both lines.
                                endPoint.X += (6 + 3);
                                endPoint2.X = endPoint.X;
                                break;
                            case (int)ColRes.Cs:
                                if (frame.RxFrame.Ch >= (int)CCmnDef.MODE_CH.GW)
                                {
                                    upString = CCmnDef.ST_CS_TYPE[frame.RxFrame.CsType];
                                }
                                endPoint.X += (6 + 3);
                                endPoint2.X = endPoint.X;
                                break;
                            case (int)ColRes.D0:
                            case (int)ColRes.D1:
                            case (int)ColRes.D2:
                            case (int)ColRes.D3:
                            case (int)ColRes.D4:
                            case (int)ColRes.D5:
                            case (int)ColRes.D6:
                            case (int)ColRes.D7:
                                // dnum is the byte position: D3 gives 3. A request byte is shown
                                // only for a data frame on a channel below GW whose Dlc exceeds
                                // dnum, so Dlc 3 fills D0 to D2 and leaves D3 to D7 blank.
                                int dnum = col - (int)ColRes.D0;
                                if ((frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW) && (frame.RxFrame.Type == (int)CCmnDef.CAN_FRAME.FRAME))
                                {
                                    if (frame.RxFrame.Dlc > dnum)
                                    {
                                        // The mask bits choose the request text. MASK_DATA_X alone
                                        // shows XX, MASK_DATA_X with MASK_DATA_VAR shows **, and
                                        // any other combination shows the byte in two-digit hex.
                                        switch (frame.RxFrame.DataMask[dnum] & (CCmnDef.MASK_DATA_X + CCmnDef.MASK_DATA_VAR))
                                        {
                                            case CCmnDef.MASK_DATA_X:
                                                upString = "XX";
                                                break;
                                            case (CCmnDef.MASK_DATA_X + CCmnDef.MASK_DATA_VAR):
                                                upString = "**";
                                                break;
                                            default:
                                                upString = frame.RxFrame.Data[dnum].ToString("X2");
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (col == (int)ColRes.D0)
                                    {
                                        upString = "";
                                    }
                                }
                                // The reply byte follows the same data-frame and Dlc rule, taken
                                // from TxFrame with no mask.
                                if ((frame.TxFrame.Ch < (int)CCmnDef.MODE_CH.GW) && (frame.TxFrame.Type == (int)CCmnDef.CAN_FRAME.FRAME))
                                {
                                    if (frame.TxFrame.Dlc > dnum)
                                    {
                                        lowString = frame.TxFrame.Data[dnum].ToString("X2");
                                    }
                                }
                                else
                                {
                                    // For request channels at GW or above, the request byte is
                                    // shown in every data column, whatever its Dlc.
                                    if (frame.RxFrame.Ch >= (int)CCmnDef.MODE_CH.GW)
                                    {
                                        upString = frame.RxFrame.Data[dnum].ToString("X2");
                                    }
                                    else
                                    {
                                        if (col == (int)ColRes.D0)
                                        {
                                            lowString = "";
                                        }
                                    }
                                }
                                //
                                if (col != (int)ColRes.D7)
                                {
                                    // Selection colouring of the data block is applied to D0
                                    // through D6 of selected rows, before the text is drawn over
                                    // it.
                                    if (dgv.SelectedRows.Contains(dgv.Rows[row]))
                                    {
                                        CCmnDef.SelectDataColumnsLineColorRes(dgv, e, paintparts, row, true);
                                    }
                                }
                                break;
                        }
                        // Both lines use one brush, which is disposed right after. The lower
                        // string stays empty where no reply applies.
                        SolidBrush dbrush = new SolidBrush(color);
                        e.Graphics.DrawString(upString, e.CellStyle.Font, dbrush, endPoint);
                        e.Graphics.DrawString(lowString, e.CellStyle.Font, dbrush, endPoint2);
                        dbrush.Dispose();
                    }
                    else
                    {
                        // Empty rows draw only the RX and TX labels in Dir. The other text columns
                        // stay blank, but the data columns still get selection colouring.
                        int left = rect.Left + 1;
                        Point endPoint = new Point(left, rect.Top + 4);
                        Point endPoint2 = new Point(left, top + 5);
                        string upString = string.Empty;
                        string lowString = string.Empty;
                        Color color = e.CellStyle.ForeColor;
                        if (dgv.SelectedRows.Contains(dgv.Rows[row]))
                        {
                            color = e.CellStyle.SelectionForeColor;
                        }
                        //
                        switch (col)
                        {
                            case (int)ColRes.Dir:
                                upString = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR_MODE.RX];
                                lowString = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR_MODE.TX];
                                SolidBrush dbrush = new SolidBrush(color);
                                e.Graphics.DrawString(upString, e.CellStyle.Font, dbrush, endPoint);
                                e.Graphics.DrawString(lowString, e.CellStyle.Font, dbrush, endPoint2);
                                dbrush.Dispose();
                                break;
                            case (int)ColRes.D0:
                            case (int)ColRes.D1:
                            case (int)ColRes.D2:
                            case (int)ColRes.D3:
                            case (int)ColRes.D4:
                            case (int)ColRes.D5:
                            case (int)ColRes.D6:
                            case (int)ColRes.D7:
                                if (col != (int)ColRes.D7)
                                {
                                    if (dgv.SelectedRows.Contains(dgv.Rows[row]))
                                    {
                                        CCmnDef.SelectDataColumnsLineColorRes(dgv, e, paintparts, row, true);
                                    }
                                }
                                break;
                        }
                    }
                    // Marks every Dir to Cs body cell as handled, so the grid does not paint its
                    // own cell value over the drawing.
                    e.Handled = true;
                }
            }
            else if (dataGridViewSend == dgv)
            {
                if ((row == -1) && ((int)ColSend.D0 <= col) && ((int)ColSend.D7 >= col))
                {
                    CCmnDef.DrawDataColumnHeader(dgv, e, col, (int)ColSend.D0, (int)ColSend.D7, "Data");
                    e.Handled = true;
                }
                else
                {
                    // In the send grid, D0 to D6 go through CCmnDef.EraseDataColumnsLine and are
                    // marked handled, so the grid's own painting is skipped for them. All other
                    // body cells keep default value painting. Selected rows get the send selection
                    // colour on D0 to D6.
                    if (((int)ColSend.D0 <= col) && ((int)ColSend.D7 > col))
                    {
                        CCmnDef.EraseDataColumnsLine(dgv, e, paintparts, row, true);
                        e.Handled = true;
                    }
                    switch (col)
                    {
                        case (int)ColSend.D0:
                        case (int)ColSend.D1:
                        case (int)ColSend.D2:
                        case (int)ColSend.D3:
                        case (int)ColSend.D4:
                        case (int)ColSend.D5:
                        case (int)ColSend.D6:
                            if (dgv.SelectedRows.Contains(dgv.Rows[row]))
                            {
                                CCmnDef.SelectDataColumnsLineColorSend(dgv, e, paintparts, row, true);
                            }
                            break;
                    }
                }
            }
        }
        #endregion

		#region "Event処理"
        private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            // Clicks on headers never open a dialog.
            if ((col == -1) || (row == -1))
            {
                return;
            }
            DataGridView dgv = (DataGridView)sender;
            if (dataGridViewRes == dgv)
            {
                // A double click on the Enable box of a filled response row is left to the
                // mouse-up toggle and does not open the editor.
                if (m_ResFrame[row].fData && (col == (int)ColRes.Enable))
                {
                    return;
                }
            }
            // No editing while the table's run is active, judged by whether its stop button is
            // enabled.
            if (dataGridViewRes == dgv)
            {
                if (stopResToolStripButton.Enabled)
                {
                    return;
                }
            }
            else
            {
                if (stopSendToolStripButton.Enabled)
                {
                    return;
                }
            }
            ShowDlg(dgv, row);
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            int row = e.RowIndex;
            // The menu is cleared on every press and attached again only for a right click on a
            // row of an idle table. Right clicks on headers or during a run therefore show no
            // menu.
            dgv.ContextMenuStrip = null;
            if ((row >= 0) && (MouseButtons.Right == e.Button))
            {
                if (dataGridViewRes == dgv)
                {
                    if (!stopResToolStripButton.Enabled)
                    {
                        dgv.ContextMenuStrip = contextMenuStripRes;
                    }
                }
                else
                {
                    if (!stopSendToolStripButton.Enabled)
                    {
                        dgv.ContextMenuStrip = contextMenuStripSend;
                    }
                }
            }
        }

        private void dataGridViewRes_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            DataGridView dgv = (DataGridView)sender;
            if ((col == -1) || (row == -1))
            {
                return;
            }
            if (MouseButtons.Right == e.Button)
            {
                return;
            }
            // A left click on the Enable column of a filled row toggles fEnRes and uploads the
            // row, but only while no run is active. Empty rows cannot be enabled this way.
            if (col == (int)ColRes.Enable)
            {
                if (m_ResFrame[row].fData)
                {
                    if (!stopResToolStripButton.Enabled)
                    {
                        SetResEnable(row);
                        ReflectedResStartButton();
                    }
                }
            }
        }

        private void dataGridViewSend_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            DataGridView dgv = (DataGridView)sender;
            if ((col == -1) || (row == -1))
            {
                return;
            }
            if (MouseButtons.Right == e.Button)
            {
                return;
            }
            if (!stopSendToolStripButton.Enabled)
            {
                if (col == (int)ColSend.Check)
                {
                    if (m_SendFrame[row].fData)
                    {
                        SetSendEnable(row);
                    }
                }
            }
            // Called after every left click on a row, so the send buttons follow the new current
            // row even when nothing was toggled.
            ReflectedSendStartButton();
        }
        #endregion
        //
        private void dataGridViewRes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Reached only through FormFrame_KeyDown, with a null sender. Combinations with Shift
            // or Alt are ignored. Each Ctrl shortcut is marked handled even when its button is
            // disabled, and acts only when the button is enabled.
            if (e.Shift || e.Alt)
            {
                return;
            }
            //
            if (e.Control)
            {
                if (e.KeyCode == Keys.X)
                {
                    e.Handled = true;
                    if (resCutToolStripButton.Enabled)
                    {
                        resCutToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    e.Handled = true;
                    if (resCopyToolStripButton.Enabled)
                    {
                        resCopyToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.V)
                {
                    e.Handled = true;
                    if (resPasteToolStripButton.Enabled)
                    {
                        resPasteToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.U)
                {
                    e.Handled = true;
                    if (resUpToolStripButton.Enabled)
                    {
                        resUpToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.D)
                {
                    e.Handled = true;
                    if (resDownToolStripButton.Enabled)
                    {
                        resDownToolStripButton_Click(null, null);
                    }
                }
            }
            else
            {
                // Delete without modifiers removes the selected rows.
                if (e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    if (resDeleteToolStripButton.Enabled)
                    {
                        resDeleteToolStripButton_Click(null, null);
                    }
                }
            }
        }

        private void dataGridViewSend_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Same shortcuts as the response grid, plus Ctrl+Space for a one-shot send of the
            // current row and Ctrl+R for a continuous send. Each acts only when its toolbar button
            // is enabled.
            if (e.Shift || e.Alt)
            {
                return;
            }
            //
            if (e.Control)
            {
                if (e.KeyCode == Keys.X)
                {
                    e.Handled = true;
                    if (sendCutToolStripButton.Enabled)
                    {
                        sendCutToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.C)
                {
                    e.Handled = true;
                    if (sendCopyToolStripButton.Enabled)
                    {
                        sendCopyToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.V)
                {
                    e.Handled = true;
                    if (sendPasteToolStripButton.Enabled)
                    {
                        sendPasteToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.U)
                {
                    e.Handled = true;
                    if (sendUpToolStripButton.Enabled)
                    {
                        sendUpToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.D)
                {
                    e.Handled = true;
                    if (sendDownToolStripButton.Enabled)
                    {
                        sendDownToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.Space)
                {
                    e.Handled = true;
                    if (sendToolStripButton.Enabled)
                    {
                        sendToolStripButton_Click(null, null);
                    }
                }
                else if (e.KeyCode == Keys.R)
                {
                    e.Handled = true;
                    if (contToolStripButton.Enabled)
                    {
                        contToolStripButton_Click(null, null);
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.Delete)
                {
                    e.Handled = true;
                    if (sendDeleteToolStripButton.Enabled)
                    {
                        sendDeleteToolStripButton_Click(null, null);
                    }
                }
            }
        }
		#endregion

		#region "メニュー処理"
		private void resClearToolStripButton_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewRes;
            //
            CopyRedoDatas();
            //
            ArrayList al = new ArrayList();
            // Indices are sorted ascending. The order only decides the upload sequence, because
            // cleared rows are replaced in place and nothing shifts.
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            al.Sort();
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                // The row gets a fresh empty frame. SetDgvResData returns early for empty frames,
                // so the Enable, Wait and Label cells are blanked by hand just after.
                m_FrameData.ResFrame[idx] = new CFrameData.RES_FRAME();
                SetDgvResData(idx, false);
                dgv[(int)ColRes.Enable, idx].Value = false;
                dgv[(int)ColRes.Wait, idx].Value = "";
                dgv[(int)ColRes.Label, idx].Value = "";
                dgv.Refresh();
                //
                SetResFrame(idx, false);
            }
            ReflectedResStartButton();
            //
            CCmnDef.SetRedoEnable();
        }

        private void sendClearToolStripButton_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewSend;
            //
            CopyRedoDatas();
            //
            ArrayList al = new ArrayList();
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            al.Sort();
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                // SetDgvSendData blanks every cell of an empty frame by itself.
                m_FrameData.SendFrame[idx] = new CFrameData.SEND_FRAME();
                SetDgvSendData(idx);
                //
                SetSendFrame(idx, false);
            }
            // Rebuilds the shortcut key usage from the whole table, which frees the keys of the
            // cleared rows.
            CCmnDef.SetShortcutKeys(m_FrameData.SendFrame);
            ReflectedSendStartButton();
            //
            CCmnDef.SetRedoEnable();
        }

        private void resCutToolStripButton_Click(object sender, EventArgs e)
        {
            // Copy must run first, while the rows still hold their data. Delete then shifts the
            // table up.
            resCopyToolStripButton_Click(null, null);
            resDeleteToolStripButton_Click(null, null);
            //
            ReflectedResStartButton();
        }

        private void sendCutToolStripButton_Click(object sender, EventArgs e)
        {
            sendCopyToolStripButton_Click(null, null);
            sendDeleteToolStripButton_Click(null, null);
            //
            ReflectedSendStartButton();
        }

        private void resCopyToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewRes;
            //
            ArrayList al = new ArrayList();
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            al.Sort();
            // Only filled rows are copied. rescnt counts them, so paste is enabled only when
            // something was taken.
            int rescnt = 0;
            // Program.Clipboard and Program.PkgInfoList are shared program-wide and replaced on
            // each copy. A paste into the same kind of table uses the whole rows in Clipboard. A
            // paste into the other table uses the flat frame list.
            Program.Clipboard.Clear();
            Program.PkgInfoList.Clear();
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                if (m_ResFrame[idx].fData)
                {
                    CFrameData.RES_FRAME cFrame = CCmnDef.DeepCopy(m_ResFrame[idx]);
                    Program.Clipboard.Add(new KeyValuePair<Type, object>(cFrame.GetType(), cFrame));
                    // The row label is written onto each frame so a cross-table paste can keep it.
                    // A row adds its request, then its reply only for channels below GW, so for
                    // those rows the flat list alternates request and reply.
                    cFrame.RxFrame.Label = cFrame.Label;
                    Program.PkgInfoList.Add(cFrame.RxFrame);
                    if (cFrame.TxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                    {
                        cFrame.TxFrame.Label = cFrame.Label;
                        Program.PkgInfoList.Add(cFrame.TxFrame);
                    }
                    rescnt++;
                }
            }
            if (rescnt > 0)
            {
                CCmnDef.SetPasteEnable();
            }
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void sendCopyToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewSend;
            //
            ArrayList al = new ArrayList();
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            al.Sort();
            int sendcnt = 0;
            Program.Clipboard.Clear();
            Program.PkgInfoList.Clear();
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                if (m_SendFrame[idx].fData)
                {
                    // Each send row adds one frame, carrying the row label, to the flat list.
                    CFrameData.SEND_FRAME cFrame = CCmnDef.DeepCopy(m_SendFrame[idx]);
                    Program.Clipboard.Add(new KeyValuePair<Type, object>(cFrame.GetType(), cFrame));
                    cFrame.Frame.Label = cFrame.Label;
                    Program.PkgInfoList.Add(cFrame.Frame);
                    sendcnt++;
                }
            }
            if (sendcnt > 0)
            {
                CCmnDef.SetPasteEnable();
            }
            m_ParentForm.Cursor = Cursors.Default;
        }
        //2013/09/30 タイトル名貼り付け対応
        private void resPasteToolStripButton_Click(object sender, EventArgs e)
        {
            if (Program.Clipboard.Count == 0)
            {
                return;
            }
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            CopyRedoDatas();
            // 選択行の先頭行、例えば３行選択していたら、候被は空行が３行以上ある場合。
            int rescnt = dataGridViewRes.SelectedRows[0].Index;
            // Pasting starts at SelectedRows[0] and overwrites consecutive rows from there. selIdx
            // keeps the start so the pasted range can be selected afterwards.
            int selIdx = rescnt;

            // If the first clipboard entry has the response row type, whole rows are pasted.
            // Otherwise the clipboard came from the send table, and its flat frame list is turned
            // back into rows.
            if (Convert.ChangeType(Program.Clipboard[0].Value, Program.Clipboard[0].Key).GetType() == m_ResFrame[rescnt].GetType())
            {
                foreach (KeyValuePair<Type, object> pair in Program.Clipboard)
                {
                    CFrameData.RES_FRAME cFrame = (CFrameData.RES_FRAME)Convert.ChangeType(pair.Value, pair.Key);
                    // Entries past RES_FRAME_MAX are dropped. The table never grows.
                    if (rescnt >= CCmnDef.RES_FRAME_MAX)
                    {
                        break;
                    }
                    m_ResFrame[rescnt] = CCmnDef.DeepCopy(cFrame);
                    SetDgvResData(rescnt, true);
                    SetResFrame(rescnt, false);
                    rescnt++;
                }
            }
            else
            {
                // When fSwitch is true, the next frame below GW starts a new pair as its request.
                // When false, a request is waiting for its reply.
                bool fSwitch = true;
                PkgInfo cFrame1 = null;
                foreach (PkgInfo cFrame in Program.PkgInfoList)
                {
                    if (rescnt >= CCmnDef.RES_FRAME_MAX)
                    {
                        break;
                    }
                    //
                    if (cFrame.Ch >= (int)CCmnDef.MODE_CH.GW)
                    {
                        // A frame at GW or above becomes a row on its own: request only, forced to
                        // RX and FRAME type, with the reply channel set to the same channel.
                        CCmnDef.Copy(cFrame, ref m_ResFrame[rescnt].RxFrame);
                        m_ResFrame[rescnt].RxFrame.Dir = (int)CCmnDef.DIR_MODE.RX;
                        m_ResFrame[rescnt].RxFrame.Type = (int)CCmnDef.CAN_FRAME.FRAME;
                        m_ResFrame[rescnt].TxFrame.Ch = m_ResFrame[rescnt].RxFrame.Ch;
                        // CsType values above ST_CSTYPE.BSD_FIX are replaced by CS_ADD.
                        if (cFrame.CsType > (int)CCmnDef.ST_CSTYPE.BSD_FIX)
                        {
                            m_ResFrame[rescnt].RxFrame.CsType = (int)CCmnDef.ST_CSTYPE.CS_ADD;
                        }
                        m_ResFrame[rescnt].Label = m_ResFrame[rescnt].RxFrame.Label;
                        m_ResFrame[rescnt].fData = true;
                        m_ResFrame[rescnt].fEnRes = true;
                        //
                        SetDgvResData(rescnt, true);
                        SetResFrame(rescnt, false);
                        rescnt++;
                        // A GW frame also resets pairing, so a request still waiting for its reply
                        // is discarded. Example: frames A, C (GW), B, D below GW give the rows C
                        // and B with reply D; A is lost.
                        fSwitch = true;
                    }
                    else
                    {
                        if (fSwitch)
                        {
                            cFrame1 = new PkgInfo();
                            CCmnDef.Copy(cFrame, ref cFrame1);
                            cFrame1.Dir = (int)CCmnDef.DIR_MODE.RX;
                            fSwitch = false;
                        }
                        else
                        {
                            // The second frame of a pair becomes the reply, forced to TX and onto
                            // the request's channel. An odd frame left at the end of the list is
                            // never written.
                            PkgInfo cFrame2 = new PkgInfo();
                            CCmnDef.Copy(cFrame, ref cFrame2);
                            cFrame2.Dir = (int)CCmnDef.DIR_MODE.TX;
                            cFrame2.Ch = cFrame1.Ch;
                            m_ResFrame[rescnt].TxFrame = cFrame2;
                            m_ResFrame[rescnt].RxFrame = cFrame1;
                            m_ResFrame[rescnt].Label = cFrame1.Label;
                            m_ResFrame[rescnt].fData = true;
                            m_ResFrame[rescnt].fEnRes = true;
                            //
                            SetDgvResData(rescnt, true);
                            SetResFrame(rescnt, false);
                            rescnt++;
                            fSwitch = true;
                        }
                    }
                }
            }
            // If nothing was written, the selection is left as it was and a notice is shown
            // instead.
            if ((rescnt - selIdx) > 0)
            {
                // 貼り付けた行を選択状態にする
                dataGridViewRes.ClearSelection();
                for (int i = selIdx; i < rescnt; i++)
                {
                    dataGridViewRes.Rows[i].Selected = true;
                }
            }
            else
            {
                string msg = CMultiLang.GetCultureString("MSG_NONPASTE");
                CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_TAB_RES"), msg, 500, 2500, 500);
            }
            ReflectedResStartButton();
            //
            CCmnDef.SetRedoEnable();
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void sendPasteToolStripButton_Click(object sender, EventArgs e)
        {
            if (Program.Clipboard.Count == 0)
            {
                return;
            }
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            CopyRedoDatas();
            // Same start-row rule as the response paste. The pasted range is selected afterwards.
            // If nothing was written, the grid is left with no selection.
            int sendcnt = dataGridViewSend.SelectedRows[0].Index;
            int selIdx = sendcnt;

            if (Convert.ChangeType(Program.Clipboard[0].Value, Program.Clipboard[0].Key).GetType() == m_SendFrame[sendcnt].GetType())
            {
                foreach (KeyValuePair<Type, object> pair in Program.Clipboard)
                {
                    object objFrame = Convert.ChangeType(pair.Value, pair.Key);
                    if (sendcnt >= CCmnDef.SEND_FRAME_MAX)
                    {
                        break;
                    }
                    m_SendFrame[sendcnt] = CCmnDef.DeepCopy((CFrameData.SEND_FRAME)objFrame);
                    // Shortcut keys are not carried by a paste, so pasted rows start with no key
                    // and cannot share another row's key.
                    m_SendFrame[sendcnt].Keys = 0;
                    SetDgvSendData(sendcnt);
                    //
                    SetSendFrame(sendcnt, false);
                    sendcnt++;
                }
            }
            else
            {
                // Every frame of the flat list becomes one send row, including replies copied from
                // the response table. Each is forced to TX.
                foreach (PkgInfo cFrame in Program.PkgInfoList)
                {
                    if (sendcnt >= CCmnDef.SEND_FRAME_MAX)
                    {
                        break;
                    }
                    PkgInfo frame = m_SendFrame[sendcnt].Frame;
                    CCmnDef.Copy(cFrame, ref frame);
                    //
                    frame.Dir = (int)CCmnDef.DIR_MODE.TX;
                    if (frame.CsType > (int)CCmnDef.ST_CSTYPE.BSD_FIX)
                    {
                        frame.CsType = (int)CCmnDef.ST_CSTYPE.CS_ADD;
                    }
                    m_SendFrame[sendcnt].Label = cFrame.Label;
                    m_SendFrame[sendcnt].fData = true;
                    SetDgvSendData(sendcnt);
                    //
                    SetSendFrame(sendcnt, false);
                    // sendcnt ends one past the last pasted row.
                    sendcnt++;
                }
            }
            dataGridViewSend.ClearSelection();
            for (int i = selIdx; i < sendcnt; i++)
            {
                dataGridViewSend.Rows[i].Selected = true;
            }
            ReflectedSendStartButton();
            //
            CCmnDef.SetRedoEnable();
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void resDeleteToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewRes;
            //
            CopyRedoDatas();
            //
            ArrayList al = new ArrayList();
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            // Indices go in descending order, so shifting for one deletion does not move rows
            // still waiting to be deleted. Deleting 2 and 5 removes 5 first, then 2. In ascending
            // order, old row 5 would already sit at 4 when its turn came.
            CReverseComparer rev = new CReverseComparer();
            al.Sort(rev);
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                // Every row below idx moves up one place and the last slot becomes empty. That is
                // RES_FRAME_MAX - idx - 1 copies per deleted row.
                for (int j = 0, lastidx = (CCmnDef.RES_FRAME_MAX - idx - 1); j < lastidx; j++)
                {
                    int rsfidx = idx + j + 1;
                    int wsfidx = idx + j;
                    m_FrameData.ResFrame[wsfidx] = m_FrameData.ResFrame[rsfidx];
                }
                m_FrameData.ResFrame[CCmnDef.RES_FRAME_MAX - 1] = new CFrameData.RES_FRAME();
            }
            // Every row is redrawn and uploaded, because any row below the first deletion may have
            // moved. Enable, Wait and Label are written by hand because SetDgvResData skips empty
            // rows.
            for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++)
            {
                SetDgvResData(i, true);
                dgv[(int)ColRes.Enable, i].Value = m_ResFrame[i].fEnRes;
                dgv[(int)ColRes.Wait, i].Value = "";
                if (m_ResFrame[i].fEnRes && m_ResFrame[i].RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                {
                    dgv[(int)ColRes.Wait, i].Value = m_ResFrame[i].TxWait;
                }
                dgv[(int)ColRes.Label, i].Value = m_ResFrame[i].Label;
                dgv.Refresh();
                //
                SetResFrame(i, false);
            }
            ReflectedResStartButton();
            //
            CCmnDef.SetRedoEnable();
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void resUpToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewRes;
            //
            CopyRedoDatas();
            //
            if (dgv.SelectedRows.Count > 0)
            {
                // Only SelectedRows[0] moves, even when several rows are selected.
                int idx = dgv.SelectedRows[0].Index;
                // Row 0 cannot move up. Nothing is swapped or uploaded then.
                if (idx > 0)
                {
                    CFrameData.RES_FRAME frameBuff = m_FrameData.ResFrame[idx - 1];
                    m_FrameData.ResFrame[idx - 1] = m_FrameData.ResFrame[idx];
                    m_FrameData.ResFrame[idx] = frameBuff;
                    for (int i = (idx - 1); i <= idx; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColRes.Ch, i];
                        SetDgvResData(i, true);
                        dgv[(int)ColRes.Enable, i].Value = m_ResFrame[i].fEnRes;
                        dgv[(int)ColRes.Wait, i].Value = "";
                        if (m_ResFrame[i].fEnRes && m_ResFrame[i].RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                        {
                            dgv[(int)ColRes.Wait, i].Value = m_ResFrame[i].TxWait;
                        }
                        dgv[(int)ColRes.Label, i].Value = m_ResFrame[i].Label;
                        //
                        SetResFrame(i, false);
                        dgv.Update();
                    }
                    // Scrolls only when the moved row has left the visible area. Selection and
                    // current cell then follow the row.
                    if (!dgv.Rows[idx - 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = idx - 1;
                    }
                    dgv.ClearSelection();
                    dgv.Rows[idx - 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColRes.Ch, idx - 1];
                    ReflectedResStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                }
            }
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void resDownToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewRes;
            //
            CopyRedoDatas();
            //
            if (dgv.SelectedRows.Count > 0)
            {
                int idx = dgv.SelectedRows[0].Index;
                // The last row cannot move down.
                if (idx < dgv.RowCount - 1)
                {
                    CFrameData.RES_FRAME frameBuff = m_FrameData.ResFrame[idx + 1];
                    m_FrameData.ResFrame[idx + 1] = m_FrameData.ResFrame[idx];
                    m_FrameData.ResFrame[idx] = frameBuff;
                    for (int i = idx; i <= idx + 1; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColRes.Ch, i];
                        SetDgvResData(i, true);
                        dgv[(int)ColRes.Enable, i].Value = m_ResFrame[i].fEnRes;
                        dgv[(int)ColRes.Wait, i].Value = "";
                        if (m_ResFrame[i].fEnRes && m_ResFrame[i].RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
                        {
                            dgv[(int)ColRes.Wait, i].Value = m_ResFrame[i].TxWait;
                        }
                        dgv[(int)ColRes.Label, i].Value = m_ResFrame[i].Label;
                        //
                        SetResFrame(i, false);
                        dgv.Update();
                    }
                    if (!dgv.Rows[idx + 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = idx + 1;
                    }
                    dgv.ClearSelection();
                    dgv.Rows[idx + 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColRes.Ch, idx + 1];
                    ReflectedResStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                }
            }
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void sendDeleteToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewSend;
            //
            CopyRedoDatas();
            //
            ArrayList al = new ArrayList();
            foreach (DataGridViewRow dr in dgv.SelectedRows)
            {
                al.Add(dr.Index);
            }
            CReverseComparer rev = new CReverseComparer();
            al.Sort(rev);
            for (int i = 0; i < al.Count; i++)
            {
                int idx = (int)al[i];
                int lastidx = CCmnDef.SEND_FRAME_MAX - idx - 1;
                // The deleted row's shortcut entry is set true. SetKeysIndex acts only on entries
                // that are false, so that key no longer sends anything.
                CCmnDef.ShortcutKeys[m_FrameData.SendFrame[idx].Keys] = true;
                for (int j = 0; j < lastidx; j++)
                {
                    int rsfidx = idx + j + 1;
                    int wsfidx = idx + j;
                    m_FrameData.SendFrame[wsfidx] = m_FrameData.SendFrame[rsfidx];
                }
                m_FrameData.SendFrame[CCmnDef.SEND_FRAME_MAX - 1] = new CFrameData.SEND_FRAME();
            }
            for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++)
            {
                SetDgvSendData(i);
                //
                SetSendFrame(i, false);
            }
            // Rows have shifted, so the continuous row index is dropped before the send buttons
            // are recomputed.
            dgv.Update();
            //
            m_ContSendIndex = -1;
            ReflectedSendStartButton();
            //
            CCmnDef.SetRedoEnable();
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void sendUpToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewSend;
            //
            CopyRedoDatas();
            //
            if (dgv.SelectedRows.Count > 0)
            {
                int idx = dgv.SelectedRows[0].Index;
                if (idx > 0)
                {
                    CFrameData.SEND_FRAME frameBuff = m_FrameData.SendFrame[idx - 1];
                    m_FrameData.SendFrame[idx - 1] = m_FrameData.SendFrame[idx];
                    m_FrameData.SendFrame[idx] = frameBuff;
                    for (int i = (idx - 1); i <= idx; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColSend.Ch, i];
                        SetDgvSendData(i);
                        //
                        SetSendFrame(i, false);
                    }
                    dgv.Update();
                    if (!dgv.Rows[idx - 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = idx - 1;
                    }
                    dgv.ClearSelection();
                    dgv.Rows[idx - 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColSend.Ch, idx - 1];
                    m_ContSendIndex = -1;
                    ReflectedSendStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                }
            }
            m_ParentForm.Cursor = Cursors.Default;
        }

        private void sendDownToolStripButton_Click(object sender, EventArgs e)
        {
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            DataGridView dgv = dataGridViewSend;
            //
            CopyRedoDatas();
            //
            if (dgv.SelectedRows.Count > 0)
            {
                int idx = dgv.SelectedRows[0].Index;
                if (idx < dgv.Rows.Count - 1)
                {
                    CFrameData.SEND_FRAME frameBuff = m_FrameData.SendFrame[idx + 1];
                    m_FrameData.SendFrame[idx + 1] = m_FrameData.SendFrame[idx];
                    m_FrameData.SendFrame[idx] = frameBuff;
                    for (int i = idx; i <= idx + 1; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColSend.Ch, i];
                        SetDgvSendData(i);
                        //
                        SetSendFrame(i, false);
                    }
                    dgv.Update();
                    if (!dgv.Rows[idx + 1].Displayed)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = idx + 1;
                    }
                    dgv.ClearSelection();
                    dgv.Rows[idx + 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColSend.Ch, idx + 1];
                    m_ContSendIndex = -1;
                    ReflectedSendStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                }
            }
            m_ParentForm.Cursor = Cursors.Default;
        }
        //
        private void openResToolStripButton_Click(object sender, EventArgs e)
        {
            // Opening a file replaces the whole table. It is cleared first and cleared again if
            // loading fails, so a failed load leaves an empty table rather than a partial one.
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_RES");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_OpenResFile);
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;
                //
                CopyRedoDatas();
                //
                m_OpenResFile = openFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                ClearFrameData(true);
                // LoadFrameData replaces m_ResFrame itself. On failure, the second clear drops
                // whatever state it left.
                if (!LoadFrameData(m_OpenResFile, true))
                {
                    ClearFrameData(true);
                }
                // The clear and the load replaced m_ResFrame, so the shared store is pointed at
                // the new array.
                m_FrameData.ResFrame = m_ResFrame;
                if (dataGridViewRes.RowCount != 0)
                {
                    saveResToolStripButton.Enabled = true;
                    dataGridViewRes.Refresh();
                }
                else
                {
                    saveResToolStripButton.Enabled = false;
                }
                ReflectedResStartButton();
                //
                CCmnDef.SetRedoEnable();
                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        private void contextMenuStripRes_Opening(object sender, CancelEventArgs e)
        {
            // The menu items copy the toolbar buttons' enabled state at the moment the menu opens.
            resCutContextStripMenuItem.Enabled = resCutToolStripButton.Enabled;
            resCopyContextStripMenuItem.Enabled = resCopyToolStripButton.Enabled;
            resPasteContextStripMenuItem.Enabled = resPasteToolStripButton.Enabled;
            resDeleteContextStripMenuItem.Enabled = resDeleteToolStripButton.Enabled;
            resClearContextStripMenuItem.Enabled = resClearToolStripButton.Enabled;
            resUpToolStripMenuItem.Enabled = resUpToolStripButton.Enabled;
            resDownToolStripMenuItem.Enabled = resDownToolStripButton.Enabled;
        }

        private void contextMenuStripSend_Opening(object sender, CancelEventArgs e)
        {
            sendSingleToolStripMenuItem.Enabled = sendToolStripButton.Enabled;
            conSendToolStripMenuItem.Enabled = contToolStripButton.Enabled;
            sendCutContextStripMenuItem.Enabled = sendCutToolStripButton.Enabled;
            sendCopyContextStripMenuItem.Enabled = sendCopyToolStripButton.Enabled;
            sendPasteContextStripMenuItem.Enabled = sendPasteToolStripButton.Enabled;
            sendDeleteContextStripMenuItem.Enabled = sendDeleteToolStripButton.Enabled;
            sendClearContextStripMenuItem.Enabled = sendClearToolStripButton.Enabled;
            sendUpToolStripMenuItem.Enabled = sendUpToolStripButton.Enabled;
            sendDownToolStripMenuItem.Enabled = sendDownToolStripButton.Enabled;
        }

        private void saveResToolStripButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_RES");
            saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_SaveResFile);
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;
                //
                m_SaveResFile = saveFileDialog1.FileName;
                // The folder of the chosen file becomes the start folder of later dialogs, and the
                // file name becomes the next default.
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);
                //
                SaveFrameData(m_SaveResFile, true);
                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        private void importResToolStripButton_Click(object sender, EventArgs e)
        {
            string msg = CMultiLang.GetCultureString("MSG_CLEAR_CONFIRM");
            // The import replaces the table, so the user must confirm the clear first.
            if (MessageBox.Show(this, msg,
                CMultiLang.GetCultureString("TITLE_DLG_RESFRAME"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) {
                return;
            }
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_LOG");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_ImportResFile);
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // The conditions are created once and kept, so the import dialog opens again with
                // the previous filters.
                if (m_SendCond == null) {
                    m_SendCond = new Cond();
                }
                if (m_ResCond == null) {
                    m_ResCond = new Cond();
                }
                m_ImportResFile = openFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                // FilterIndex counts from 1. Minus one gives the CCmnDef.FILE_TYPE value used by
                // the readers.
                m_ImportIndex = openFileDialog1.FilterIndex - 1;
                // For the ASC log type the converter is reset, and the user may load a CAN
                // database (.dbc) message list. A read error there stops the import before
                // anything is cleared.
                if (m_ImportIndex == (int)CCmnDef.FILE_TYPE.ASC) {
                    LogConvert.Clear();

                    if (MessageBox.Show(
                        this,
                        CMultiLang.GetCultureString("MSG_CANDB_CONFIRM"),
                        CMultiLang.GetCultureString("TITLE_FORM_MON"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        //
                        openFileDialog1.Filter = "CAN-DB (*.dbc)|*.dbc";
                        openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
                        if (DialogResult.OK == openFileDialog1.ShowDialog())
                        {
                            try {
                                using (StreamReader cFile = new StreamReader(openFileDialog1.FileName, Encoding.Default)) {
                                    LogConvert.readMsgList(cFile);
                                }
                            }
                            catch (Exception Ex) {
                                MessageBox.Show(
                                    CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine + Ex.Message,
                                    CMultiLang.GetCultureString("TITLE_FORM_SIM"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                return;
                            }
                        }
                    }
                }
                // The dialog edits both conditions. Only OK clears the table and runs the import.
                DlgResImport dlg = new DlgResImport(m_SendCond, m_ResCond);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    CopyRedoDatas();
                    ClearFrameData(true);
                    // A cancelled or failed import leaves an empty table, not the rows read so
                    // far.
                    if (DialogResult.OK != ResImportLogDataProgress())
                    {
                        ClearFrameData(true);
                    }
                    // Every row is redrawn and uploaded, this time with error messages enabled.
                    for (int i = 0; i < m_ResFrame.Length; i++)
                    {
                        SetDgvResData(i, true);
                        SetResFrame(i, true);
                    }
                    m_FrameData.ResFrame = m_ResFrame;
                    if (dataGridViewRes.RowCount != 0)
                    {
                        saveResToolStripButton.Enabled = true;
                        dataGridViewRes.Refresh();
                    }
                    else
                    {
                        saveResToolStripButton.Enabled = false;
                    }
                    ReflectedResStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                    m_ParentForm.Cursor = Cursors.Default;
                }
                dlg.Dispose();
            }
        }

        private DialogResult ResImportLogDataProgress()
        {
            // DlgProgress raises ProgressEvent to do the work. The handler fills m_ResFrame and
            // reports progress, errors and cancellation through the event arguments.
            string title = CMultiLang.GetCultureString("TITLE_DLG_IMPORT");
            DlgProgress dlgProg = new DlgProgress(title);
            dlgProg.ProgressEvent += new DlgProgress.ProgressEventHandler(ResImportLogDataProgressEvent);
            DialogResult result = dlgProg.ShowDialog(this);
            dlgProg.Dispose();
            return result;
        }

        private void ResImportLogDataProgressEvent(object sender, DlgProgress.ProgressEventArgs e)
        {
            // A false result is handed back to the dialog as a cancellation.
            if (!ResImportLogData(m_ImportResFile, m_ImportIndex, e))
            {
                e.IsCancel = true;
            }
        }

        private bool ResImportLogData(string strFile, int fileType, DlgProgress.ProgressEventArgs e)
        {
            // Reads a log and builds response rows. Lines on channels at GW or above become
            // request-only rows. Other lines are paired: a line matching m_ResCond becomes the
            // pending request, and the next line matching m_SendCond becomes its reply, with the
            // time between them as TxWait. Duplicate rows are skipped, the table length caps the
            // count, and lines that fail to parse are skipped silently.
            StreamReader File;
            try
            {
                File = new StreamReader(strFile, Encoding.Default);
            }
            catch (Exception)
            {
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID");
                return false;
            }
            int rescnt = 0;
            // ファイルタイプごとの１行読み込み
            bool fRtn = true;
            int per = 0;
            // pidTMP and timeTMP hold the pending request between loop passes. fTimeMNG true means
            // no request is pending.
            PkgInfo pidTMP = new PkgInfo();
            int timeTMP = -1;
            bool fTimeMNG = true;
            string str;
            try
            {
                LogConvert.setOldTime(0);
                while (!File.EndOfStream)
                {
                    CCmnDef.LOG dataLog = new CCmnDef.LOG();
                    //
                    if (e.IsCancel)
                    {
                        // Cancellation from the dialog ends the import with false. The finally
                        // block still closes the file.
                        return false;
                    }
                    str = File.ReadLine().Trim();
                    if (fileType == (int)CCmnDef.FILE_TYPE.ASC)
                    {
                        bool isPicked;     //DBCの接続可否確認
                        // ASC lines are converted to the internal log format first. Lines that
                        // convert to empty text or are not picked are skipped.
                        str = LogConvert.asc2log(str, out isPicked);
                        if (str == "") {
                            continue;
                        }
                        if (!isPicked) {
                            continue;
                        }
                    }
                    //
                    if (CCmnDef.ReadLogLine(str, fileType, ref dataLog))
                    {
                        // Progress is the share of the underlying stream consumed: 5,000 of 20,000
                        // bytes gives 25%. StreamReader reads ahead in buffers, so the value moves
                        // in steps. DoEvents lets the dialog repaint between lines.
                        per = (int)(File.BaseStream.Position * 100 / File.BaseStream.Length);
                        e.ProgressValue = per;
                        e.Message = string.Format("{0}% ( {1:#,#} / {2:#,#} byte )", per, File.BaseStream.Position, File.BaseStream.Length);
                        System.Windows.Forms.Application.DoEvents();
                        //
                        int strTime = (int)(Convert.ToDouble(dataLog.Time) * 10000);
                        // strTime, computed just above, is Time times 10000 as an integer: a Time
                        // of 1.2345 gives 12345. Any exception from here to the end of the line's
                        // processing skips that line silently.
                        try
                        {
                            PkgInfo pkg = new PkgInfo(dataLog);
                            // Frames on the PS channel are never imported.
                            if (pkg.Ch == (int)CCmnDef.MODE_CH.PS)
                            {
                                continue;
                            }
                            if (pkg.Ch >= (int)CCmnDef.MODE_CH.GW)
                            {
                                // Lines at GW or above are kept only with the OK entry of
                                // CCmnDef.LIN_STATUS and only when they match m_ResCond.
                                if (dataLog.LinStatus != CCmnDef.LIN_STATUS[(int)CCmnDef.LIN_MODE.OK])
                                {
                                    continue;
                                }
                                if (!pkg.match(m_ResCond))
                                {
                                    continue;
                                }
                                pkg.Dir = (int)CCmnDef.DIR_MODE.RX;
                                //添字リミット超えるとこのループを抜ける
                                if (rescnt >= m_ResFrame.Length)
                                {
                                    break;
                                }
                                timeTMP = strTime;
                                pkg.Type = (int)CCmnDef.CAN_FRAME.FRAME;
                                bool fSame = false;
                                for (int i = 0; i < rescnt; i++)
                                {
                                    if (m_ResFrame[i].RxFrame.Equals(pkg))
                                    {
                                        fSame = true;
                                        break;
                                    }
                                }
                                if (!fSame)
                                {
                                    CCmnDef.Copy(pkg, ref m_ResFrame[rescnt].RxFrame);
                                    m_ResFrame[rescnt].RxFrame.Dir = (int)CCmnDef.DIR_MODE.RX;
                                    m_ResFrame[rescnt].RxFrame.Type = (int)CCmnDef.CAN_FRAME.FRAME;
                                    // The reply half is a copy of the request, and the row's wait
                                    // is zero.
                                    CCmnDef.Copy(pkg, ref m_ResFrame[rescnt].TxFrame);
                                    m_ResFrame[rescnt].fData = true;
                                    m_ResFrame[rescnt].fEnRes = true;
                                    m_ResFrame[rescnt].TxWait = 0;
                                    rescnt++;
                                }
                            }
                            else
                            {
                                // No request is pending. A line matching m_ResCond is stored as
                                // the pending request with its time, and reading moves to the next
                                // line.
                                if (fTimeMNG)
                                {
                                    if (!pkg.match(m_ResCond))
                                    {
                                        continue;
                                    }
                                    pkg.Dir = (int)CCmnDef.DIR_MODE.RX;
                                    //添字リミット超えるとこのループを抜ける
                                    if (rescnt >= m_ResFrame.Length)
                                    {
                                        break;
                                    }
                                    timeTMP = strTime;
                                    CCmnDef.Copy(pkg, ref pidTMP);
                                    fTimeMNG = false;
                                    continue;
                                }
                                //
                                if (!pkg.match(m_SendCond))
                                {
                                    continue;
                                }
                                // A request is pending. Lines failing m_SendCond were skipped
                                // above and the request keeps waiting. The first match becomes its
                                // reply.
                                pkg.Dir = (int)CCmnDef.DIR_MODE.TX;
                                //添字リミット超えるとこのループを抜ける
                                if (rescnt >= m_ResFrame.Length)
                                {
                                    break;
                                }
                                bool fSame = false;
                                for (int i = 0; i < rescnt; i++)
                                {
                                    // A pair counts as a duplicate only when both its request and
                                    // its reply equal those of an existing row.
                                    if (m_ResFrame[i].RxFrame.Equals(pidTMP) && 
                                        m_ResFrame[i].TxFrame.Equals(pkg))
                                    {
                                        fSame = true;
                                        break;
                                    }
                                }
                                if (!fSame)
                                {
                                    CCmnDef.Copy(pidTMP, ref m_ResFrame[rescnt].RxFrame);
                                    CCmnDef.Copy(pkg, ref m_ResFrame[rescnt].TxFrame);
                                    // The reply is moved onto the request's channel.
                                    m_ResFrame[rescnt].TxFrame.Ch = m_ResFrame[rescnt].RxFrame.Ch;
                                    m_ResFrame[rescnt].fData = true;
                                    m_ResFrame[rescnt].fEnRes = true;
                                    // The wait is the time difference divided by 10: 12345 and
                                    // 12400 give 55 / 10 = 5. It is capped at 60000 so it fits the
                                    // ushort TxWait.
                                    int dif = (strTime - timeTMP) / 10;
                                    if (dif > 60000)
                                    {
                                        dif = 60000;
                                    }
                                    m_ResFrame[rescnt].TxWait = (ushort)dif;
                                    rescnt++;
                                }
                                // Once a pair is decided, duplicate or not, the next matching
                                // request starts a new pair.
                                fTimeMNG = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // The count notice is run on the grid's thread through Invoke.
                dataGridViewRes.Invoke((MethodInvoker)delegate()
                {
                    string msg = CMultiLang.GetCultureString("MSG_IMPORT") + rescnt.ToString();
                    CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_TAB_RES"), msg, 500, 3000, 500);
                });
            }
            catch (Exception)
            {
                // An error outside the per-line handling ends the import. The text goes back to
                // the dialog through ErrorMsg.
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_IMPORT_DATA") + Environment.NewLine + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID");
                fRtn = false;
            }
            finally
            {
                File.Close();
            }
            return fRtn;
        }

        private void startResToolStripButton_Click(object sender, EventArgs e)
        {
            HideOnClose = false;
            // StartingMon receives the log option fDuringRun before the device start command.
            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);
            //
            if (!ResFrameControl((byte)CCmnDef.MODE.START))
            {
                // A refused start leaves the buttons and run flags unchanged.
                return;
            }
            // Locks the response controls and sets CCmnDef.ResRunning, which blocks closing until
            // stop.
            SetResButtonEnable(false);
            CCmnDef.StartedFrame();
        }

        private void stopResToolStripButton_Click(object sender, EventArgs e)
        {
            // The stop command's result is not checked. The UI returns to idle either way.
            HideOnClose = true;
            ResFrameControl((byte)CCmnDef.MODE.STOP);
            SetResButtonEnable(true);
            CCmnDef.StopedFrame();
        }
        //
        private void openSendToolStripButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SEND");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_OpenSendFile);
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;
                //
                CopyRedoDatas();
                //
                m_OpenSendFile = openFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                // Same clear, load and clear-on-failure order as the response table.
                ClearFrameData(false);
                if (!LoadFrameData(m_OpenSendFile, false))
                {
                    ClearFrameData(false);
                    m_FrameData.SendFrame = m_SendFrame;
                    CCmnDef.SetShortcutKeys(m_SendFrame);
                    m_ParentForm.Cursor = Cursors.Default;
                    // A failed send load leaves an empty table, shared with the project.
                    return;
                }
                m_FrameData.SendFrame = m_SendFrame;
                // Shortcut key usage is rebuilt from the loaded rows.
                CCmnDef.SetShortcutKeys(m_SendFrame);
                saveSendToolStripButton.Enabled = true;
                ReflectedSendStartButton();
                //
                CCmnDef.SetRedoEnable();
                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        private void saveSendToolStripButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_SEND");
            saveFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_SaveSendFile);
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                m_ParentForm.Cursor = Cursors.WaitCursor;
                //
                m_SaveSendFile = saveFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(saveFileDialog1.FileName);
                //
                SaveFrameData(m_SaveSendFile, false);
                m_ParentForm.Cursor = Cursors.Default;
            }
        }

        private void importSendToolStripButton_Click(object sender, EventArgs e)
        {
            string msg = CMultiLang.GetCultureString("MSG_CLEAR_CONFIRM");
            if (MessageBox.Show(this, msg,
                CMultiLang.GetCultureString("TITLE_DLG_SENDFRAME"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            openFileDialog1.Filter = CMultiLang.GetCultureString("FILEDLG_FILTER_LOG");
            openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_ImportSendFile);
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                m_ImportIndex = openFileDialog1.FilterIndex - 1;
                // Unlike the response import, the send condition is created anew for every import.
                m_SendCond = new Cond();
                m_ImportSendFile = openFileDialog1.FileName;
                m_EnvSettings.WorkDirectory = Path.GetDirectoryName(openFileDialog1.FileName);
                if (m_ImportIndex == (int)CCmnDef.FILE_TYPE.ASC) {
                    LogConvert.Clear();

                    if (MessageBox.Show(
                        this,
                        CMultiLang.GetCultureString("MSG_CANDB_CONFIRM"),
                        CMultiLang.GetCultureString("TITLE_FORM_MON"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                        //
                        openFileDialog1.Filter = "CAN-DB (*.dbc)|*.dbc";
                        openFileDialog1.InitialDirectory = m_EnvSettings.WorkDirectory;
                        if (DialogResult.OK == openFileDialog1.ShowDialog())
                        {
                            try {
                                using (StreamReader cFile = new StreamReader(openFileDialog1.FileName, System.Text.Encoding.Default)) {
                                    LogConvert.readMsgList(cFile);
                                }
                            }
                            catch (Exception Ex) {
                                MessageBox.Show(
                                    CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine + Ex.Message,
                                    CMultiLang.GetCultureString("TITLE_FORM_SIM"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                return;
                            }
                        }
                    }
                }
                // Only OK in the condition dialog clears the table and imports.
                DlgImportCond dlg = new DlgImportCond(m_SendCond);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    CopyRedoDatas();
                    ClearFrameData(false);
                    if (DialogResult.OK != SendImportLogDataProgress())
                    {
                        ClearFrameData(false);
                    }
                    // Every row is redrawn and uploaded with error messages, then key usage is
                    // rebuilt.
                    for (int i = 0; i < m_SendFrame.Length; i++)
                    {
                        SetDgvSendData(i);
                        SetSendFrame(i, true);
                    }
                    m_FrameData.SendFrame = m_SendFrame;
                    CCmnDef.SetShortcutKeys(m_SendFrame);
                    saveSendToolStripButton.Enabled = true;
                    ReflectedSendStartButton();
                    //
                    CCmnDef.SetRedoEnable();
                }
                dlg.Dispose();
            }
        }

        private DialogResult SendImportLogDataProgress()
        {
            string title = CMultiLang.GetCultureString("TITLE_DLG_IMPORT");
            DlgProgress dlgProg = new DlgProgress(title);
            dlgProg.ProgressEvent += new DlgProgress.ProgressEventHandler(SendImportLogDataProgressEvent);
            DialogResult result = dlgProg.ShowDialog(this);
            dlgProg.Dispose();
            return result;
        }

        private void SendImportLogDataProgressEvent(object sender, DlgProgress.ProgressEventArgs e)
        {
            if (!SendImportLogData(m_ImportSendFile, m_ImportIndex, e))
            {
                e.IsCancel = true;
            }
        }

        private bool SendImportLogData(string strFile, int fileType, DlgProgress.ProgressEventArgs e)
        {
            // Reads a log and keeps each distinct frame as a send row, in file order, up to the
            // table length. Lines on the PS channel, and lines at GW or above without the OK
            // status, are skipped. With m_SendCond enabled, lines must match it and become TX
            // frames.
            StreamReader File;
            try
            {
                File = new StreamReader(strFile, Encoding.Default);
            }
            catch (Exception)
            {
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_READ_FILE") + Environment.NewLine + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID");
                return false;
            }
            int sfidx = 0;
            // ファイルタイプごとの１行読み込み
            bool fRtn = true;
            int per = 0;
            try
            {
                LogConvert.setOldTime(0);
                while (!File.EndOfStream)
                {
                    if (e.IsCancel)
                    {
                        return false;
                    }
                    CCmnDef.LOG dataLog = new CCmnDef.LOG();
                    //
                    string str = File.ReadLine().Trim();
                    if (fileType == (int)CCmnDef.FILE_TYPE.ASC)
                    {
                        bool isPicked;     //DBCの接続可否確認

                        str = LogConvert.asc2log(str, out isPicked);
                        if (str == "")
                        {
                            continue;
                        }
                        if (!isPicked)
                        {
                            continue;
                        }
                    }

                    if (CCmnDef.ReadLogLine(str, fileType, ref dataLog))
                    {
                        per = (int)(File.BaseStream.Position * 100 / File.BaseStream.Length);
                        e.ProgressValue = per;
                        e.Message = string.Format("{0}% ( {1:#,#} / {2:#,#} byte )", per, File.BaseStream.Position, File.BaseStream.Length);
                        System.Windows.Forms.Application.DoEvents();
                        try
                        {
                            PkgInfo pkg = new PkgInfo(dataLog);
                            if (pkg.Ch == (int)CCmnDef.MODE_CH.PS)
                            {
                                continue;
                            }
                            if ((pkg.Ch >= (int)CCmnDef.MODE_CH.GW) && (dataLog.LinStatus != CCmnDef.LIN_STATUS[(int)CCmnDef.LIN_MODE.OK]))
                            {
                                continue;
                            }
                            // With the condition disabled, no direction or type is changed, so RX
                            // lines stay RX.
                            if (m_SendCond.fEnable)
                            {
                                if (!pkg.match(m_SendCond))
                                {
                                    continue;
                                }
                                pkg.Dir = (int)CCmnDef.DIR_MODE.TX;
                                if (pkg.Ch >= (int)CCmnDef.MODE_CH.GW)
                                {
                                    // Frames at GW or above are given the FRAME type.
                                    pkg.Type = (int)CCmnDef.CAN_FRAME.FRAME;
                                }
                            }
                            //添字リミット超えるとこのループを抜ける
                            if (sfidx >= m_SendFrame.Length)
                            {
                                break;
                            }
                            //
                            bool fSame = false;
                            for (int i = 0; i < sfidx; i++)
                            {
                                // Duplicates are found with PkgInfo.Equals against the rows
                                // already imported.
                                if (m_SendFrame[i].Frame.Equals(pkg))
                                {
                                    fSame = true;
                                    break;
                                }
                            }
                            if (!fSame)
                            {
                                CCmnDef.Copy(pkg, ref m_SendFrame[sfidx].Frame);
                                m_SendFrame[sfidx].fData = true;
                                sfidx++;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                dataGridViewSend.Invoke((MethodInvoker)delegate()
                {
                    string msg = CMultiLang.GetCultureString("MSG_IMPORT") + sfidx.ToString();
                    CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_TAB_SEND"), msg, 500, 3000, 500);
                });

            }
            catch (Exception)
            {
                e.ErrorMsg = CMultiLang.GetCultureString("ERR_IMPORT_DATA") + Environment.NewLine + CMultiLang.GetCultureString("ERR_LOGFILE_INVALID");
                fRtn = false;
            }
            finally
            {
                File.Close();
            }
            return fRtn;
        }

        private void sendToolStripButton_Click(object sender, EventArgs e)
        {
            // Monitoring is prepared, then the current grid row is sent once. SendSingleFrame sets
            // m_SendType to ONCE.
            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);
            //
            SendSingleFrame(dataGridViewSend.CurrentRow.Index);
            ReflectedSendStartButton();
        }

        private void multiSendToolStripButton_Click(object sender, EventArgs e)
        {
            // All checked rows (fEnCheck) are sent once together. The list is cleared again at the
            // end, so stopSend never takes a one-shot for a running multi-row send.
            m_MultiSendList.Clear();
            for (int i = 0; i < m_SendFrame.Length; i++)
            {
                if (m_SendFrame[i].fEnCheck)
                {
                    m_MultiSendList.Add(i);
                }
            }
            if (m_MultiSendList.Count > 0)
            {
                CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);
                SendSingleFrames(m_MultiSendList.ToArray());
                ReflectedSendStartButton();
            }
            else
            {
                CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_TAB_SEND"), CMultiLang.GetCultureString("MSG_NON_CHECHED"), 500, 3000, 500);
            }
            m_MultiSendList.Clear();
        }

        private void contToolStripButton_Click(object sender, EventArgs e)
        {
            HideOnClose = false;
            CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);
            //
            DataGridView dgv = dataGridViewSend;
            // The current row becomes the continuous row. It is shown in bold until stopSend
            // restores the normal font.
            m_ContSendIndex = dgv.CurrentRow.Index;
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                dgv[i, m_ContSendIndex].Style.Font = CCmnDef.DGV_BOLD_FONT;
            }
            // The buttons are locked before the start command. The one-shot send button stays
            // enabled, so other rows can still be sent once during the run.
            SetSendButtonEnable(false);
            sendToolStripButton.Enabled = true;
            m_SendType = (int)CCmnDef.SEND_TYPE.CONTINUOUS;
            // m_SendType must already be CONTINUOUS here, because SendFrameControl starts the
            // status timer only for that type.
            SendFrameControl((byte)CCmnDef.MODE.START, m_ContSendIndex);
            // A start that the device refuses leaves the timer off: the row and buttons go back.
            if (!timerSendStatus.Enabled)
            {
                stopSend(false);
                return;
            }
            //
            m_ContinueSend = true;
            CCmnDef.StartedFrame();
            ReflectedSendStartButton();
        }
        private void multiContToolStripButton_Click(object sender, EventArgs e)
        {
            // m_MultiSendList keeps the checked rows for the whole run. stopSend uses it to send
            // the multi-row stop and to restore their fonts.
            m_MultiSendList.Clear();
            for (int i = 0; i < m_SendFrame.Length; i++)
            {
                if (m_SendFrame[i].fEnCheck)
                {
                    m_MultiSendList.Add(i);
                }
            }
            if (m_MultiSendList.Count > 0)
            {
                HideOnClose = false;
                SetSendButtonEnable(false);
                sendToolStripButton.Enabled = true;
                m_SendType = (int)CCmnDef.SEND_TYPE.CONTINUOUS;
                CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);
                DataGridView dgv = dataGridViewSend;
                // SendFramesControl starts the timer only after a successful CONTINUOUS start,
                // which is why the type is set above.
                SendFramesControl((byte)CCmnDef.MODE.START, m_MultiSendList.ToArray());
                // A refused start leaves the timer off. stopSend(false) then resets the list,
                // fonts and buttons without a stop command.
                if (!timerSendStatus.Enabled)
                {
                    stopSend(false);
                    return;
                }
                // Rows turn bold only after the device has accepted the start.
                for (int i = 0; i < m_MultiSendList.Count; i++)
                {
                    for (int j = 0; j < dgv.ColumnCount; j++)
                    {
                        dgv[j, m_MultiSendList[i]].Style.Font = CCmnDef.DGV_BOLD_FONT;
                    }
                }
                // The flag is set once the device has started. ReflectedSendStartButton reads it.
                m_ContinueSend = true;
                CCmnDef.StartedFrame();
                ReflectedSendStartButton();
            }
            else
            {
                CCmnDef.NOTIFIER.Show(CMultiLang.GetCultureString("TITLE_TAB_SEND"), CMultiLang.GetCultureString("MSG_NON_CHECHED"), 500, 3000, 500);
            }
        }
        private void stopSendToolStripButton_Click(object sender, EventArgs e)
        {
            // Also called by the status timer with a null sender. With the button disabled it only
            // resets the UI, and only when the device is not open. With the button enabled,
            // stopSend(true) sends the stop command.
            if (!stopSendToolStripButton.Enabled)
            {
                if (!m_UsbCtrl.fIsOpened)
                {
                    stopSend(false);
                }
                return;
            }
            stopSend(true);
        }
        private void stopSend(bool cmdFlag)
        {
            // cmdFlag chooses whether a stop command goes to the device. An empty m_MultiSendList
            // means a single-row run on m_ContSendIndex. Otherwise every listed row is stopped and
            // the list is cleared. Both paths restore the normal font, unlock the buttons and
            // clear m_ContinueSend.
            DataGridView dgv = dataGridViewSend;
            // The stop command is sent with type CONTINUOUS. The type returns to NONE after the
            // stop.
            m_SendType = (int)CCmnDef.SEND_TYPE.CONTINUOUS;
            if (m_MultiSendList.Count == 0)
            {
                if (cmdFlag)
                {
                    SendFrameControl((byte)CCmnDef.MODE.STOP, m_ContSendIndex);
                }
                for (int i = 0; i < dgv.ColumnCount; i++)
                {
                    dgv[i, m_ContSendIndex].Style.Font = CCmnDef.DGV_FONT;
                }
            }
            else
            {
                if (cmdFlag)
                {
                    SendFramesControl((byte)CCmnDef.MODE.STOP, m_MultiSendList.ToArray());
                }
                for (int i = 0; i < m_MultiSendList.Count; i++)
                {
                    for (int j = 0; j < dgv.ColumnCount; j++)
                    {
                        dgv[j, m_MultiSendList[i]].Style.Font = CCmnDef.DGV_FONT;
                    }
                }
                m_MultiSendList.Clear();
            }
            SetSendButtonEnable(true);
            m_ContSendIndex = -1;
            m_SendType = (int)CCmnDef.SEND_TYPE.NONE;
            m_ContinueSend = false;
            CCmnDef.StopedFrame();
            HideOnClose = true;
        }
		#endregion

		#region Timer
        private void timerSendStatus_Tick(object sender, EventArgs e)
        {
            // Fires every 100 ms, the interval set in SetCaption, while a continuous send is
            // active.
            Timer cTimer = (Timer)sender;
            byte u8Data = 0x00;
            uint Rtn = m_UsbCtrl.SendSendFrameStatusCommand(ref u8Data);
            // Any result other than normal ends the watch. IFERR_SENDING is not reported as an
            // error, but it still turns the timer off and goes through the stop handler.
            if (CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn)
            {
                if (CBULIB_APL.CM_LIB_IFERR_SENDING != Rtn)
                {
                    //Idle状態以外の時はエラー扱い必要
                    CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                }
                cTimer.Enabled = false;
                stopSendToolStripButton_Click(null, null);
                return;
            }
            // A status byte of 0 ends the run locally, with no stop command.
            if (u8Data == 0)
            {
                cTimer.Enabled = false;
                stopSend(false);
            }
        }
		#endregion
        //
        private void FormFrame_Validated(object sender, EventArgs e)
        {
            // When the docked form is hidden rather than closed, CCmnDef.ClosedFrame is still
            // signalled.
            if (IsHidden)
            {
                CCmnDef.ClosedFrame();
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Custom messages from elsewhere in the program drive this form. Every message reaches
            // base.WndProc except WM_START_MONITOR while the response start button is disabled,
            // which returns early.
            switch (m.Msg)
            {
                case CCmnDef.WM_START_MONITOR:
                    if (!startResToolStripButton.Enabled)
                    {
                        return;
                    }
                    startResToolStripButton_Click(startResToolStripButton, null);
                    break;
                // A monitor stop ends both tables' runs, the send run first.
                case CCmnDef.WM_STOP_MONITOR:
                    if (stopSendToolStripButton.Enabled)
                    {
                        stopSendToolStripButton_Click(stopSendToolStripButton, null);
                    }
                    if (stopResToolStripButton.Enabled)
                    {
                        stopResToolStripButton_Click(stopResToolStripButton, null);
                    }
                    break;
                // A copy made elsewhere enables paste in both tables.
                case CCmnDef.WM_COPY_ENABLE:
                    resPasteToolStripButton.Enabled = true;
                    sendPasteToolStripButton.Enabled = true;
                    break;
                case CCmnDef.WM_COPY_DISABLE:
                    resPasteToolStripButton.Enabled = false;
                    sendPasteToolStripButton.Enabled = false;
                    break;
                // This re-enables every run control; send stop only while a continuous send runs.
                case CCmnDef.WM_ENABLE:
                    startResToolStripButton.Enabled = true;
                    stopResToolStripButton.Enabled = true;
                    stopSendToolStripButton.Enabled = m_ContinueSend;
                    sendToolStripButton.Enabled = true;
                    contToolStripButton.Enabled = true;
                    multiSendToolStripButton.Enabled = true;
                    multiContToolStripButton.Enabled = true;
                    break;
                case CCmnDef.WM_DISABLE:
                    startResToolStripButton.Enabled = false;
                    stopResToolStripButton.Enabled = false;
                    stopSendToolStripButton.Enabled = false;
                    sendToolStripButton.Enabled = false;
                    contToolStripButton.Enabled = false;
                    multiSendToolStripButton.Enabled = false;
                    multiContToolStripButton.Enabled = false;
                    break;
                // Accepted here with no local action.
                case CCmnDef.WM_REFLECTED:
                    break;
            }
            base.WndProc(ref m);
        }

        #region "内部処理"
		#region "初期化/終了処理"
        private void SetCaption()
        {
            // Polling period for continuous sends, in milliseconds. The timer starts only from
            // SendFrameControl or SendFramesControl.
            timerSendStatus.Interval = 100;
            timerSendStatus.Enabled = false;
            //
            toolStripRes.GripStyle = ToolStripGripStyle.Hidden;
            toolStripSend.GripStyle = ToolStripGripStyle.Hidden;
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Padding = new Point(15, tabControl1.Padding.Y);
            tabRes.Padding = new Padding(1, 3, 3, 3);
            tabSend.Padding = tabRes.Padding;
            //
            //DataGridView
            DataGridView dgvRes = dataGridViewRes;
            //
            dgvRes.Dock = DockStyle.Fill;
            dgvRes.AllowUserToAddRows = false;
            dgvRes.AllowUserToDeleteRows = false;
            dgvRes.AllowUserToOrderColumns = false;
            dgvRes.AllowUserToResizeColumns = false;
            dgvRes.AllowUserToResizeRows = false;
            dgvRes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvRes.EnableHeadersVisualStyles = false;
            dgvRes.Font = CCmnDef.DGV_FONT;
            dgvRes.MultiSelect = true;
            // Both grids are read-only. Changes go through the frame dialogs, the toolbar commands
            // and the mouse-up toggles.
            dgvRes.ReadOnly = true;
            dgvRes.RowHeadersWidth = 30;
            dgvRes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            // Response rows are 42 pixels high to hold the two text lines drawn in CellPainting.
            // The send grid keeps the 21 set in InitializeComponent.
            dgvRes.RowTemplate.Height = 42;
            dgvRes.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvRes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRes.ShowCellToolTips = false;
            dgvRes.StandardTab = true;
            //
            dgvRes.Columns.Clear();
            // Column i takes its name, header text and width from the RES_COL arrays at index i.
            // Only Enable is a checkbox column, and no column can be sorted.
            for (int i = 0; i < RES_COL_LEN; i++)
            {
                if (i == (int)ColRes.Enable)
                {
                    DataGridViewCheckBoxColumn dgvCol = new DataGridViewCheckBoxColumn();
                    dgvCol.Name = RES_COL_NAME[i];
                    dgvCol.HeaderText = RES_COL_TEXT[i];
                    dgvRes.Columns.Add(dgvCol);
                    dgvRes.Columns[i].Width = RES_COL_WIDTH[i];
                    dgvRes.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else
                {
                    dgvRes.Columns.Add(RES_COL_NAME[i], RES_COL_TEXT[i]);
                    dgvRes.Columns[i].Width = RES_COL_WIDTH[i];
                    dgvRes.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            //
            dgvRes.Rows.Clear();
            // The grid always has RES_FRAME_MAX rows, one per frame slot. Empty slots are shown
            // blank, never removed.
            dgvRes.Rows.Add(CCmnDef.RES_FRAME_MAX);
            dgvRes.CurrentCell = null;
            m_MoveCell = dgvRes.CurrentCell;
            CCmnDef.DGV_PROP_INFO.SetValue(dgvRes, true, null);

            //
            //DataGridView
            DataGridView dgvSend = dataGridViewSend;
            //
            dgvSend.Dock = DockStyle.Fill;
            dgvSend.AllowUserToAddRows = false;
            dgvSend.AllowUserToDeleteRows = false;
            dgvSend.AllowUserToOrderColumns = false;
            dgvSend.AllowUserToResizeColumns = false;
            dgvSend.AllowUserToResizeRows = false;
            dgvSend.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvSend.EnableHeadersVisualStyles = false;
            dgvSend.Font = CCmnDef.DGV_FONT;
            dgvSend.MultiSelect = true;
            dgvSend.ReadOnly = true;
            dgvSend.RowHeadersWidth = 30;
            dgvSend.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvSend.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvSend.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSend.ShowCellToolTips = false;
            dgvSend.StandardTab = true;
            //
            dgvSend.Columns.Clear();
            for (int i = 0; i < SEND_COL_LEN; i++)
            {
                if (i == (int)ColSend.Check)
                {
                    DataGridViewCheckBoxColumn dgvCol = new DataGridViewCheckBoxColumn();
                    dgvCol.Name = SEND_COL_NAME[i];
                    dgvCol.HeaderText = SEND_COL_TEXT[i];
                    dgvSend.Columns.Add(dgvCol);
                    dgvSend.Columns[i].Width = SEND_COL_WIDTH[i];
                    dgvSend.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else
                {
                    dgvSend.Columns.Add(SEND_COL_NAME[i], SEND_COL_TEXT[i]);
                    dgvSend.Columns[i].Width = SEND_COL_WIDTH[i];
                    dgvSend.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (i == (int)ColSend.Dlc)
                    {
                        // DLC values in the send grid are centred. The response grid draws its DLC
                        // text itself.
                        dgvSend.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }
            }
            //
            dgvSend.Rows.Clear();
            dgvSend.Rows.Add(CCmnDef.SEND_FRAME_MAX);
            // The send grid gets a current cell in row 0 when it has none, so CurrentRow can be
            // read on the next line.
            if (dgvSend.CurrentRow == null)
            {
                dgvSend.CurrentCell = dgvSend[(int)ColSend.Dir, 0];
            }
            m_RowIndex = dgvSend.CurrentRow.Index;
            m_MoveIndex = m_RowIndex;
            CCmnDef.DGV_PROP_INFO.SetValue(dgvSend, true, null);
            // Grid data errors are passed to DataGridView_DataError, which swallows them.
            dgvSend.DataError += new DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
        }

        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the exception the grid would otherwise throw for a cell value it cannot
            // format or parse.
            e.ThrowException = false;
        }

        private void InitSetting()
        {
            // The run buttons need a device link, the editing buttons are always enabled, and
            // paste needs both a link and clipboard content. Both stop buttons start disabled.
            bool fCom = m_UsbCtrl.fIsCom;
            startResToolStripButton.Enabled = fCom;
            stopResToolStripButton.Enabled = false;
            sendToolStripButton.Enabled = fCom;
            contToolStripButton.Enabled = fCom;
            multiSendToolStripButton.Enabled = fCom;
            multiContToolStripButton.Enabled = fCom;
            stopSendToolStripButton.Enabled = false;
            sendCutToolStripButton.Enabled = true;
            sendCopyToolStripButton.Enabled = true;
            sendDeleteToolStripButton.Enabled = true;
            sendClearToolStripButton.Enabled = true;
            sendUpToolStripButton.Enabled = true;
            sendDownToolStripButton.Enabled = true;
            resCutToolStripButton.Enabled = true;
            resCopyToolStripButton.Enabled = true;
            resDeleteToolStripButton.Enabled = true;
            resUpToolStripButton.Enabled = true;
            resDownToolStripButton.Enabled = true;
            if (fCom && (Program.Clipboard.Count > 0)) {
                resPasteToolStripButton.Enabled = true;
                sendPasteToolStripButton.Enabled = true;
            }
            else {
                resPasteToolStripButton.Enabled = false;
                sendPasteToolStripButton.Enabled = false;
            }
        }
		#endregion
		#region "ファイルアクセス"

        // デシリアライズ形式
        [Serializable]
        public struct RFD_XML
        {
            /// <summary>
            /// XmlSerializer writes this struct as the file root and this field name as its
            /// element. Renaming either stops previously saved files from loading.
            /// </summary>
            public CFrameData.RES_FRAME[] ResFrame;
        }
        /// <summary>
        /// Send-table counterpart of RFD_XML, under the same naming rule.
        /// </summary>
        [Serializable]
        public struct SFD_XML
        {
            public CFrameData.SEND_FRAME[] SendFrame;
        }

        private bool LoadFrameData(string strFile, bool fRes) {
            // Replaces the table's array with the deserialised one, redraws every row and, with a
            // device link, uploads each row without messages. Any exception while deserialising,
            // redrawing or uploading makes it return false.
            bool fRtn = true;
            // 読み込むファイルを開く
            if (fRes) {
                XmlSerializer serializer = new XmlSerializer(typeof(RFD_XML));
                FileStream File = new FileStream(strFile, FileMode.Open);
                try {
                    RFD_XML dfdTmp = (RFD_XML)serializer.Deserialize(File);
                    File.Close();
                    ClearFrameData(true);
                    m_ResFrame = dfdTmp.ResFrame;
                    // The loop expects the file's array to hold at least RES_FRAME_MAX entries. A
                    // shorter array throws inside the try, and the load reports failure.
                    for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++) {
                        SetDgvResData(i, false);
                    }
                    dataGridViewRes.CurrentCell = dataGridViewRes[(int)ColRes.Enable, 0];
                    if (m_UsbCtrl.fIsCom) {
                        for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++) {
                            SetResFrame(i, false);
                        }
                    }
                }
                catch (Exception) {
                    File.Close();
                    fRtn = false;
                }

            }
            else {
                XmlSerializer serializer = new XmlSerializer(typeof(SFD_XML));
                FileStream File = new FileStream(strFile, FileMode.Open);
                try {
                    SFD_XML dfdTmp = (SFD_XML)serializer.Deserialize(File);
                    File.Close();
                    ClearFrameData(false);
                    m_SendFrame = dfdTmp.SendFrame;
                    for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++) {
                        SetDgvSendData(i);
                    }
                    // The send grid's current cell is reset to the first row after loading.
                    dataGridViewSend.CurrentCell = dataGridViewSend[(int)ColSend.Check, 0];
                    if (m_UsbCtrl.fIsCom) {
                        for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++) {
                            SetSendFrame(i, false);
                        }
                    }
                }
                catch (Exception) {
                    File.Close();
                    fRtn = false;
                }
            }
            return fRtn;
        }

        public bool SaveFrameData(string strFile, bool fRes) {
            // Writes the current array through the matching XML wrapper. FileMode.Create
            // overwrites an existing file. A failure shows a message box and returns false.
            bool fRtn = true;
            // 保存するファイルを開く
            if (fRes) {
                RFD_XML dfdTmp = new RFD_XML();
                dfdTmp.ResFrame = m_ResFrame;
                XmlSerializer serializer = new XmlSerializer(typeof(RFD_XML));
                FileStream File = null;
                try {
                    File = new FileStream(strFile, FileMode.Create);
                    serializer.Serialize(File, dfdTmp);
                    File.Close();
                    fRtn = true;
                }
                catch {
                    if (null != File) {
                        File.Close();
                    }
                    MessageBox.Show(
                        "フレームデータの保存に失敗しました。",
                        CMultiLang.GetCultureString("TITLE_APP"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    fRtn = false;
                }
            }
            else {
                SFD_XML dfdTmp = new SFD_XML();
                dfdTmp.SendFrame = m_SendFrame;
                //
                XmlSerializer serializer = new XmlSerializer(typeof(SFD_XML));
                FileStream File = null;
                try {
                    File = new FileStream(strFile, FileMode.Create);
                    serializer.Serialize(File, dfdTmp);
                    File.Close();
                    fRtn = true;
                }
                catch {
                    if (null != File) {
                        File.Close();
                    }
                    MessageBox.Show(
                        "フレームデータの保存に失敗しました。",
                        CMultiLang.GetCultureString("TITLE_APP"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    fRtn = false;
                }
            }
            return fRtn;
        }

        private void ClearFrameData(bool fRes) {
            // Gives the table a new array of empty frames and rebuilds its grid rows. m_FrameData
            // keeps the old array until the caller assigns the new one back. Save and run buttons
            // are disabled, and callers turn them on again afterwards.
            DataGridView dgv;
            if (fRes) {
                dgv = dataGridViewRes;
                m_ResFrame = new CFrameData.RES_FRAME[CCmnDef.RES_FRAME_MAX];
                for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++) {
                    m_ResFrame[i] = new CFrameData.RES_FRAME();
                }
                dgv.Rows.Clear();
                dgv.Rows.Add(CCmnDef.RES_FRAME_MAX);
                dgv.Refresh();
                dgv.CurrentCell = null;
                m_MoveCell = dgv.CurrentCell;
                saveResToolStripButton.Enabled = false;
                startResToolStripButton.Enabled = false;
                stopResToolStripButton.Enabled = false;
            }
            else {
                dgv = dataGridViewSend;
                m_SendFrame = new CFrameData.SEND_FRAME[CCmnDef.SEND_FRAME_MAX];
                for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++) {
                    m_SendFrame[i] = new CFrameData.SEND_FRAME();
                }
                dgv.Rows.Clear();
                dgv.Rows.Add(CCmnDef.SEND_FRAME_MAX);
                dgv.Refresh();
                m_RowIndex = dgv.CurrentRow.Index;
                saveSendToolStripButton.Enabled = false;
                sendToolStripButton.Enabled = false;
                contToolStripButton.Enabled = false;
                multiSendToolStripButton.Enabled = false;
                multiContToolStripButton.Enabled = false;
                stopSendToolStripButton.Enabled = false;
            }
        }
		#endregion
		#region ダイアログ
        private void ShowDlg(DataGridView dgv, int index)
        {
            // The dialogs receive m_FrameData and the row index and edit the frame there. The
            // redraw below reads m_ResFrame or m_SendFrame, so both names must refer to the same
            // array. Cancel changes nothing on the device.
            if (dataGridViewRes == dgv)
            {
                CopyRedoDatas();
                DlgResFrame dlg = new DlgResFrame(m_FrameData, index);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    SetDgvResData(index, true);
                    //
                    SetResFrame(index, true);
                    CCmnDef.SetRedoEnable();
                }
                dlg.Dispose();
                ReflectedResStartButton();
            }
            else
            {
                CopyRedoDatas();
                DlgSendFrame dlg = new DlgSendFrame(m_FrameData, index);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    SetDgvSendData(index);
                    //
                    SetSendFrame(index, true);
                    CCmnDef.SetRedoEnable();
                }
                dlg.Dispose();
                ReflectedSendStartButton();
            }
        }
		#endregion

		#region "フレーム/送信データ制御"
        private void SetDgvResData(int index, bool fRef)
        {
            // Sets the row colour from fEnRes, then, for filled rows only, the Enable, Wait and
            // Label cells. Every other column is painted in CellPainting from m_ResFrame. Empty
            // rows keep whatever those three cells held before. fRef forces an immediate repaint.
            CFrameData.RES_FRAME frame = m_ResFrame[index];
            DataGridView dgv = dataGridViewRes;
            if (!frame.fEnRes)
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
            if (!frame.fData)
            {
                return;
            }
            //
            dgv[(int)ColRes.Enable, index].Value = frame.fEnRes;
            dgv[(int)ColRes.Wait, index].Value = "";
            // Wait is shown only for rows that have a reply, which means a request channel below
            // GW.
            if (frame.RxFrame.Ch < (int)CCmnDef.MODE_CH.GW)
            {
                dgv[(int)ColRes.Wait, index].Value = frame.TxWait;
            }
            dgv[(int)ColRes.Label, index].Value = frame.Label;
            if (fRef)
            {
                dgv.Refresh();
            }
        }

        private void SetDgvSendData(int index)
        {
            DataGridView dgv = dataGridViewSend;
            CFrameData.SEND_FRAME frame = m_SendFrame[index];
            // Unlike the response grid, every send column holds real text written from the frame.
            // An empty frame blanks them all and unchecks the box.
            if (!frame.fData)
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
                dgv[(int)ColSend.Check, index].Value = false;
                for (int i = 1; i < dgv.ColumnCount; i++)
                {
                    dgv[i, index].Value = "";
                }
            }
            else
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
                dgv[(int)ColSend.Check, index].Value = frame.fEnCheck;
                dgv[(int)ColSend.Dir, index].Value = CCmnDef.DIR_TYPE[(int)CCmnDef.DIR_MODE.TX];
                dgv[(int)ColSend.Ch, index].Value = CCmnDef.CH_TYPE[frame.Frame.Ch];
                string strType;
                // Type text: CAN type names below GW. At GW or above, master names for TX frames
                // and slave names otherwise.
                if (frame.Frame.Ch < (int)CCmnDef.MODE_CH.GW)
                {
                    strType = CCmnDef.CAN_FRAME_TYPE[frame.Frame.Type];
                }
                else if (frame.Frame.Dir == (int)CCmnDef.DIR_MODE.TX)
                {
                    strType = CCmnDef.MASTER_SHORT_TYPE[frame.Frame.Type];
                }
                else
                {
                    strType = CCmnDef.SLAVE_SHORT_TYPE[frame.Frame.Type];
                }
                dgv[(int)ColSend.Type, index].Value = strType;
                int fid;
                if (frame.Frame.Ch < (int)CCmnDef.MODE_CH.GW)
                {
                    fid = Convert.ToByte(frame.Frame.fExId);
                    dgv[(int)ColSend.Id, index].Value = frame.Frame.Id[fid].ToString(CCmnDef.ID_FORMAT[fid]);
                }
                else
                {
                    int lin_idx = frame.Frame.Id.Length - 1;
                    dgv[(int)ColSend.Id, index].Value = frame.Frame.Id[lin_idx].ToString(CCmnDef.ID_FORMAT[lin_idx]);
                }
                int dlc = frame.Frame.Dlc;
                // MASTER-type frames on channels at GW or above show no DLC.
                if (frame.Frame.Ch >= (int)CCmnDef.MODE_CH.GW && frame.Frame.Type == (int)CCmnDef.SLAVE_TYPE.MASTER)
                {
                    dgv[(int)ColSend.Dlc, index].Value = "";
                }
                else
                {
                    dgv[(int)ColSend.Dlc, index].Value = dlc;
                }
                for (int i = 0; i < CCmnDef.RES_DATA_MAX; i++)
                {
                    // Bytes are shown for CAN data frames below GW and for ID-type frames at GW or
                    // above, each up to its DLC: DLC 2 fills D0 and D1. The loop runs over
                    // RES_DATA_MAX columns.
                    if ((frame.Frame.Ch < (int)CCmnDef.MODE_CH.GW &&
                        frame.Frame.Type == (int)CCmnDef.CAN_FRAME.FRAME) ||
                        (frame.Frame.Ch >= (int)CCmnDef.MODE_CH.GW &&
                        frame.Frame.Type == (int)CCmnDef.SLAVE_TYPE.ID))
                    {
                        if (dlc > i)
                        {
                            dgv[(int)ColSend.D0 + i, index].Value = frame.Frame.Data[i].ToString("X2");
                        }
                        else
                        {
                            dgv[(int)ColSend.D0 + i, index].Value = string.Empty;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            dgv[(int)ColSend.D0 + i, index].Value = "";
                        }
                        else
                        {
                            dgv[(int)ColSend.D0 + i, index].Value = string.Empty;
                        }
                    }
                }
                // The checksum type appears only for ID-type frames on channels at GW or above.
                if (frame.Frame.Ch >= (int)CCmnDef.MODE_CH.GW && frame.Frame.Type == (int)CCmnDef.SLAVE_TYPE.ID)
                {
                    dgv[(int)ColSend.Cs, index].Value = CCmnDef.ST_CS_TYPE[frame.Frame.CsType];
                }
                else
                {
                    dgv[(int)ColSend.Cs, index].Value = "";
                }
                dgv[(int)ColSend.Wait, index].Value = frame.Wait;
                dgv[(int)ColSend.Interval, index].Value = frame.Interval;
                // The count is shown only when counting is enabled.
                if (frame.fEnCount)
                {
                    dgv[(int)ColSend.Count, index].Value = frame.Count;
                }
                else
                {
                    dgv[(int)ColSend.Count, index].Value = "";
                }
                // Keys 0 means no shortcut. Any other value indexes KEYS_STR.
                if (frame.Keys == 0)
                {
                    dgv[(int)ColSend.Keys, index].Value = string.Empty;
                }
                else
                {
                    dgv[(int)ColSend.Keys, index].Value = CCmnDef.KEYS_STR[frame.Keys];
                }
                dgv[(int)ColSend.Label, index].Value = frame.Label;
            }
        }
        //
        private void SetSendEnable(int row)
        {
            CopyRedoDatas();
            // Toggles the row's multi-send check, shows it, and uploads the row with error
            // messages.
            m_SendFrame[row].fEnCheck = !m_SendFrame[row].fEnCheck;
            dataGridViewSend[(int)ColSend.Check, row].Value = m_SendFrame[row].fEnCheck;
            //
            SetSendFrame(row, true);
            //
            CCmnDef.SetRedoEnable();
        }

        private void SetResEnable(int row)
        {
            CopyRedoDatas();
            // Toggles whether the row answers, updates its colour, and uploads the row with error
            // messages.
            m_ResFrame[row].fEnRes = !m_ResFrame[row].fEnRes;
            dataGridViewRes[(int)ColRes.Enable, row].Value = m_ResFrame[row].fEnRes;
            if (!m_ResFrame[row].fEnRes)
            {
                dataGridViewRes.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dataGridViewRes.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
            //
            SetResFrame(row, true);
            //
            CCmnDef.SetRedoEnable();
        }

        private void SetResFrame(int index, bool fMsg)
        {
            // Without a device link this returns at once, so offline edits change only local data.
            // The row is staged with SetResFrameData and sent by SendResFrameCommand. fMsg false
            // suppresses the error box, which is how the bulk loops call it.
            if (!m_UsbCtrl.fIsCom)
            {
                return;
            }
            m_UsbCtrl.SetResFrameData(m_ResFrame[index], index);
            uint Rtn = m_UsbCtrl.SendResFrameCommand();
            if (CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn)
            {
                if (fMsg)
                {
                    CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                }
            }
        }

        private bool ResFrameControl(byte mode)
        {
            // Returns false without a link, or when the device reports an error other than
            // IFERR_SENDING. Here IFERR_SENDING counts as success. On START the tab title gets the
            // running suffix, otherwise the plain title.
            if (!m_UsbCtrl.fIsCom)
            {
                return false;
            }
            uint Rtn = m_UsbCtrl.SendResFrameCtrlCommand(mode);
            if ((CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn) && (CBULIB_APL.CM_LIB_IFERR_SENDING != Rtn))
            {
                CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                return false;
            }
            //
            if ((byte)CCmnDef.MODE.START == mode)
            {
                tabRes.Text = m_ResTitle + CMultiLang.GetCultureString("TITLE_FORM_RUNNING");
            }
            else
            {
                tabRes.Text = m_ResTitle;
            }
            return true;
        }

        private void SetSendFrame(int index, bool fMsg)
        {
            // Same contract as SetResFrame, for a send row, with a wait cursor around the command.
            if (!m_UsbCtrl.fIsCom)
            {
                return;
            }
            m_ParentForm.Cursor = Cursors.WaitCursor;
            //
            m_UsbCtrl.SetSendFrameData(m_SendFrame[index], index);
            uint Rtn = m_UsbCtrl.SendSendFrameCommand();
            if (CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn)
            {
                if (fMsg)
                {
                    CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                }
            }
            m_ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// index -1 means there is no row to send, and nothing is sent. The status timer runs only
        /// after a successful continuous start. A failed continuous start or a stop switches it
        /// off; a one-shot send leaves it to the run. Any failure re-enables the send buttons.
        /// </summary>
        private void SendFrameControl(byte mode, int index)
        {
            if (!m_UsbCtrl.fIsCom)
            {
                return;
            }
            if (-1 == index)
            {
                return;
            }
            bool fStat = true;
            uint Rtn = m_UsbCtrl.SendSendFrameCtrlCommand(m_SendType, mode, index);
            if (CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn)
            {
                // IFERR_SENDING is not shown as an error, but unlike in ResFrameControl it still
                // counts as a failure.
                if (CBULIB_APL.CM_LIB_IFERR_SENDING != Rtn)
                {
                    //Idle状態以外の時はエラー扱い必要 
                    CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                }
                SetSendButtonEnable(true);
                fStat = false;
            }
            if (fStat && ((int)CCmnDef.SEND_TYPE.CONTINUOUS == m_SendType) && ((byte)CCmnDef.MODE.START == mode))
            {
                timerSendStatus.Enabled = true;
            }
            else if ((int)CCmnDef.SEND_TYPE.ONCE != m_SendType)
            {
                // Reached for failures, stops and any type other than ONCE. A ONCE send leaves the
                // timer as it was, so a one-shot send during a continuous run keeps the run
                // watched.
                timerSendStatus.Enabled = false;
            }
        }

        private void SendFramesControl(byte mode, int[] indexes)
        {
            if (!m_UsbCtrl.fIsCom)
            {
                return;
            }
            // Same as SendFrameControl for several rows at once, with one difference: any result
            // other than a successful continuous start switches the timer off, one-shot sends
            // included.
            if (indexes == null || indexes.Length < 1)
            {
                return;
            }
            bool fStat = true;
            uint Rtn = m_UsbCtrl.SendSendFramesCtrlCommand(m_SendType, mode, indexes);
            if (CBULIB_APL.CM_LIB_RSP_NOMAL != Rtn)
            {
                if (CBULIB_APL.CM_LIB_IFERR_SENDING != Rtn)
                {
                    //Idle状態以外の時はエラー扱い必要 
                    CCmnDef.DispErrorMessage(Rtn, MessageBoxButtons.OK, m_ParentForm);
                }
                SetSendButtonEnable(true);
                fStat = false;
            }
            if (fStat && ((int)CCmnDef.SEND_TYPE.CONTINUOUS == m_SendType) && ((byte)CCmnDef.MODE.START == mode))
            {
                timerSendStatus.Enabled = true;
            }
            else
            {
                timerSendStatus.Enabled = false;
            }
        }

        private void SendSingleFrame(int index)
        {
            // The send button is disabled during the command and enabled again afterwards,
            // whatever the outcome. The toolbar handlers then call ReflectedSendStartButton to
            // settle it.
            sendToolStripButton.Enabled = false;
            //
            m_SendType = (int)CCmnDef.SEND_TYPE.ONCE;
            SendFrameControl((byte)CCmnDef.MODE.START, index);
            //
            sendToolStripButton.Enabled = true;
        }

        private void SendSingleFrames(int[] index)
        {
            sendToolStripButton.Enabled = false;
            //
            m_SendType = (int)CCmnDef.SEND_TYPE.ONCE;
            SendFramesControl((byte)CCmnDef.MODE.START, index);
            //
            sendToolStripButton.Enabled = true;
        }

        private void SetKeysSendFrame(int index)
        {
            // Sends once the first row whose Keys equals the key index. Later rows with the same
            // index are not sent.
            for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++)
            {
                if (index == m_SendFrame[i].Keys)
                {
                    CCmnDef.StartingMon(m_EnvSettings.LogSettings.Option.fDuringRun);

                    m_SendType = (int)CCmnDef.SEND_TYPE.ONCE;
                    SendFrameControl((byte)CCmnDef.MODE.START, i);
                    break;
                }
            }
        }
		#endregion
		#region "ボタンイネーブル処理"
        /// <summary>
        /// flg true is the idle state: file, edit and start buttons on, stop off. false is the
        /// running state, the reverse. Paste needs clipboard content as well as idle. The global
        /// ResRunning flag follows, and the main menu is told.
        /// </summary>
        private void SetResButtonEnable(bool flg)
        {
            // フレーム送受信中フラグ立て
            CCmnDef.ResRunning = !flg;
            CCmnDef.SetMenuEnable();
            //
            openResToolStripButton.Enabled = flg;
            saveResToolStripButton.Enabled = flg;
            importResToolStripButton.Enabled = flg;
            startResToolStripButton.Enabled = flg;
            stopResToolStripButton.Enabled = !flg;
            if (flg)
            {
                tabRes.Text = m_ResTitle;
            }
            //
            resCutToolStripButton.Enabled = flg;
            resCopyToolStripButton.Enabled = flg;
            resDeleteToolStripButton.Enabled = flg;
            resClearToolStripButton.Enabled = flg;
            resUpToolStripButton.Enabled = flg;
            resDownToolStripButton.Enabled = flg;
            if (flg && (Program.Clipboard.Count > 0))
            {
                resPasteToolStripButton.Enabled = true;
            }
            else
            {
                resPasteToolStripButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same idle and running rule for the send table, with the send tab title getting the
        /// running suffix while running.
        /// </summary>
        private void SetSendButtonEnable(bool flg)
        {
            // フレーム送受信中フラグ立て
            CCmnDef.SendRunning = !flg;
            CCmnDef.SetMenuEnable();
            //
            openSendToolStripButton.Enabled = flg;
            saveSendToolStripButton.Enabled = flg;
            importSendToolStripButton.Enabled = flg;
            sendToolStripButton.Enabled = flg;
            contToolStripButton.Enabled = flg;
            multiSendToolStripButton.Enabled = flg;
            multiContToolStripButton.Enabled = flg;
            stopSendToolStripButton.Enabled = !flg;
            if (flg)
            {
                tabSend.Text = m_SendTitle;
            }
            else
            {
                tabSend.Text = m_SendTitle + CMultiLang.GetCultureString("TITLE_SENDFORM_RUNNING");
            }
            //
            sendCutToolStripButton.Enabled = flg;
            sendCopyToolStripButton.Enabled = flg;
            sendDeleteToolStripButton.Enabled = flg;
            sendClearToolStripButton.Enabled = flg;
            sendUpToolStripButton.Enabled = flg;
            sendDownToolStripButton.Enabled = flg;
            if (flg && (Program.Clipboard.Count > 0))
            {
                sendPasteToolStripButton.Enabled = true;
            }
            else
            {
                sendPasteToolStripButton.Enabled = false;
            }
        }
		#endregion
		#region "キーショートカット送信処理"
        /// <summary>
        /// Finds the first KEYS_LIST entry equal to the pressed key whose ShortcutKeys flag is
        /// false, and sends the row assigned that index. A key whose entries are all true sends
        /// nothing.
        /// </summary>
        private void SetKeysIndex(Keys key)
        {
            int index = -1;
            for (int i = 0; i < CCmnDef.KEYS_LIST.Length; i++)
            {
                if (key == CCmnDef.KEYS_LIST[i])
                {
                    if (!CCmnDef.ShortcutKeys[i])
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (-1 != index)
            {
                SetKeysSendFrame(index);
            }
        }
        #endregion
		#region その他
        private void CopyRedoDatas()
        {
        }
		#endregion

        /// <summary>
        /// Start is enabled only when the table is idle (stop disabled), the device is linked, and
        /// at least one row has fEnRes set.
        /// </summary>
        private void ReflectedResStartButton()
        {
            if (!stopResToolStripButton.Enabled && m_UsbCtrl.fIsCom)
            {
                bool fRtn = false;
                for (int i = 0; i < CCmnDef.RES_FRAME_MAX; i++)
                {
                    if (m_FrameData.ResFrame[i].fEnRes)
                    {
                        fRtn = true;
                        break;
                    }
                }
                startResToolStripButton.Enabled = fRtn;
            }
            else
            {
                startResToolStripButton.Enabled = false;
            }
        }

        private void ReflectedSendStartButton()
        {
            // CurrentCell can be null, for example after the grid rows are rebuilt. The exception
            // is caught and row 0 is made current.
            int index = 0;
            try
            {
                index = dataGridViewSend.CurrentCell.RowIndex;
            }
            catch
            {
                dataGridViewSend.CurrentCell = dataGridViewSend[(int)ColSend.Check, 0];
                index = 0;
            }
            if (m_UsbCtrl.fIsCom)
            {
                // With no continuous run, single and continuous send follow whether the current
                // row holds a frame. During a run the running row cannot be sent once, and the
                // continuous button is not touched here.
                if (-1 == m_ContSendIndex)
                {
                    sendToolStripButton.Enabled = m_FrameData.SendFrame[index].fData;
                    contToolStripButton.Enabled = m_FrameData.SendFrame[index].fData;
                }
                else
                {
                    if (m_ContSendIndex == index)
                    {
                        sendToolStripButton.Enabled = false;
                    }
                    else
                    {
                        sendToolStripButton.Enabled = m_FrameData.SendFrame[index].fData;
                    }
                }
                bool fRtn = false;
                for (int i = 0; i < CCmnDef.SEND_FRAME_MAX; i++)
                {
                    if (m_FrameData.SendFrame[i].fEnCheck)
                    {
                        fRtn = true;
                        break;
                    }
                }
                // The multi buttons need at least one checked row and an idle table.
                // Multi-continuous is forced off whenever stop is enabled.
                if (!stopSendToolStripButton.Enabled)
                {
                    multiSendToolStripButton.Enabled = fRtn;
                    multiContToolStripButton.Enabled = fRtn;
                }
                else
                {
                    multiContToolStripButton.Enabled = false;
                }
                // m_ContinueSend keeps both continuous buttons off during a run, even after
                // WM_ENABLE turned them on.
                if (m_ContinueSend)
                {
                    multiContToolStripButton.Enabled = false;
                    contToolStripButton.Enabled = false;
                }
            }
            else
            {
                sendToolStripButton.Enabled = false;
                contToolStripButton.Enabled = false;
                multiSendToolStripButton.Enabled = false;
                multiContToolStripButton.Enabled = false;
            }
        }
        #endregion

        #region "コンポーネント"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSend;
        private System.Windows.Forms.TabPage tabRes;
        private System.Windows.Forms.Timer timerSendStatus;
        private System.Windows.Forms.DataGridView dataGridViewRes;
        private System.Windows.Forms.ToolStrip toolStripRes;
        private System.Windows.Forms.ToolStripButton startResToolStripButton;
        private System.Windows.Forms.ToolStripButton stopResToolStripButton;
        private System.Windows.Forms.DataGridView dataGridViewSend;
        private System.Windows.Forms.ToolStripButton openResToolStripButton;
        private System.Windows.Forms.ToolStripButton saveResToolStripButton;
        private System.Windows.Forms.ToolStripButton importResToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton resDeleteToolStripButton;
        private System.Windows.Forms.ToolStrip toolStripSend;
        private System.Windows.Forms.ToolStripButton openSendToolStripButton;
        private System.Windows.Forms.ToolStripButton saveSendToolStripButton;
        private System.Windows.Forms.ToolStripButton importSendToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton sendToolStripButton;
        private System.Windows.Forms.ToolStripButton contToolStripButton;
        private System.Windows.Forms.ToolStripButton stopSendToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton sendCutToolStripButton;
        private System.Windows.Forms.ToolStripButton sendCopyToolStripButton;
        private System.Windows.Forms.ToolStripButton sendPasteToolStripButton;
        private System.Windows.Forms.ToolStripButton sendDeleteToolStripButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSend;
        private System.Windows.Forms.ToolStripMenuItem sendCutContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCopyContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendPasteContextStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem sendDeleteContextStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRes;
        private System.Windows.Forms.ToolStripMenuItem resCutContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resCopyContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resPasteContextStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem resDeleteContextStripMenuItem;
        private System.Windows.Forms.ToolStripButton resClearToolStripButton;
        private System.Windows.Forms.ToolStripButton sendClearToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem sendClearContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resClearContextStripMenuItem;
        private System.Windows.Forms.ToolStripButton resCutToolStripButton;
        private System.Windows.Forms.ToolStripButton resCopyToolStripButton;
        private System.Windows.Forms.ToolStripButton resPasteToolStripButton;
        private System.Windows.Forms.ToolStripButton resUpToolStripButton;
        private System.Windows.Forms.ToolStripButton resDownToolStripButton;
        private System.Windows.Forms.ToolStripButton sendUpToolStripButton;
        private System.Windows.Forms.ToolStripButton sendDownToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem resUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton multiSendToolStripButton;
        private System.Windows.Forms.ToolStripButton multiContToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem sendSingleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conSendToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;

        /// <summary>
        /// Disposes the designer components, among them the status timer and both context menus,
        /// before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both grids share the double-click, mouse-down and painting handlers,
        /// which branch on sender. Each context menu item reuses its toolbar button's Click
        /// handler. tabSend is added before tabRes, which makes tab index 0 the send tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFrame));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRes = new System.Windows.Forms.TabPage();
            this.dataGridViewRes = new System.Windows.Forms.DataGridView();
            this.toolStripRes = new System.Windows.Forms.ToolStrip();
            this.openResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.resCutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resCopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resPasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.resUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabSend = new System.Windows.Forms.TabPage();
            this.dataGridViewSend = new System.Windows.Forms.DataGridView();
            this.toolStripSend = new System.Windows.Forms.ToolStrip();
            this.openSendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveSendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importSendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.sendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.contToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.multiSendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.multiContToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopSendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.sendCutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendCopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendPasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.sendUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.timerSendStatus = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStripSend = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sendSingleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conSendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.sendCutContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCopyContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendPasteContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendDeleteContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendClearContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sendUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripRes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resCutContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resCopyContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resPasteContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resDeleteContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resClearContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.resUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabRes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).BeginInit();
            this.toolStripRes.SuspendLayout();
            this.tabSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSend)).BeginInit();
            this.toolStripSend.SuspendLayout();
            this.contextMenuStripSend.SuspendLayout();
            this.contextMenuStripRes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSend);
            this.tabControl1.Controls.Add(this.tabRes);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabRes
            // 
            this.tabRes.Controls.Add(this.dataGridViewRes);
            this.tabRes.Controls.Add(this.toolStripRes);
            resources.ApplyResources(this.tabRes, "tabRes");
            this.tabRes.Name = "tabRes";
            this.tabRes.UseVisualStyleBackColor = true;
            // 
            // dataGridViewRes
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewRes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewRes, "dataGridViewRes");
            this.dataGridViewRes.Name = "dataGridViewRes";
            this.dataGridViewRes.RowTemplate.Height = 21;
            this.dataGridViewRes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
            this.dataGridViewRes.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridViewRes.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewRes_CellMouseUp);
            this.dataGridViewRes.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // toolStripRes
            // 
            this.toolStripRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openResToolStripButton,
            this.saveResToolStripButton,
            this.importResToolStripButton,
            this.toolStripSeparator1,
            this.startResToolStripButton,
            this.stopResToolStripButton,
            this.toolStripSeparator7,
            this.resCutToolStripButton,
            this.resCopyToolStripButton,
            this.resPasteToolStripButton,
            this.resDeleteToolStripButton,
            this.toolStripSeparator3,
            this.resUpToolStripButton,
            this.resDownToolStripButton,
            this.resClearToolStripButton});
            resources.ApplyResources(this.toolStripRes, "toolStripRes");
            this.toolStripRes.Name = "toolStripRes";
            // 
            // openResToolStripButton
            // 
            this.openResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openResToolStripButton.Image = global::ViCSiM.Properties.Resources.open;
            resources.ApplyResources(this.openResToolStripButton, "openResToolStripButton");
            this.openResToolStripButton.Name = "openResToolStripButton";
            this.openResToolStripButton.Click += new System.EventHandler(this.openResToolStripButton_Click);
            // 
            // saveResToolStripButton
            // 
            this.saveResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveResToolStripButton.Image = global::ViCSiM.Properties.Resources.save;
            resources.ApplyResources(this.saveResToolStripButton, "saveResToolStripButton");
            this.saveResToolStripButton.Name = "saveResToolStripButton";
            this.saveResToolStripButton.Click += new System.EventHandler(this.saveResToolStripButton_Click);
            // 
            // importResToolStripButton
            // 
            this.importResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importResToolStripButton.Image = global::ViCSiM.Properties.Resources.import;
            resources.ApplyResources(this.importResToolStripButton, "importResToolStripButton");
            this.importResToolStripButton.Name = "importResToolStripButton";
            this.importResToolStripButton.Click += new System.EventHandler(this.importResToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // startResToolStripButton
            // 
            this.startResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startResToolStripButton.Image = global::ViCSiM.Properties.Resources.res_frame;
            resources.ApplyResources(this.startResToolStripButton, "startResToolStripButton");
            this.startResToolStripButton.Name = "startResToolStripButton";
            this.startResToolStripButton.Click += new System.EventHandler(this.startResToolStripButton_Click);
            // 
            // stopResToolStripButton
            // 
            this.stopResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopResToolStripButton.Image = global::ViCSiM.Properties.Resources.stop_frame;
            resources.ApplyResources(this.stopResToolStripButton, "stopResToolStripButton");
            this.stopResToolStripButton.Name = "stopResToolStripButton";
            this.stopResToolStripButton.Click += new System.EventHandler(this.stopResToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // resCutToolStripButton
            // 
            this.resCutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resCutToolStripButton.Image = global::ViCSiM.Properties.Resources.cut;
            resources.ApplyResources(this.resCutToolStripButton, "resCutToolStripButton");
            this.resCutToolStripButton.Name = "resCutToolStripButton";
            this.resCutToolStripButton.Click += new System.EventHandler(this.resCutToolStripButton_Click);
            // 
            // resCopyToolStripButton
            // 
            this.resCopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resCopyToolStripButton.Image = global::ViCSiM.Properties.Resources.copy;
            resources.ApplyResources(this.resCopyToolStripButton, "resCopyToolStripButton");
            this.resCopyToolStripButton.Name = "resCopyToolStripButton";
            this.resCopyToolStripButton.Click += new System.EventHandler(this.resCopyToolStripButton_Click);
            // 
            // resPasteToolStripButton
            // 
            this.resPasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resPasteToolStripButton.Image = global::ViCSiM.Properties.Resources.paste;
            resources.ApplyResources(this.resPasteToolStripButton, "resPasteToolStripButton");
            this.resPasteToolStripButton.Name = "resPasteToolStripButton";
            this.resPasteToolStripButton.Click += new System.EventHandler(this.resPasteToolStripButton_Click);
            // 
            // resDeleteToolStripButton
            // 
            this.resDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resDeleteToolStripButton.Image = global::ViCSiM.Properties.Resources.delete;
            resources.ApplyResources(this.resDeleteToolStripButton, "resDeleteToolStripButton");
            this.resDeleteToolStripButton.Name = "resDeleteToolStripButton";
            this.resDeleteToolStripButton.Click += new System.EventHandler(this.resDeleteToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // resUpToolStripButton
            // 
            this.resUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resUpToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_up;
            resources.ApplyResources(this.resUpToolStripButton, "resUpToolStripButton");
            this.resUpToolStripButton.Name = "resUpToolStripButton";
            this.resUpToolStripButton.Click += new System.EventHandler(this.resUpToolStripButton_Click);
            // 
            // resDownToolStripButton
            // 
            this.resDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resDownToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_down;
            resources.ApplyResources(this.resDownToolStripButton, "resDownToolStripButton");
            this.resDownToolStripButton.Name = "resDownToolStripButton";
            this.resDownToolStripButton.Click += new System.EventHandler(this.resDownToolStripButton_Click);
            // 
            // resClearToolStripButton
            // 
            this.resClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resClearToolStripButton.Image = global::ViCSiM.Properties.Resources.clear_value;
            resources.ApplyResources(this.resClearToolStripButton, "resClearToolStripButton");
            this.resClearToolStripButton.Name = "resClearToolStripButton";
            this.resClearToolStripButton.Click += new System.EventHandler(this.resClearToolStripButton_Click);
            // 
            // tabSend
            // 
            this.tabSend.Controls.Add(this.dataGridViewSend);
            this.tabSend.Controls.Add(this.toolStripSend);
            resources.ApplyResources(this.tabSend, "tabSend");
            this.tabSend.Name = "tabSend";
            this.tabSend.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSend
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSend.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSend.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewSend, "dataGridViewSend");
            this.dataGridViewSend.Name = "dataGridViewSend";
            this.dataGridViewSend.RowTemplate.Height = 21;
            this.dataGridViewSend.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
            this.dataGridViewSend.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridViewSend.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSend_CellMouseUp);
            this.dataGridViewSend.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // toolStripSend
            // 
            this.toolStripSend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSendToolStripButton,
            this.saveSendToolStripButton,
            this.importSendToolStripButton,
            this.toolStripSeparator2,
            this.sendToolStripButton,
            this.contToolStripButton,
            this.multiSendToolStripButton,
            this.multiContToolStripButton,
            this.stopSendToolStripButton,
            this.toolStripSeparator4,
            this.sendCutToolStripButton,
            this.sendCopyToolStripButton,
            this.sendPasteToolStripButton,
            this.sendDeleteToolStripButton,
            this.toolStripSeparator8,
            this.sendUpToolStripButton,
            this.sendDownToolStripButton,
            this.sendClearToolStripButton});
            resources.ApplyResources(this.toolStripSend, "toolStripSend");
            this.toolStripSend.Name = "toolStripSend";
            // 
            // openSendToolStripButton
            // 
            this.openSendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openSendToolStripButton.Image = global::ViCSiM.Properties.Resources.open;
            resources.ApplyResources(this.openSendToolStripButton, "openSendToolStripButton");
            this.openSendToolStripButton.Name = "openSendToolStripButton";
            this.openSendToolStripButton.Click += new System.EventHandler(this.openSendToolStripButton_Click);
            // 
            // saveSendToolStripButton
            // 
            this.saveSendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveSendToolStripButton.Image = global::ViCSiM.Properties.Resources.save;
            resources.ApplyResources(this.saveSendToolStripButton, "saveSendToolStripButton");
            this.saveSendToolStripButton.Name = "saveSendToolStripButton";
            this.saveSendToolStripButton.Click += new System.EventHandler(this.saveSendToolStripButton_Click);
            // 
            // importSendToolStripButton
            // 
            this.importSendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importSendToolStripButton.Image = global::ViCSiM.Properties.Resources.import;
            resources.ApplyResources(this.importSendToolStripButton, "importSendToolStripButton");
            this.importSendToolStripButton.Name = "importSendToolStripButton";
            this.importSendToolStripButton.Click += new System.EventHandler(this.importSendToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // sendToolStripButton
            // 
            this.sendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendToolStripButton.Image = global::ViCSiM.Properties.Resources.send_frame;
            resources.ApplyResources(this.sendToolStripButton, "sendToolStripButton");
            this.sendToolStripButton.Name = "sendToolStripButton";
            this.sendToolStripButton.Click += new System.EventHandler(this.sendToolStripButton_Click);
            // 
            // contToolStripButton
            // 
            this.contToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.contToolStripButton.Image = global::ViCSiM.Properties.Resources.cont_frame;
            resources.ApplyResources(this.contToolStripButton, "contToolStripButton");
            this.contToolStripButton.Name = "contToolStripButton";
            this.contToolStripButton.Click += new System.EventHandler(this.contToolStripButton_Click);
            // 
            // multiSendToolStripButton
            // 
            this.multiSendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.multiSendToolStripButton.Image = global::ViCSiM.Properties.Resources.send_frame_check;
            resources.ApplyResources(this.multiSendToolStripButton, "multiSendToolStripButton");
            this.multiSendToolStripButton.Name = "multiSendToolStripButton";
            this.multiSendToolStripButton.Click += new System.EventHandler(this.multiSendToolStripButton_Click);
            // 
            // multiContToolStripButton
            // 
            this.multiContToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.multiContToolStripButton.Image = global::ViCSiM.Properties.Resources.cont_frame__check;
            resources.ApplyResources(this.multiContToolStripButton, "multiContToolStripButton");
            this.multiContToolStripButton.Name = "multiContToolStripButton";
            this.multiContToolStripButton.Click += new System.EventHandler(this.multiContToolStripButton_Click);
            // 
            // stopSendToolStripButton
            // 
            this.stopSendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopSendToolStripButton.Image = global::ViCSiM.Properties.Resources.stop_frame;
            resources.ApplyResources(this.stopSendToolStripButton, "stopSendToolStripButton");
            this.stopSendToolStripButton.Name = "stopSendToolStripButton";
            this.stopSendToolStripButton.Click += new System.EventHandler(this.stopSendToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // sendCutToolStripButton
            // 
            this.sendCutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendCutToolStripButton.Image = global::ViCSiM.Properties.Resources.cut;
            resources.ApplyResources(this.sendCutToolStripButton, "sendCutToolStripButton");
            this.sendCutToolStripButton.Name = "sendCutToolStripButton";
            this.sendCutToolStripButton.Click += new System.EventHandler(this.sendCutToolStripButton_Click);
            // 
            // sendCopyToolStripButton
            // 
            this.sendCopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendCopyToolStripButton.Image = global::ViCSiM.Properties.Resources.copy;
            resources.ApplyResources(this.sendCopyToolStripButton, "sendCopyToolStripButton");
            this.sendCopyToolStripButton.Name = "sendCopyToolStripButton";
            this.sendCopyToolStripButton.Click += new System.EventHandler(this.sendCopyToolStripButton_Click);
            // 
            // sendPasteToolStripButton
            // 
            this.sendPasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendPasteToolStripButton.Image = global::ViCSiM.Properties.Resources.paste;
            resources.ApplyResources(this.sendPasteToolStripButton, "sendPasteToolStripButton");
            this.sendPasteToolStripButton.Name = "sendPasteToolStripButton";
            this.sendPasteToolStripButton.Click += new System.EventHandler(this.sendPasteToolStripButton_Click);
            // 
            // sendDeleteToolStripButton
            // 
            this.sendDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendDeleteToolStripButton.Image = global::ViCSiM.Properties.Resources.delete;
            resources.ApplyResources(this.sendDeleteToolStripButton, "sendDeleteToolStripButton");
            this.sendDeleteToolStripButton.Name = "sendDeleteToolStripButton";
            this.sendDeleteToolStripButton.Click += new System.EventHandler(this.sendDeleteToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // sendUpToolStripButton
            // 
            this.sendUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendUpToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_up;
            resources.ApplyResources(this.sendUpToolStripButton, "sendUpToolStripButton");
            this.sendUpToolStripButton.Name = "sendUpToolStripButton";
            this.sendUpToolStripButton.Click += new System.EventHandler(this.sendUpToolStripButton_Click);
            // 
            // sendDownToolStripButton
            // 
            this.sendDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendDownToolStripButton.Image = global::ViCSiM.Properties.Resources.arrow_down;
            resources.ApplyResources(this.sendDownToolStripButton, "sendDownToolStripButton");
            this.sendDownToolStripButton.Name = "sendDownToolStripButton";
            this.sendDownToolStripButton.Click += new System.EventHandler(this.sendDownToolStripButton_Click);
            // 
            // sendClearToolStripButton
            // 
            this.sendClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendClearToolStripButton.Image = global::ViCSiM.Properties.Resources.clear_value;
            resources.ApplyResources(this.sendClearToolStripButton, "sendClearToolStripButton");
            this.sendClearToolStripButton.Name = "sendClearToolStripButton";
            this.sendClearToolStripButton.Click += new System.EventHandler(this.sendClearToolStripButton_Click);
            // 
            // timerSendStatus
            // 
            this.timerSendStatus.Tick += new System.EventHandler(this.timerSendStatus_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenuStripSend
            // 
            this.contextMenuStripSend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendSingleToolStripMenuItem,
            this.conSendToolStripMenuItem,
            this.toolStripSeparator9,
            this.sendCutContextStripMenuItem,
            this.sendCopyContextStripMenuItem,
            this.sendPasteContextStripMenuItem,
            this.sendDeleteContextStripMenuItem,
            this.sendClearContextStripMenuItem,
            this.toolStripSeparator5,
            this.sendUpToolStripMenuItem,
            this.sendDownToolStripMenuItem});
            this.contextMenuStripSend.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripSend, "contextMenuStripSend");
            this.contextMenuStripSend.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSend_Opening);
            // 
            // sendSingleToolStripMenuItem
            // 
            this.sendSingleToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.send_frame;
            this.sendSingleToolStripMenuItem.Name = "sendSingleToolStripMenuItem";
            resources.ApplyResources(this.sendSingleToolStripMenuItem, "sendSingleToolStripMenuItem");
            this.sendSingleToolStripMenuItem.Click += new System.EventHandler(this.sendToolStripButton_Click);
            // 
            // conSendToolStripMenuItem
            // 
            this.conSendToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.cont_frame;
            this.conSendToolStripMenuItem.Name = "conSendToolStripMenuItem";
            resources.ApplyResources(this.conSendToolStripMenuItem, "conSendToolStripMenuItem");
            this.conSendToolStripMenuItem.Click += new System.EventHandler(this.contToolStripButton_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // sendCutContextStripMenuItem
            // 
            this.sendCutContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.cut;
            this.sendCutContextStripMenuItem.Name = "sendCutContextStripMenuItem";
            resources.ApplyResources(this.sendCutContextStripMenuItem, "sendCutContextStripMenuItem");
            this.sendCutContextStripMenuItem.Click += new System.EventHandler(this.sendCutToolStripButton_Click);
            // 
            // sendCopyContextStripMenuItem
            // 
            this.sendCopyContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.copy;
            this.sendCopyContextStripMenuItem.Name = "sendCopyContextStripMenuItem";
            resources.ApplyResources(this.sendCopyContextStripMenuItem, "sendCopyContextStripMenuItem");
            this.sendCopyContextStripMenuItem.Click += new System.EventHandler(this.sendCopyToolStripButton_Click);
            // 
            // sendPasteContextStripMenuItem
            // 
            this.sendPasteContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.sendPasteContextStripMenuItem.Name = "sendPasteContextStripMenuItem";
            resources.ApplyResources(this.sendPasteContextStripMenuItem, "sendPasteContextStripMenuItem");
            this.sendPasteContextStripMenuItem.Click += new System.EventHandler(this.sendPasteToolStripButton_Click);
            // 
            // sendDeleteContextStripMenuItem
            // 
            this.sendDeleteContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.delete;
            this.sendDeleteContextStripMenuItem.Name = "sendDeleteContextStripMenuItem";
            resources.ApplyResources(this.sendDeleteContextStripMenuItem, "sendDeleteContextStripMenuItem");
            this.sendDeleteContextStripMenuItem.Click += new System.EventHandler(this.sendDeleteToolStripButton_Click);
            // 
            // sendClearContextStripMenuItem
            // 
            this.sendClearContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.clear_value;
            this.sendClearContextStripMenuItem.Name = "sendClearContextStripMenuItem";
            resources.ApplyResources(this.sendClearContextStripMenuItem, "sendClearContextStripMenuItem");
            this.sendClearContextStripMenuItem.Click += new System.EventHandler(this.sendClearToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // sendUpToolStripMenuItem
            // 
            this.sendUpToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_up;
            this.sendUpToolStripMenuItem.Name = "sendUpToolStripMenuItem";
            resources.ApplyResources(this.sendUpToolStripMenuItem, "sendUpToolStripMenuItem");
            this.sendUpToolStripMenuItem.Click += new System.EventHandler(this.sendUpToolStripButton_Click);
            // 
            // sendDownToolStripMenuItem
            // 
            this.sendDownToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_down;
            this.sendDownToolStripMenuItem.Name = "sendDownToolStripMenuItem";
            resources.ApplyResources(this.sendDownToolStripMenuItem, "sendDownToolStripMenuItem");
            this.sendDownToolStripMenuItem.Click += new System.EventHandler(this.sendDownToolStripButton_Click);
            // 
            // contextMenuStripRes
            // 
            this.contextMenuStripRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resCutContextStripMenuItem,
            this.resCopyContextStripMenuItem,
            this.resPasteContextStripMenuItem,
            this.resDeleteContextStripMenuItem,
            this.resClearContextStripMenuItem,
            this.toolStripSeparator6,
            this.resUpToolStripMenuItem,
            this.resDownToolStripMenuItem});
            this.contextMenuStripRes.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripRes, "contextMenuStripRes");
            this.contextMenuStripRes.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripRes_Opening);
            // 
            // resCutContextStripMenuItem
            // 
            this.resCutContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.cut;
            this.resCutContextStripMenuItem.Name = "resCutContextStripMenuItem";
            resources.ApplyResources(this.resCutContextStripMenuItem, "resCutContextStripMenuItem");
            this.resCutContextStripMenuItem.Click += new System.EventHandler(this.resCutToolStripButton_Click);
            // 
            // resCopyContextStripMenuItem
            // 
            this.resCopyContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.copy;
            this.resCopyContextStripMenuItem.Name = "resCopyContextStripMenuItem";
            resources.ApplyResources(this.resCopyContextStripMenuItem, "resCopyContextStripMenuItem");
            this.resCopyContextStripMenuItem.Click += new System.EventHandler(this.resCopyToolStripButton_Click);
            // 
            // resPasteContextStripMenuItem
            // 
            this.resPasteContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.resPasteContextStripMenuItem.Name = "resPasteContextStripMenuItem";
            resources.ApplyResources(this.resPasteContextStripMenuItem, "resPasteContextStripMenuItem");
            this.resPasteContextStripMenuItem.Click += new System.EventHandler(this.resPasteToolStripButton_Click);
            // 
            // resDeleteContextStripMenuItem
            // 
            this.resDeleteContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.delete;
            this.resDeleteContextStripMenuItem.Name = "resDeleteContextStripMenuItem";
            resources.ApplyResources(this.resDeleteContextStripMenuItem, "resDeleteContextStripMenuItem");
            this.resDeleteContextStripMenuItem.Click += new System.EventHandler(this.resDeleteToolStripButton_Click);
            // 
            // resClearContextStripMenuItem
            // 
            this.resClearContextStripMenuItem.Image = global::ViCSiM.Properties.Resources.clear_value;
            this.resClearContextStripMenuItem.Name = "resClearContextStripMenuItem";
            resources.ApplyResources(this.resClearContextStripMenuItem, "resClearContextStripMenuItem");
            this.resClearContextStripMenuItem.Click += new System.EventHandler(this.resClearToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // resUpToolStripMenuItem
            // 
            this.resUpToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_up;
            this.resUpToolStripMenuItem.Name = "resUpToolStripMenuItem";
            resources.ApplyResources(this.resUpToolStripMenuItem, "resUpToolStripMenuItem");
            this.resUpToolStripMenuItem.Click += new System.EventHandler(this.resUpToolStripButton_Click);
            // 
            // resDownToolStripMenuItem
            // 
            this.resDownToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.arrow_down;
            this.resDownToolStripMenuItem.Name = "resDownToolStripMenuItem";
            resources.ApplyResources(this.resDownToolStripMenuItem, "resDownToolStripMenuItem");
            this.resDownToolStripMenuItem.Click += new System.EventHandler(this.resDownToolStripButton_Click);
            // 
            // FormFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "FormFrame";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormFrame_FormClosing);
            this.Load += new System.EventHandler(this.FormFrame_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFrame_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormFrame_KeyUp);
            this.Resize += new System.EventHandler(this.FormFrame_Resize);
            this.Validated += new System.EventHandler(this.FormFrame_Validated);
            this.tabControl1.ResumeLayout(false);
            this.tabRes.ResumeLayout(false);
            this.tabRes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).EndInit();
            this.toolStripRes.ResumeLayout(false);
            this.toolStripRes.PerformLayout();
            this.tabSend.ResumeLayout(false);
            this.tabSend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSend)).EndInit();
            this.toolStripSend.ResumeLayout(false);
            this.toolStripSend.PerformLayout();
            this.contextMenuStripSend.ResumeLayout(false);
            this.contextMenuStripRes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
