/*
 * Searches the simulation entries shown in a caller's grid for those that match a SimCond, and
 * lists the hits in a virtual-mode grid of its own. The constructor binds the condition controls
 * and the hosted WPF control's DataContext to the caller's SimCond, so edits are written into that
 * object as they are made; Load then builds the result grid. Find walks the caller's list, storing
 * each match in resList and its original position in resIdxList at the same index, then sets the
 * row count, and cell text is drawn from resList on demand. Selecting a result row scrolls to and
 * selects the matching row in the caller's grid. The PropertyChanged handler attached in the
 * constructor is removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ViCSiM
{
    public partial class DlgSimFind : Form
    {
        /*
         *  テーブル列名定義列挙型
         */
        private static readonly string[] COL_NAME = {
            "colNum",  "colDir",  "colCh",   "colType",  "colId", "colDlc", "colData","colCs", "colWait", "colLabel"
        };
        /// <summary>
        /// Member order matches COL_NAME, COL_TEXT and COL_WIDTH, and CellValueNeeded casts the
        /// column index straight to Col, so a column added to one list must go at the same position
        /// in all of them and here.
        /// </summary>
        private enum Col
        {
            Num = 0,
            Dir,
            Ch,
            Type,
            Id,
            Dlc,
            Data,
            Cs,
            Wait,
            Label,
        }

        /*
         *  テーブルカラムヘッダ文字定義リスト
         */
        private readonly string[] COL_TEXT = {
            "No.",  "Dir",  "Ch",   "Type",  "ID", "DLC", "Data","CS", "Wait", "Label"
        };

        /*
         *  テーブルカラム幅定義リスト
         */
        private readonly int[] COL_WIDTH = {
             45,     30,     40,     70,      70,    30,    175,     25,     50,      158
        };
        /// <summary>
        /// Column count for InitializeGrid's loop, taken from COL_NAME; COL_TEXT and COL_WIDTH need
        /// at least this many entries.
        /// </summary>
        private readonly int COL_LEN = COL_NAME.Length;
        private const int DGV_ROW_HEIGHT = 18;           // テーブル行の高さ

        /*
         *  データグリッド表示色定義
         */
        private readonly Color DGV_INDEX_FORECOLOR = Color.FromArgb(43, 145, 175);    // インデックスの文字色
        private readonly Color DGV_SIM_BACKCOLOR = Color.FromArgb(255, 238, 98);      // シム有効行の背景色
        private readonly Color DGV_SIM_FORECOLOR = Color.Black;       // シム有効行の文字色
        private readonly Color DGV_BREAK_FORECOLOR = Color.Red;       // ブレーク有効行の文字色
        private readonly Color DGV_DISABLE_FORECOLOR = Color.Silver;  // 無効行の文字色

        /// <summary>
        /// Search condition passed in by the caller; the bindings, the WPF view and the paste
        /// handler all write into it.
        /// </summary>
        private SimCond cond;           // 検索条件
        /// <summary>
        /// Number of matches from the last search; UpdateDgv copies it into the result grid's
        /// RowCount, and after buttonFind_Click it equals resList.Count.
        /// </summary>
        private int resNum = 0;         // 結果表示数
        private List<CLogSim.SIM_DATA> resList = new List<CLogSim.SIM_DATA>();      // 検索結果リスト
        /// <summary>
        /// Parallel to resList: entry k is the index in orgSimList of match k, used for the No.
        /// column and to select the row in orgDgv.
        /// </summary>
        private List<int> resIdxList = new List<int>();                             // 検索結果リストの元リストでの位置

        /// <summary>
        /// Rows of orgDgv are assumed to line up with orgSimList by index.
        /// </summary>
        private DataGridView orgDgv;                    // 呼び出し元Dgv
        private List<CLogSim.SIM_DATA> orgSimList;      // 呼び出し元リスト

        /// <summary>
        /// Result label text as designed, captured once in the constructor so each search appends
        /// its count to the original text rather than to the previous result.
        /// </summary>
        private string resString;

        public DlgSimFind(SimCond findCond, List<CLogSim.SIM_DATA> simList, DataGridView dgv)
        {
            InitializeComponent();

            cond = findCond;
            orgSimList = simList;
            orgDgv = dgv;

            // Keeps the Wait checkbox in step with later changes to Dir or fEnDir; removed again
            // in DlgSimFind_FormClosed.
            cond.PropertyChanged += new PropertyChangedEventHandler(DirChanged);

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            // The hosted WPF condition view binds to the same object as the WinForms controls
            // below.
            condViewControl.DataContext = cond;

            // Checkbox bindings write to cond as soon as the box changes (OnPropertyChanged), not
            // only when focus leaves.
            checkBoxEnableSimData.DataBindings.Add("Checked", cond, "fSimDataEnable", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // The combo box's Enabled follows the checkbox control itself, so it toggles the
            // moment the box is clicked.
            comboBoxEnableSimData.DataBindings.Add("Enabled", checkBoxEnableSimData, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // Formatting is enabled so the binding converts between the combo's integer index and
            // the fEnable property type.
            comboBoxEnableSimData.DataBindings.Add("SelectedIndex", cond, "fEnable", true);

            checkBoxWait.DataBindings.Add("Checked", cond, "fEnWait", false, DataSourceUpdateMode.OnPropertyChanged, false);
            checkBoxLabel.DataBindings.Add("Checked", cond, "fEnLabel", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // Text bindings push every keystroke into cond; a null value in cond is shown as an
            // empty box.
            textBoxWait.DataBindings.Add("Text", cond, "TxWait", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            textBoxLabel.DataBindings.Add("Text", cond, "Label", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            textBoxWait.DataBindings.Add("Enabled", checkBoxWait, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            textBoxLabel.DataBindings.Add("Enabled", checkBoxLabel, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);

            resString = labelResult.Text;
        }

        /***********************************************
            シムログ条件設定ダイアログロード時の処理
         ***********************************************/
        private void DlgSimFind_Load(object sender, EventArgs e)
        {
            // Columns and the CellValueNeeded handler are set up here, before any search can set a
            // row count.
            InitializeGrid();

            this.Text = CMultiLang.GetCultureString("TITLE_DLG_SIM_FIND");

            // PropertyChanged reports only later changes, so the starting state of the Wait
            // checkbox is set here with the same rule as DirChanged: enabled only while direction
            // filtering is on and set to TX; otherwise it is also unchecked, which through its
            // binding clears cond.fEnWait.
            if (cond.fEnDir && (cond.Dir == (Byte)CCmnDef.DIR.TX))
            {
                checkBoxWait.Enabled = true;
            }
            else
            {
                checkBoxWait.Enabled = false;
                checkBoxWait.Checked = false;
            }

            // One-shot delay: timer_Tick fills the CS combo of the WPF control about 150 ms after
            // Load.
            timer.Interval = 150;
            timer.Start();
        }

        /***********************************************
         *  タイマ処理
         ***********************************************/
        private void timer_Tick(object sender, EventArgs e)
        {
            // Stop below makes this assignment run on the first tick only.
            condViewControl.csComboBox.ItemsSource = CCmnDef.ALL_CS_TYPE;

            timer.Stop();
        }

        /***********************************************
            コンテキストメニュー「貼り付け」選択時の処理
            ログ条件のペースト
         ***********************************************/
        private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // With no entries in Program.PkgInfoList there is nothing to paste and cond is left
            // unchanged.
            if (Program.PkgInfoList.Count <= 0)
            {
                return;
            }

            // ユニットテスト条件リスト先頭のテストケース条件をペースト
            CCmnDef.Copy<PkgInfo, SimCond>(Program.PkgInfoList[0], ref cond);
            cond.setAllEnable();        // 全設定フラグを「Enable」に設定
        }

        /***********************************************
            検索ボタンクリック時の処理
         ***********************************************/
        private void buttonFind_Click(object sender, EventArgs e)
        {
            // Clears the previous results; setting the row count to 0 before refilling makes the
            // virtual grid drop its rows, and the later UpdateDgv with the new count makes it
            // request every cell again from the new lists.
            resNum = 0;
            resList.Clear();
            resIdxList.Clear();

            textBoxRes.Text = "";

            UpdateDgv();

            // Loops up to the caller grid's row count and indexes orgSimList with the same i, so
            // orgSimList must hold at least orgDgv.RowCount entries. Example: if rows 2 and 7
            // match, resList gets those two entries, resIdxList becomes {2, 7} and resNum becomes
            // 2.
            for (int i = 0;i < orgDgv.RowCount;i++)
            {
                if (orgSimList[i].match(cond))
                {
                    resList.Add(orgSimList[i]);
                    resIdxList.Add(i);
                    resNum++;
                }
            }

            UpdateDgv();

            // On a hit, the first result is selected and the caller's grid is moved to it at once;
            // selecting row 0 may also raise SelectionChanged, which moves to the same row.
            if (resNum > 0)
            {
                dataGridViewRes.Focus();

                dataGridViewRes.ClearSelection();
                dataGridViewRes.Rows[0].Selected = true;

                displayOrgSimData(0);
                labelResult.Text = resString + "[　" + resNum.ToString() + "　]  ";
            }
            else
            {
                CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_NOT_FOUND"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                labelResult.Text = resString + "[　" + resNum.ToString() + "　]  ";
            }
        }

        /***********************************************
            シムログ条件設定ダイアログ終了時の処理
         ***********************************************/
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Without removing the handler, cond would keep this closed form reachable and DirChanged
        /// would still run against its controls; removing a freshly created delegate works because
        /// delegates compare equal by target and method.
        /// </summary>
        private void DlgSimFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The caller keeps cond for the next dialog.
            cond.PropertyChanged -= new PropertyChangedEventHandler(DirChanged);
        }

        /***********************************************
            検索結果選択時の処理
         ***********************************************/
        private void dataGridViewRes_SelectionChanged(object sender, EventArgs e)
        {
            // These guards cover moments when the grid has no rows or no current row, such as
            // right after RowCount is reset.
            if (resList.Count == 0)
            {
                return;
            }

            if (dataGridViewRes.CurrentRow == null)
            {
                return;
            }

            // The result row index is a position in resIdxList, which displayOrgSimData maps to
            // the caller's row.
            int rowIdx = dataGridViewRes.CurrentRow.Index;
            displayOrgSimData(rowIdx);
        }

        /************************************************
            DataGridView表示データ処理
         ************************************************/
        private void dataGridViewSim_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Requests past the end of resList are ignored and leave the cell empty, for example
            // while RowCount and the lists are out of step.
            if (e.RowIndex >= resList.Count)
            {
                return;
            }

            CLogSim.SIM_DATA simData = resList[e.RowIndex];
            int index = 0;
            string value;

            switch ((Col)e.ColumnIndex)
            {
                case Col.Num:       // シム番号
                    // Shows the one-based position in the caller's list: a match at index 4 shows
                    // 5.
                    e.Value = (resIdxList[e.RowIndex]+1);
                    break;
                case Col.Ch:    // チャネル
                    e.Value = CCmnDef.CH_TYPE[simData.Ch];
                    break;
                case Col.Dir:   // 送受信方向
                    e.Value = CCmnDef.DIR_TYPE[simData.Dir];
                    break;
                case Col.Type:  // フレームタイプ
                    // Channel numbers below CCmnDef.CH.LIN are treated as CAN and the rest as LIN,
                    // where the type table depends on whether the entry is TX or RX.
                    if (simData.Ch < (Byte)CCmnDef.CH.LIN)
                    {
                        e.Value = CCmnDef.CAN_FRAME_TYPE[simData.Type];
                    }
                    else
                    {
                        if (simData.Dir == (Byte)CCmnDef.DIR.TX)
                        {
                            e.Value = CCmnDef.MASTER_SHORT_TYPE[simData.Type];
                        }
                        else
                        {
                            e.Value = CCmnDef.SLAVE_SHORT_TYPE[simData.Type];
                        }
                    }
                    break;
                case Col.Id:    // ID
                    if (simData.Ch < (Byte)CCmnDef.CH.LIN)
                    {
                        // For CAN, fExId picks Id[0] or Id[1] and the format at the same index:
                        // false gives 0, true gives 1.
                        index = Convert.ToByte(simData.fExId);
                        e.Value = simData.Id[index].ToString(CCmnDef.ID_FORMAT[index]);
                    }
                    else
                    {
                        // For LIN the last element of Id is shown, formatted with the ID_FORMAT
                        // entry at that same index.
                        index = simData.Id.Length - 1;        // LIN のIDの[index番目]
                        e.Value = simData.Id[index].ToString(CCmnDef.ID_FORMAT[index]);
                    }
                    break;
                case Col.Dlc:   // DLC
                    e.Value = simData.Dlc;
                    break;
                case Col.Data:   //  Data
                    // Stays empty for a CAN entry whose Type is not 0, so such rows show no data
                    // bytes.
                    value = "";
                    // CANの場合、リモートフレーム以外で表示
                    if (((simData.Ch < (Byte)CCmnDef.CH.LIN) && (simData.Type == 0))
                        || (simData.Ch >= (Byte)CCmnDef.CH.LIN))
                    {
                        // Shows Dlc bytes, each followed by a space; the XX and S mask bits decide
                        // the text: XX alone gives "XX", both give "**", anything else the hex
                        // value. Example: Dlc 2, Data {0x1A, 0x05}, masks {0, 0x200} gives
                        // "1A XX ". Data and DataMask must hold at least Dlc entries.
                        for (int i = simData.Dlc, j = 0; i > 0; i--, j++)
                        {
                            switch (simData.DataMask[j] & (Def.MASK_XX | Def.MASK_S))
                            {
                                case Def.MASK_XX: value = value + "XX" + ' '; break;
                                case Def.MASK_XX | Def.MASK_S: value = value + "**" + ' '; break;
                                default: value = value + simData.Data[j].ToString("X2") + ' '; break;
                            }
                        }
                    }
                    e.Value = value;
                    break;
                case Col.Cs:   //  CS
                    // The CS column has text only for LIN channels.
                    if (simData.Ch >= (Byte)CCmnDef.CH.LIN)
                    {
                        e.Value = CCmnDef.ST_CS_TYPE[simData.CsType];
                    }
                    else
                    {
                        e.Value = "";
                    }
                    break;
                case Col.Wait:   // Wait
                    // RX entries leave Wait blank; TX entries show TxWait.
                    if (simData.Dir == (Byte)CCmnDef.DIR.RX)
                    {
                        e.Value = String.Empty;
                    }
                    else
                    {
                        e.Value = simData.TxWait;
                    }
                    break;
                case Col.Label:     // Label
                    e.Value = simData.Label;
                    break;
            }
        }

        /***********************************************
            送受信有効変化時の処理
         ***********************************************/
        private void DirChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the two properties that decide whether Wait can be used; all other
            // property changes are ignored.
            if (e.PropertyName == "Dir" || e.PropertyName == "fEnDir")
            {
                // The sender is the object subscribed in the constructor, which is the cond
                // field's object.
                SimCond cond = (SimCond)sender;

                if (cond.fEnDir && (cond.Dir == (Byte)CCmnDef.DIR.TX))
                {
                    checkBoxWait.Enabled = true;
                }
                else
                {
                    checkBoxWait.Enabled = false;
                    checkBoxWait.Checked = false;
                }
            }
        }

        /***********************************************
            シム検索条件Wait入力時の処理
         ***********************************************/
        private void textBoxWait_Leave(object sender, EventArgs e)
        {
            // On leaving the Wait box, its text is normalized to a number from 0 to 60000.
            TextBox tb = (TextBox)sender;

            string sWait = tb.Text;

            ushort us;
            try
            {
                // Convert.ToUInt16 throws for empty, non-numeric, negative or above-65535 input,
                // all of which end up as 0, while 60001 to 65535 is clamped. Examples: "1500"
                // stays 1500, "61000" becomes 60000, "70000" and "abc" become 0.
                us = Convert.ToUInt16(sWait);
                if (60000 < us)
                {
                    us = 60000;
                }
            }
            catch (Exception)
            {
                us = 0;
            }

            // Writing the text back also pushes the normalized value into cond.TxWait through the
            // OnPropertyChanged binding.
            tb.Text = us.ToString();
        }

        /************************************************
            DataGridView初期化処理
         ************************************************/
        private void InitializeGrid()
        {
            // シム検索結果テーブル
            dataGridViewRes.VirtualMode = true;

            // 外観設定
            dataGridViewRes.BackgroundColor = Color.White;                                                      // テーブル背景色
            dataGridViewRes.AllowUserToAddRows = false;                                                         // ユーザ行追加設定
            dataGridViewRes.AllowUserToDeleteRows = false;                                                      // ユーザ行削除設定
            dataGridViewRes.AllowUserToOrderColumns = false;                                                    // 列並べ替え設定
            dataGridViewRes.AllowUserToResizeColumns = false;                                                   // 列リサイズ可否設定
            dataGridViewRes.AllowUserToResizeRows = false;                                                      // 行リサイズ可否設定
            dataGridViewRes.CellBorderStyle = DataGridViewCellBorderStyle.None;                                 // セルスタイル設定
            dataGridViewRes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;    // カラムヘッダー設定
            dataGridViewRes.ColumnHeadersVisible = true;
            dataGridViewRes.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;                 // セル選択背景色設定
            dataGridViewRes.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;                 // セル選択前景色設定
            dataGridViewRes.EnableHeadersVisualStyles = false;                                                  // カラムヘッダースタイル適用
            dataGridViewRes.Font = CCmnDef.DGV_FONT;                                                            // テーブルフォント
            dataGridViewRes.MultiSelect = false;                                                                // 複数行選択可否設定
            dataGridViewRes.ReadOnly = true;                                                                    // テーブル書き込み可否設定
            dataGridViewRes.RowHeadersWidth = 4;                                                                // 行ヘッダー幅
            dataGridViewRes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;      // 行ヘッダーの幅設定
            dataGridViewRes.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;                         // 行ヘッダー枠
            dataGridViewRes.RowHeadersDefaultCellStyle.BackColor = Color.WhiteSmoke;                            // 行ヘッダー背景色
            dataGridViewRes.RowHeadersDefaultCellStyle.SelectionBackColor = dataGridViewRes.RowHeadersDefaultCellStyle.BackColor;  // 行ヘッダー選択背景色
            dataGridViewRes.RowHeadersDefaultCellStyle.SelectionForeColor = dataGridViewRes.ForeColor;            // 行ヘッダー選択前景色
            dataGridViewRes.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;                          // テーブル改行

            dataGridViewRes.RowTemplate.Height = DGV_ROW_HEIGHT;                                                                // テーブル行の高さ設定
            dataGridViewRes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;                            // セル選択可否
            dataGridViewRes.ShowCellToolTips = false;                                                           // セルヒント表示可否
            dataGridViewRes.StandardTab = true;                                                                 // TABキー操作可否

            // ダブルバッファリングを設定（高速化対応）
            CCmnDef.DGV_PROP_INFO.SetValue(dataGridViewRes, true, null);

            // イベント登録
            dataGridViewRes.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridViewSim_CellValueNeeded);

            // Adds the columns in Col order; the No. column is right-aligned and gets selection
            // colors from CCmnDef's grid colors, while Ch, Cs and Data get left padding.
            for (int col = 0; col < COL_LEN; col++)
            {
                // カラム追加
                dataGridViewRes.Columns.Add(COL_NAME[col], COL_TEXT[col]);
                if (col == (Int32)Col.Num)
                {
                    // 列設定（インデックス）
                    dataGridViewRes.Columns[col].MinimumWidth = COL_WIDTH[col];
                    dataGridViewRes.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewRes.Columns[col].DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_BACKCOLOR;
                    dataGridViewRes.Columns[col].DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_FORECOLOR;
                }
                else if ((Int32)Col.Ch == col)
                {
                    dataGridViewRes.Columns[col].DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
                }
                else if ((Int32)Col.Cs == col)
                {
                    dataGridViewRes.Columns[col].DefaultCellStyle.Padding = new Padding(4, 0, 0, 0);
                }
                else if ((Int32)Col.Data == col)
                {
                    dataGridViewRes.Columns[col].DefaultCellStyle.Padding = new Padding(4, 0, 0, 0);
                }
                // Width applies to every column; for No. the same value is also its minimum width.
                dataGridViewRes.Columns[col].Width = COL_WIDTH[col];                                        // 幅
                dataGridViewRes.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;             // ソート設定
            }

            // resNum is still 0 here, so the grid starts empty.
            UpdateDgv();
        }

        /************************************************
            DataGridView更新処理
         ************************************************/
        private void UpdateDgv()
        {
            // In virtual mode this row count is all the grid stores; cell text comes from
            // dataGridViewSim_CellValueNeeded.
            dataGridViewRes.RowCount = resNum;
        }

        /// <summary>
        /// Clears the caller's selection, makes the matching row the first displayed row of the
        /// caller's grid and selects it; idx must be a valid index into resIdxList.
        /// </summary>
        private void displayOrgSimData(int idx)
        {
            orgDgv.ClearSelection();
            orgDgv.FirstDisplayedScrollingRowIndex = resIdxList[idx];
            orgDgv.Rows[resIdxList[idx]].Selected = true;
        }
    }
}
