/*
 * Implements a log search dialog over an existing log grid, driven by a status combo box and a
 * hosted WPF condition control bound to the supplied Cond object. On Find, rows 0 to
 * orgDgv.RowCount-1 are fetched through CCmnDef.GetLog and kept either by exact status text or,
 * for send/receive messages, by PkgInfo.match against the condition. Hits are stored in resList,
 * with resIdxList holding the matching original row index at the same position and resNum their
 * count. The virtual-mode result grid draws cells from resList, and selecting a result row scrolls
 * and selects the corresponding row in the original grid through resIdxList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
    /// <summary>
    /// ログ検索ダイアログクラス
    /// </summary>
    public class DlgLogFind : Form
    {
        // 検索条件情報
        private Cond cond = null;

        // 検索結果リスト
        private List<CCmnDef.LOG> resList = new List<CCmnDef.LOG>();

        // 検索結果IDXリスト
        private List<int> resIdxList = new List<int>();

        // ログファイルデータのデータグリッドビュー
        private DataGridView orgDgv = null;

        // ログファイル設定情報
        private CLogSettings.CONF conf;

        // 検索結果数
        private int resNum = 0;

        // 検索結果文字列（初期値）
        private string resString;

        // デザイナ用コンポーネント
        private IContainer components;
        /// <summary>
        /// Controls created and laid out by InitializeComponent; they are null until it runs, so
        /// nothing in the constructor may touch them before that call.
        /// </summary>
        private ContextMenuStrip contextMenuStripform;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private GroupBox groupBoxData;
        private ComboBox comboBoxStatus;
        /// <summary>
        /// Hosts condViewControl, whose check boxes and values are edited through its DataContext,
        /// the cond object used by the send/receive search.
        /// </summary>
        private ElementHost elementHost1;
        private CondViewControl condViewControl;
        private TextBox textBoxRes;
        private Label labelResult;
        private GroupBox groupBoxResultLine;
        private DataGridView dataGridViewRes;
        private Button buttonClose;
        private Button buttonFind;
        private Label label5;
        private Label labelCondTitle;
        private GroupBox groupBoxCondTitleLine;
        private Label label2;
        private CheckBox checkBoxStatus;
        private FlowLayoutPanel flowLayoutPanelCondTitleMsg;
        private Panel panelCondTitle;
        private Panel panelCondMsg;
        private Panel panelStatus;
        private FlowLayoutPanel flowLayoutPanelCondData;
        private FlowLayoutPanel flowLayoutPanelCondAll;
        private Panel panelButton;
        private Panel panelResult;
        private FlowLayoutPanel flowLayoutPanelResultPanel;
        private FlowLayoutPanel flowLayoutPanelResult;
        private FlowLayoutPanel flowLayoutPanelAll;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="findCond">検索条件情報</param>
        /// <param name="dgv">ログファイルデータのデータグリッドビュー</param>
        /// <param name="logConf">ログファイル設定情報</param>
        public DlgLogFind(Cond findCond, DataGridView dgv, CLogSettings.CONF logConf)
        {
            // Must come first: the assignments below use condViewControl, comboBoxStatus and
            // labelResult, which only exist once InitializeComponent has run.
            InitializeComponent();
            this.cond = findCond;
            // Only RowCount, column visibility, selection and scrolling of this grid are used; row
            // contents for the search come from CCmnDef.GetLog, not from its cells.
            this.orgDgv = dgv;
            this.conf = logConf;

            // ダイアログの属性を指定
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox     = false;
            this.MinimizeBox     = false;
            this.ShowInTaskbar   = false;
            this.StartPosition   = FormStartPosition.CenterParent;

            // 検索条件情報との紐づけ
            this.condViewControl.DataContext = this.cond;

            // コンボボックスの初期化
            CCmnDef.PrepareComboBox(this.comboBoxStatus, CCmnDef.LIN_STATUS);
            // Moving from no selection to index 0 raises SelectedIndexChanged, whose handler is
            // already wired, so the channel box starts checked and the condition control enabled.
            this.comboBoxStatus.SelectedIndex = 0;

            // 検索結果文字のバックアップ
            this.resString = this.labelResult.Text;
        }

        /// <summary>
        /// ログ検索ダイアログ読込み処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgLogFind_Load(object sender, EventArgs e)
        {
            // ログ用データグリッドビューの初期化
            InitDataGridViewLog();

            // ダイアログタイトルの設定
            Text = CMultiLang.GetCultureString("TITLE_DLG_LOG_FIND");
        }
        
        /// <summary>
        /// 貼り付け処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With an empty PkgInfoList the paste does nothing; cond is passed by ref, so Copy may
            // fill it or assign it.
            if (Program.PkgInfoList.Count > 0)
            {
                // 最初に表示した送受信メッセージ情報を貼り付け
                CCmnDef.Copy(Program.PkgInfoList[0], ref cond);

                // 検索対象未設定項目を有効に設定
                cond.setAllEnable();
            }
        }
        
        /// <summary>
        /// ステータスコンボボックス変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is LIN_STATUS[0], the send/receive message status, the only case in which
            // buttonFind evaluates the message conditions in cond.
            if (this.comboBoxStatus.SelectedIndex == 0)
            {
                // 送受メッセージを選択した場合、
                // チャネルのみ、有効化して活性化
                this.condViewControl.chCheckBox.IsChecked
                    = true;
                // Only the channel box is forced on here; the other six boxes keep whatever state
                // they had before a non-zero status cleared them.
                this.condViewControl.IsEnabled
                    = true;
            }
            else
            {
                // 送受メッセージ以外を選択した場合、
                // 全チェックボックスをfalse、非活性化
                this.condViewControl.chCheckBox.IsChecked
                    = false;
                // With another status selected, buttonFind compares only the status text, so every
                // condition box is cleared and the whole control disabled.
                this.condViewControl.csCheckBox.IsChecked
                    = false;
                this.condViewControl.dirCheckBox.IsChecked
                    = false;
                this.condViewControl.typeCheckBox.IsChecked
                    = false;
                this.condViewControl.idCheckBox.IsChecked
                    = false;
                this.condViewControl.dlcCheckBox.IsChecked
                    = false;
                this.condViewControl.dataCheckBox.IsChecked
                    = false;
                this.condViewControl.IsEnabled
                    = false;
            }
        }

        /// <summary>
        /// 検索結果ログ用データグリッドビュー値要求イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewRes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid is in virtual mode, so it asks for each visible cell; row N of the result
            // grid is resList[N].
            int row = e.RowIndex;

            // 行が指定行数以上の場合は表示しない
            if (row >= this.resNum)
            {
                // resNum always equals resList.Count after a search, so this keeps the index
                // inside resList; e.Value stays unset and the cell shows empty.
                return;
            }

            // データ登録を行う
            CCmnDef.LOG log = this.resList[row];

            // LINステータスの添え字検索
            int statusIdx = 0;
            // An empty status keeps index 0 and is shown as a send/receive message; a status not
            // found in LIN_STATUS gives -1 from IndexOf.
            if (log.LinStatus != string.Empty)
            {
                statusIdx = System.Array.IndexOf(CCmnDef.LIN_STATUS, log.LinStatus);
            }

            // Each status index hides some columns by leaving e.Value unset: type shows only for
            // 0, ID is hidden for 1 to 4, DLC and data for 2 to 6, checksum for 2 to 7. Example:
            // index 5 shows time, channel, direction, ID and status only; index -1 shows
            // everything except type, with a bare checksum.
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Value = log.Time;     // 時刻
                    break;
                case 1:
                    e.Value = log.TimeDt;   // 日時
                    break;
                case 2:
                    e.Value = log.Ch;       // チャネル
                    break;
                case 3:
                    e.Value = log.Dir;      // 送受
                    break;
                case 4:
                    if (statusIdx == 0)
                    {
                        e.Value = log.Type;     // タイプ
                    }
                    break;
                case 5:
                    if (!(1 <= statusIdx && statusIdx <= 4))
                    {
                        e.Value = log.Id;       // ID
                    }
                    break;
                case 6:
                    if (!(2 <= statusIdx && statusIdx <= 6))
                    {
                        e.Value = log.Dlc;      // DLC
                    }
                    break;
                case 7:
                    if (!(2 <= statusIdx && statusIdx <= 6))
                    {
                        string str = "";
                        // Each element of Data is appended followed by one space, so two elements
                        // give "a b " with a trailing space, and an empty array gives an empty
                        // string.
                        for (int i = 0; i < log.Data.Length; i++)
                        {
                            str = str
                                + log.Data[i]
                                + " ";
                        }
                        e.Value = str;          // データ
                    }
                    break;
                case 8:
                    if (!(2 <= statusIdx && statusIdx <= 7))
                    {
                        // 送受メッセージ(0)の場合のみ、checksum種別を表示
                        // それ以外は、checksum値のみ表示
                        if (statusIdx == 0)
                        {
                            // LinCsType is matched against CHECKSUM_TYPE by position and the label
                            // at the same position of ST_CS_TYPE is appended; a type matching
                            // neither leaves the cell empty even when a checksum value exists.
                            if (log.LinCsType == CCmnDef.CHECKSUM_TYPE[0])
                            {
                                e.Value = log.LinChecksum + "(" + CCmnDef.ST_CS_TYPE[0] + ")";
                            }
                            else if (log.LinCsType == CCmnDef.CHECKSUM_TYPE[1])
                            {
                                e.Value = log.LinChecksum + "(" + CCmnDef.ST_CS_TYPE[1] + ")";
                            }
                            else
                            {
                                e.Value = "";
                            }
                        }
                        else
                        {
                            e.Value = log.LinChecksum;      // チェックサム
                        }
                        
                    }
                    break;
                case 9:
                    {
                        // Start and stop marker rows get a blank status; otherwise an empty status
                        // is shown as LIN_STATUS[0], the same reading the search and column masks
                        // use.
                        if (log.Ch == "[Start]" || log.Ch == "[Stop]")
                        {
                            // ステータス欄に表示なし
                            e.Value = "";
                        }
                        else
                        {
                            if (log.LinStatus == string.Empty)
                            {
                                // 無入力の場合は先頭のステータス固定
                                e.Value = CCmnDef.LIN_STATUS[0];
                            }
                            else
                            {
                                e.Value = log.LinStatus;        // ステータス
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 検索クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            // 検索結果数を初期化
            this.resNum = 0;
            // Lists are cleared and RowCount dropped to 0 before scanning, so the grid asks for no
            // rows while resList is being rebuilt and stale rows disappear even when nothing is
            // found.
            this.resList.Clear();
            this.resIdxList.Clear();
            // 検索対象件数文字列をクリア
            this.textBoxRes.Text
                = "";

            // 検索結果をグリッドに反映
            UpdateDgv();

            // 検索条件を取得
            int statusIdx = this.comboBoxStatus.SelectedIndex;

            // 検索処理...送受以外
            if (statusIdx > 0) {
                // 条件の検索
                for (int i = 0; i < this.orgDgv.RowCount; i++)
                {
                    // LOG行取得
                    CCmnDef.LOG log = CCmnDef.GetLog(this.conf.fFixed, i);
                    // The combo index is used directly as an index into LIN_STATUS, the array the
                    // combo was filled from in the constructor, so item order and array order must
                    // stay the same.
                    if (log.LinStatus == CCmnDef.LIN_STATUS[statusIdx])
                    {
                        // Both lists grow together, so result row k maps to original row
                        // resIdxList[k]; resNum counts them.
                        this.resList.Add(log);
                        this.resIdxList.Add(i);
                        this.resNum++;
                    }
                }
            }
            // 検索処理...送受
            else
            {
                // 条件の検索
                for (int i = 0; i < this.orgDgv.RowCount; i++)
                {
                    // LOG行取得
                    CCmnDef.LOG log = CCmnDef.GetLog(this.conf.fFixed, i);
                    // Only rows whose status is empty or LIN_STATUS[0] reach the condition match;
                    // every other status is skipped here.
                    if (log.LinStatus != string.Empty
                        && log.LinStatus != CCmnDef.LIN_STATUS[0])
                    {
                        // 送受メッセージ以外は以降の処理はしない
                        continue;
                    }
                    // A row whose PkgInfo construction or match throws is left out of the results
                    // and the scan carries on with the next row.
                    try
                    {
                        PkgInfo pkg = new PkgInfo(log);

                        // 受信欄にターミネーションが表示されているものは対象外とする。
                        if (pkg.Ch == 255)
                        {
                            continue;
                        }

                        // cond holds the values edited in condViewControl via its DataContext.
                        if (pkg.match(cond))
                        {
                            this.resList.Add(log);
                            this.resIdxList.Add(i);
                            this.resNum++;
                        }
                    }
                    catch
                    {

                    }
                }
            }

            // 検索結果をグリッドに反映
            UpdateDgv();

            if (this.resNum > 0)
            {
                // データグリッドビューフォーカス設定
                this.dataGridViewRes.Focus();

                // 検索結果データグリッドビュー先頭行の検索結果データを反映
                this.dataGridViewRes.ClearSelection();
                // Selected does not move CurrentRow, which SelectionChanged reads, so
                // displayOrgLog(0) is called directly to make the original grid show the first
                // hit.
                this.dataGridViewRes.Rows[0].Selected = true;
                displayOrgLog(0);

                // 検索結果カウンタの反映
                this.labelResult.Text
                    = resString + "[　" + this.resNum.ToString() + "　]  ";

                // 検索対象件数文字列に「○○件」を追記
                this.textBoxRes.Text
                    = CMultiLang.GetCultureString("MSG_FOUND")
                        + this.resNum.ToString();
            }
            else
            {
                // 検索結果カウンタの反映
                this.labelResult.Text
                    = resString + "[　" + this.resNum.ToString() + "　]  ";

                // 「該当なし」のメッセージを表示
                CCmnDef.DispMessage(
                    CMultiLang.GetCultureString("MSG_NOT_FOUND"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, this);
            }
        }

        /// <summary>
        /// 終了クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // ダイアログを閉じる
            Close();
        }

        /// <summary>
        /// 選択行変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewRes_SelectionChanged(object sender, EventArgs e)
        {
            // Before any hit exists, for example while RowCount is reset to 0, there are no
            // entries in resIdxList to map, so selection changes are ignored.
            if (this.resList.Count == 0)
            {
                return;
            }

            // 選択行取得
            if (dataGridViewRes.CurrentRow == null)
            {
                return;
            }
            // CurrentRow is used rather than the selected rows; with full-row, single selection
            // these agree after a click or key move.
            int row = dataGridViewRes.CurrentRow.Index;

            // ログファイルデータのデータグリッドビューの選択行表示
            displayOrgLog(row);
        }
        
        #region 関数

        /// <summary>
        /// ログ用データグリッドビューの初期化
        /// </summary>
        private void InitDataGridViewLog()
        {
            // 検索結果用データグリッドビュー設定
            DataGridView dgv = this.dataGridViewRes;
            // Virtual mode makes the grid pull cell values from CellValueNeeded; the row count is
            // set only through UpdateDgv.
            dgv.VirtualMode                 = true;
            dgv.BackgroundColor             = Color.White;
            dgv.AllowUserToAddRows          = false;
            dgv.AllowUserToDeleteRows       = false;
            dgv.AllowUserToOrderColumns     = false;
            dgv.AllowUserToResizeColumns    = false;
            dgv.AllowUserToResizeRows       = false;
            dgv.CellBorderStyle             = DataGridViewCellBorderStyle.None;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
            dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
            dgv.EnableHeadersVisualStyles   = false;
            dgv.Font                        = CCmnDef.DGV_FONT;
            dgv.MultiSelect                 = false;
            dgv.ReadOnly                    = true;
            dgv.RowHeadersVisible           = false;
            dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Overrides the designer's fixed row height of 21 with the font height plus 2 pixels.
            dgv.RowTemplate.Height          = dgv.Font.Height + 2;
            dgv.SelectionMode               = DataGridViewSelectionMode.FullRowSelect;
            // The designer does not wire CellValueNeeded; Load runs this once per dialog instance,
            // so the handler is attached once.
            dgv.CellValueNeeded             += new System.Windows.Forms.DataGridViewCellValueEventHandler(dataGridViewRes_CellValueNeeded);
            dgv.ShowCellToolTips            = false;
            dgv.StandardTab                 = true;

            // カラム生成
            dgv.Columns.Clear();
            // Creates one column fewer than LOG_COL_LEN; CellValueNeeded fills by position for
            // indices 0 to 9, so this column order must follow LOG_COL_NAME.
            for (int i = 0; i < CCmnDef.LOG_COL_LEN - 1; i++)
            {
                dgv.Columns.Add(CCmnDef.LOG_COL_NAME[i], CCmnDef.LOG_COL_TEXT[i]);
                dgv.Columns[i].Width    = CCmnDef.LOG_COL_WIDTH[i];
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgv.Columns[i].DefaultCellStyle.Padding = new Padding(3, 0, 3, 0);
                // Time and date-time columns are right aligned; DLC (6) and data (7) replace the
                // default 3/3 padding with their own left padding.
                if (i == 0 || 1 == i)
                {
                    dgv.Columns[i].HeaderCell.Style.Alignment
                        = DataGridViewContentAlignment.MiddleRight;
                    dgv.Columns[i].DefaultCellStyle.Alignment
                        = DataGridViewContentAlignment.MiddleRight;
                }
                else if (6 == i)
                {
                    dgv.Columns[i].DefaultCellStyle.Padding
                        = new Padding(10, 0, 0, 0);
                }
                else if (7 == i)
                {
                    dgv.Columns[i].DefaultCellStyle.Padding
                        = new Padding(4, 0, 0, 0);
                }
            }
            // 時刻/日時の表示状態をログファイルデータに合わせる
            dgv.Columns[1].Visible
                = this.orgDgv.Columns[1].Visible;     /* 日時表示状態 */
            // Visibility is copied once on load; later changes in the original grid are not
            // reflected here until the dialog is opened again.
            dgv.Columns[0].Visible
                = this.orgDgv.Columns[0].Visible;     /* 時刻表示状態 */
            // Sets, through reflection, the property described by CCmnDef.DGV_PROP_INFO to true on
            // the result grid.
            CCmnDef.DGV_PROP_INFO.SetValue(dgv, true, null);
        }

        /// <summary>
        /// 検索結果をデータグリッドビュー用に更新
        /// </summary>
        private void UpdateDgv()
        {
            // In virtual mode RowCount alone decides how many rows exist; setting it to 0 removes
            // all result rows.
            dataGridViewRes.RowCount = this.resNum;
        }

        /// <summary>
        /// ログファイルデータのデータグリッドビューの選択行表示
        /// </summary>
        /// <param name="idx">表示対象行インデックス</param>
        private void displayOrgLog(int idx)
        {
            // idx must be below resIdxList.Count; the original row is scrolled to the top of the
            // view and then made the only selected row.
            orgDgv.ClearSelection();
            orgDgv.FirstDisplayedScrollingRowIndex = this.resIdxList[idx];
            orgDgv.Rows[this.resIdxList[idx]].Selected = true;
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースを解放
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu; the other controls are released through the form's
            // own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLogFind));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripform = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelCondData = new System.Windows.Forms.FlowLayoutPanel();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.checkBoxStatus = new System.Windows.Forms.CheckBox();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.condViewControl = new CondViewControl();
            this.buttonFind = new System.Windows.Forms.Button();
            this.textBoxRes = new System.Windows.Forms.TextBox();
            this.labelResult = new System.Windows.Forms.Label();
            this.groupBoxResultLine = new System.Windows.Forms.GroupBox();
            this.dataGridViewRes = new System.Windows.Forms.DataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.labelCondTitle = new System.Windows.Forms.Label();
            this.groupBoxCondTitleLine = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanelCondTitleMsg = new System.Windows.Forms.FlowLayoutPanel();
            this.panelCondTitle = new System.Windows.Forms.Panel();
            this.panelCondMsg = new System.Windows.Forms.Panel();
            this.flowLayoutPanelCondAll = new System.Windows.Forms.FlowLayoutPanel();
            this.panelButton = new System.Windows.Forms.Panel();
            this.panelResult = new System.Windows.Forms.Panel();
            this.flowLayoutPanelResultPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelResult = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanelAll = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStripform.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.flowLayoutPanelCondData.SuspendLayout();
            this.panelStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).BeginInit();
            this.flowLayoutPanelCondTitleMsg.SuspendLayout();
            this.panelCondTitle.SuspendLayout();
            this.panelCondMsg.SuspendLayout();
            this.flowLayoutPanelCondAll.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.flowLayoutPanelResult.SuspendLayout();
            this.flowLayoutPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripform
            // 
            this.contextMenuStripform.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteToolStripMenuItem});
            this.contextMenuStripform.Name = "contextMenuStripform";
            resources.ApplyResources(this.contextMenuStripform, "contextMenuStripform");
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::ViCSiM.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBoxData
            // 
            resources.ApplyResources(this.groupBoxData, "groupBoxData");
            this.groupBoxData.Controls.Add(this.flowLayoutPanelCondData);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.TabStop = false;
            // 
            // flowLayoutPanelCondData
            // 
            resources.ApplyResources(this.flowLayoutPanelCondData, "flowLayoutPanelCondData");
            this.flowLayoutPanelCondData.Controls.Add(this.panelStatus);
            this.flowLayoutPanelCondData.Controls.Add(this.elementHost1);
            this.flowLayoutPanelCondData.Name = "flowLayoutPanelCondData";
            // 
            // panelStatus
            // 
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Controls.Add(this.checkBoxStatus);
            this.panelStatus.Controls.Add(this.comboBoxStatus);
            this.panelStatus.Name = "panelStatus";
            // 
            // checkBoxStatus
            // 
            resources.ApplyResources(this.checkBoxStatus, "checkBoxStatus");
            this.checkBoxStatus.Checked = true;
            this.checkBoxStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStatus.Name = "checkBoxStatus";
            this.checkBoxStatus.UseVisualStyleBackColor = true;
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxStatus, "comboBoxStatus");
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatus_SelectedIndexChanged);
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = this.condViewControl;
            // 
            // buttonFind
            // 
            resources.ApplyResources(this.buttonFind, "buttonFind");
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // textBoxRes
            // 
            this.textBoxRes.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxRes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxRes, "textBoxRes");
            this.textBoxRes.Name = "textBoxRes";
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // groupBoxResultLine
            // 
            resources.ApplyResources(this.groupBoxResultLine, "groupBoxResultLine");
            this.groupBoxResultLine.Name = "groupBoxResultLine";
            this.groupBoxResultLine.TabStop = false;
            // 
            // dataGridViewRes
            // 
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewRes.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridViewRes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridViewRes, "dataGridViewRes");
            this.dataGridViewRes.Name = "dataGridViewRes";
            this.dataGridViewRes.RowTemplate.Height = 21;
            this.dataGridViewRes.SelectionChanged += new System.EventHandler(this.dataGridViewRes_SelectionChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // labelCondTitle
            // 
            resources.ApplyResources(this.labelCondTitle, "labelCondTitle");
            this.labelCondTitle.Name = "labelCondTitle";
            // 
            // groupBoxCondTitleLine
            // 
            resources.ApplyResources(this.groupBoxCondTitleLine, "groupBoxCondTitleLine");
            this.groupBoxCondTitleLine.Name = "groupBoxCondTitleLine";
            this.groupBoxCondTitleLine.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // flowLayoutPanelCondTitleMsg
            // 
            resources.ApplyResources(this.flowLayoutPanelCondTitleMsg, "flowLayoutPanelCondTitleMsg");
            this.flowLayoutPanelCondTitleMsg.Controls.Add(this.panelCondTitle);
            this.flowLayoutPanelCondTitleMsg.Name = "flowLayoutPanelCondTitleMsg";
            // 
            // panelCondTitle
            // 
            resources.ApplyResources(this.panelCondTitle, "panelCondTitle");
            this.panelCondTitle.Controls.Add(this.labelCondTitle);
            this.panelCondTitle.Controls.Add(this.groupBoxCondTitleLine);
            this.panelCondTitle.Name = "panelCondTitle";
            // 
            // panelCondMsg
            // 
            resources.ApplyResources(this.panelCondMsg, "panelCondMsg");
            this.panelCondMsg.Controls.Add(this.label2);
            this.panelCondMsg.Controls.Add(this.label5);
            this.panelCondMsg.Name = "panelCondMsg";
            // 
            // flowLayoutPanelCondAll
            // 
            resources.ApplyResources(this.flowLayoutPanelCondAll, "flowLayoutPanelCondAll");
            this.flowLayoutPanelCondAll.Controls.Add(this.flowLayoutPanelCondTitleMsg);
            this.flowLayoutPanelCondAll.Controls.Add(this.panelCondMsg);
            this.flowLayoutPanelCondAll.Controls.Add(this.groupBoxData);
            this.flowLayoutPanelCondAll.Name = "flowLayoutPanelCondAll";
            // 
            // panelButton
            // 
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Controls.Add(this.buttonFind);
            this.panelButton.Controls.Add(this.buttonClose);
            this.panelButton.Controls.Add(this.textBoxRes);
            this.panelButton.Name = "panelButton";
            // 
            // panelResult
            // 
            resources.ApplyResources(this.panelResult, "panelResult");
            this.panelResult.Controls.Add(this.labelResult);
            this.panelResult.Controls.Add(this.groupBoxResultLine);
            this.panelResult.Name = "panelResult";
            // 
            // flowLayoutPanelResultPanel
            // 
            resources.ApplyResources(this.flowLayoutPanelResultPanel, "flowLayoutPanelResultPanel");
            this.flowLayoutPanelResultPanel.Name = "flowLayoutPanelResultPanel";
            // 
            // flowLayoutPanelResult
            // 
            resources.ApplyResources(this.flowLayoutPanelResult, "flowLayoutPanelResult");
            this.flowLayoutPanelResult.Controls.Add(this.panelButton);
            this.flowLayoutPanelResult.Controls.Add(this.panelResult);
            this.flowLayoutPanelResult.Controls.Add(this.dataGridViewRes);
            this.flowLayoutPanelResult.Name = "flowLayoutPanelResult";
            // 
            // flowLayoutPanelAll
            // 
            resources.ApplyResources(this.flowLayoutPanelAll, "flowLayoutPanelAll");
            this.flowLayoutPanelAll.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanelAll.Controls.Add(this.flowLayoutPanelCondAll);
            this.flowLayoutPanelAll.Controls.Add(this.flowLayoutPanelResult);
            this.flowLayoutPanelAll.Name = "flowLayoutPanelAll";
            // 
            // DlgLogFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelAll);
            this.ContextMenuStrip = this.contextMenuStripform;
            this.Controls.Add(this.flowLayoutPanelResultPanel);
            this.KeyPreview = true;
            this.Name = "DlgLogFind";
            this.Load += new System.EventHandler(this.DlgLogFind_Load);
            this.contextMenuStripform.ResumeLayout(false);
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxData.PerformLayout();
            this.flowLayoutPanelCondData.ResumeLayout(false);
            this.flowLayoutPanelCondData.PerformLayout();
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewRes)).EndInit();
            this.flowLayoutPanelCondTitleMsg.ResumeLayout(false);
            this.flowLayoutPanelCondTitleMsg.PerformLayout();
            this.panelCondTitle.ResumeLayout(false);
            this.panelCondTitle.PerformLayout();
            this.panelCondMsg.ResumeLayout(false);
            this.panelCondMsg.PerformLayout();
            this.flowLayoutPanelCondAll.ResumeLayout(false);
            this.flowLayoutPanelCondAll.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.panelButton.PerformLayout();
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
            this.flowLayoutPanelResult.ResumeLayout(false);
            this.flowLayoutPanelResult.PerformLayout();
            this.flowLayoutPanelAll.ResumeLayout(false);
            this.flowLayoutPanelAll.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
