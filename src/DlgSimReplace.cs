/*
 * Implements a find-and-replace dialog over simulation rows that the caller owns and shows in a
 * DataGridView, where grid row i is orgSimList[i]. Two SimCond objects are data-bound to the
 * controls: the find condition and the replacement values. Their PropertyChanged handlers keep the
 * wait checkbox and the checksum list consistent, and edits to the find condition mark the result
 * list stale. FindAndReplace rebuilds the list of matching row indexes when it is stale, then
 * steps through it across clicks using resIdx and preEvent. Replace All rescans and rewrites every
 * match at once. Both replace paths call CCmnDef.UpdatePROJFS after changing rows.
 */
namespace ViCSiM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class DlgSimReplace : Form
    {
        /// <summary>
        /// Parallel tables: index k of COL_TEXT, COL_WIDTH and COL_NAME describes the same column,
        /// in the order of the Col enum, ten entries each.
        /// </summary>
        private readonly string[] COL_TEXT = new string[] { "No.", "Dir", "Ch", "Type", "ID", "DLC", "Data", "CS", "Wait", "Label" };
        private readonly int[] COL_WIDTH = new int[] { 40, 30, 40,  70, 70, 30, 175, 25, 50, 158 };

        private static readonly string[] COL_NAME = new string[]{
            "colNum", "colDir", "colCh", "colType", "colId", "colDlc", "colData", "colCs", "colWait", "colLabel",
        };

        private enum Col : int
        {
            Num, Dir, Ch, Type, Id, Dlc, Data, Cs, Wait, Label,
        }

        /// <summary>
        /// Equals 10, the number of entries in COL_NAME.
        /// </summary>
        private readonly int COL_LEN = COL_NAME.Length;

        /// <summary>
        /// Starts true so the first Find or Replace builds the result list. It is set true again by
        /// any find-condition edit, by the end of a search and by Replace All, which forces a fresh
        /// scan from the grid's current row.
        /// </summary>
        private bool condChanged = true;

        private const int DGV_ROW_HEIGHT = 18;

        private readonly Color DGV_INDEX_FORECOLOR = Color.FromArgb(43, 145, 175);
        private readonly Color DGV_SIM_BACKCOLOR = Color.FromArgb(255, 238, 98);
        private readonly Color DGV_SIM_FORECOLOR = Color.Black;
        private readonly Color DGV_BREAK_FORECOLOR = Color.Red;
        private readonly Color DGV_DISABLE_FORECOLOR = Color.Silver;

        /// <summary>
        /// Caller-supplied objects, kept after close. cond is matched against rows, and repOpt
        /// supplies the values written into matched rows.
        /// </summary>
        private SimCond cond;
        private SimCond repOpt;
        /// <summary>
        /// resList and resIdxList are filled in the same order: a matched SIM_DATA and its grid row
        /// index. resNum counts the matches.
        /// </summary>
        private List<CLogSim.SIM_DATA> resList = new List<CLogSim.SIM_DATA>();
        private List<int> resIdxList = new List<int>();
        private int counter;
        private int resNum;
        /// <summary>
        /// Position in resIdxList of the match being shown, not a grid row number.
        /// </summary>
        private int resIdx;
        private const int EVENT_NON = 0;
        private const int EVENT_FIND = 1;
        private const int EVENT_REPL = 2;
        /// <summary>
        /// The last action, EVENT_FIND or EVENT_REPL, or EVENT_NON right after a rebuild. Find
        /// advances resIdx only when an earlier action has already displayed the current match.
        /// </summary>
        private int preEvent;

        /// <summary>
        /// The scan loops use orgDgv.RowCount as their bound while indexing orgSimList, so the list
        /// needs at least as many items as the grid has rows.
        /// </summary>
        private DataGridView orgDgv;
        /// <summary>
        /// Row the search started from. The end-of-search branch reselects it.
        /// </summary>
        private int orgIdx;
        private List<CLogSim.SIM_DATA> orgSimList;

        public DlgSimReplace(SimCond findCond, SimCond replaceOption, int currentRow, List<CLogSim.SIM_DATA> simList, DataGridView dgv)
        {
            InitializeComponent();

            this.cond = findCond;
            this.repOpt = replaceOption;
            this.orgSimList = simList;
            this.orgDgv = dgv;
            this.orgIdx = currentRow;
            // These subscriptions are removed in DlgSimReplace_FormClosed; the caller keeps both
            // SimCond objects.
            this.cond.PropertyChanged += this.condDirChanged;
            this.repOpt.PropertyChanged += this.repOptDirChanged;

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.preEvent = EVENT_NON;
            this.condViewControl.DataContext = this.cond;
            this.checkBoxCondE.DataBindings.Add("Checked", this.cond, "fSimDataEnable", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // Each Enabled binding makes a control follow its checkbox, so the value box is usable
            // only while its filter is ticked.
            this.comboBoxCondE.DataBindings.Add("Enabled", this.checkBoxCondE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // This binding has formatting enabled and the default update mode, so the value is
            // written back on validation rather than on every change.
            this.comboBoxCondE.DataBindings.Add("SelectedIndex", this.cond, "fEnable", true);
            this.checkBoxCondWait.DataBindings.Add("Checked", this.cond, "fEnWait", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.checkBoxCondLabel.DataBindings.Add("Checked", this.cond, "fEnLabel", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // With formatting enabled, a null value shows as an empty string.
            this.textBoxCondWait.DataBindings.Add("Text", this.cond, "TxWait", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.textBoxCondLabel.DataBindings.Add("Text", this.cond, "Label", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.textBoxCondWait.DataBindings.Add("Enabled", this.checkBoxCondWait, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.textBoxCondLabel.DataBindings.Add("Enabled", this.checkBoxCondLabel, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);

            // Repeats the bindings above for the replacement values, using the second set of
            // controls.
            this.replaceViewControl.DataContext = this.repOpt;
            this.checkBoxRepE.DataBindings.Add("Checked", this.repOpt, "fSimDataEnable", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.comboBoxRepE.DataBindings.Add("Enabled", this.checkBoxRepE, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.comboBoxRepE.DataBindings.Add("SelectedIndex", this.repOpt, "fEnable", true);
            this.checkBoxRepWait.DataBindings.Add("Checked", this.repOpt, "fEnWait", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.checkBoxRepLabel.DataBindings.Add("Checked", this.repOpt, "fEnLabel", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.textBoxRepWait.DataBindings.Add("Text", this.repOpt, "TxWait", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.textBoxRepLabel.DataBindings.Add("Text", this.repOpt, "Label", true, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            this.textBoxRepWait.DataBindings.Add("Enabled", this.checkBoxRepWait, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
            this.textBoxRepLabel.DataBindings.Add("Enabled", this.checkBoxRepLabel, "Checked", false, DataSourceUpdateMode.OnPropertyChanged, false);
        }

        /// <summary>
        /// Direction and type are forced on in both conditions, and their checkboxes are locked, so
        /// every match and replacement compares them. Wait is offered only when Dir is 1; otherwise
        /// the wait filter is cleared.
        /// </summary>
        private void DlgSimReplace_Load(object sender, EventArgs e)
        {
            this.cond.fEnDir = true;
            this.cond.fEnType = true;
            this.condViewControl.dirCheckBox.IsEnabled = false;
            this.condViewControl.typeCheckBox.IsEnabled = false;
            if (this.cond.Dir == 1)
            {
                this.checkBoxCondWait.Enabled = true;
            }
            else
            {
                this.checkBoxCondWait.Enabled = false;
                this.checkBoxCondWait.Checked = false;
            }


            this.repOpt.fEnDir = true;
            this.repOpt.fEnType = true;
            this.replaceViewControl.dirCheckBox.IsEnabled = false;
            this.replaceViewControl.typeCheckBox.IsEnabled = false;
            if (this.repOpt.Dir == 1)
            {
                this.checkBoxRepWait.Enabled = true;
            }
            else
            {
                this.checkBoxRepWait.Enabled = false;
                this.checkBoxRepWait.Checked = false;
            }

            // A one-shot 150 ms timer: timer_Tick fills both checksum lists once after loading and
            // stops itself.
            timer.Interval = 150;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.setCondCsComboBox(this.cond);
            this.setRptCsComboBox(this.repOpt);
            timer.Stop();
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            this.FindAndReplace(false);
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            this.FindAndReplace(true);
        }

        private void buttonRepAll_Click(object sender, EventArgs e)
        {
            // Scans the whole table from row 0, unlike FindAndReplace, and replaces every match in
            // one pass, whatever Find had stepped to.
            this.counter = 0;
            this.resNum = 0;
            this.resIdx = 0;
            this.resList.Clear();
            this.resIdxList.Clear();
            for (int i = 0; i < this.orgDgv.RowCount; i++)
            {
                // Compares every grid row against cond; the matching row indexes go to resIdxList
                // in ascending order.
                if (this.orgSimList[i].match(this.cond))
                {
                    this.resList.Add(this.orgSimList[i]);
                    this.resIdxList.Add(i);
                    this.resNum++;
                }
            }
            if (this.resIdxList.Count == 0)
            {
                CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_NOT_FOUND"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                return;
            }
            if (this.resIdx < this.resNum)
            {
                // The mask mode comes from repOpt alone, so it is computed once and reused for
                // every match.
                bool dc = this.checkDontCare(this.repOpt);
                for (int i = 0; i < this.resNum; i++)
                {
                    this.replace(i, dc);
                    this.counter++;
                }
                CCmnDef.UpdatePROJFS();
                this.orgDgv.Update();
                // Selects the last replaced row, which is the highest matching row index.
                this.displayOrgSimData(this.resIdxList, this.resNum - 1);
                CCmnDef.DispMessage(this.counter + CMultiLang.GetCultureString("MSG_REPLACE"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                // Forces the next Find or Replace to rescan, because the replaced rows may no
                // longer match.
                this.condChanged = true;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void condDirChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handler for find-condition edits. Every property change, not only Dir, marks the
            // result list stale at the end.
            SimCond option = (SimCond)sender;
            if (e.PropertyName == "Dir")
            {
                // Wait applies only when direction is enabled and Dir is 1; otherwise the wait
                // filter is unticked so it cannot narrow the search.
                if (option.fEnDir && (option.Dir == 1))
                {
                    this.checkBoxCondWait.Enabled = true;
                }
                else
                {
                    this.checkBoxCondWait.Enabled = false;
                    this.checkBoxCondWait.Checked = false;
                }
                this.setCondCsComboBox(option);
            }
            if ((e.PropertyName == "Ch") || (e.PropertyName == "Type"))
            {
                this.setCondCsComboBox(option);
            }

            this.condChanged = true;
        }

        /// <summary>
        /// Handler for replacement edits. It does not touch condChanged, so changing the
        /// replacement values keeps the current result list and position.
        /// </summary>
        private void repOptDirChanged(object sender, PropertyChangedEventArgs e)
        {
            SimCond option = (SimCond)sender;
            if (e.PropertyName == "Dir")
            {
                if (option.fEnDir && (option.Dir == 1))
                {
                    this.checkBoxRepWait.Enabled = true;
                }
                else
                {
                    this.checkBoxRepWait.Enabled = false;
                    this.checkBoxRepWait.Checked = false;
                }
                this.setRptCsComboBox(option);

            }
            else if (e.PropertyName == "fEnDlc")
            {
                // fEnDlc and fEnData are kept equal in the replacement, so DLC and data are
                // replaced together or not at all.
                option.fEnData = option.fEnDlc;
            }
            else if (e.PropertyName == "fEnData")
            {
                option.fEnDlc = option.fEnData;
            }
            
            if ((e.PropertyName == "Ch") || (e.PropertyName == "Type"))
            {
                this.setRptCsComboBox(option);
            }
        }

        /// <summary>
        /// Shared by both wait boxes. It normalises the text to a whole number from 0 to 60000.
        /// Example: "61000" becomes 60000. Text that fails conversion becomes 0: for example "",
        /// "abc", "-1" or "70000", since 70000 exceeds the ushort range.
        /// </summary>
        private void textBoxWait_Leave(object sender, EventArgs e)
        {
            TextBox sndr = (TextBox)sender;
            string currentText = sndr.Text;
            ushort value;
            try
            {
                value = Convert.ToUInt16(currentText);
                if (60000 < value)
                {
                    value = 60000;
                }
            }
            catch (Exception)
            {
                value = 0;
            }
            sndr.Text = value.ToString();
        }

        /// <summary>
        /// Runs only for LIN channels; otherwise the checksum list is left as it is. The Dir/Type
        /// pairs (1,0) and (0,1) offer ALL_CS_TYPE, and the rest offer CHECKSUM_TYPE.
        /// </summary>
        private void setCondCsComboBox(SimCond simCond)
        {
            if (CCmnDef.LIN_CH <= simCond.Ch)
            {
                if (((simCond.Dir == 1) && (simCond.Type == 0))
                        || ((simCond.Dir == 0) && (simCond.Type == 1)))
                {
                    this.condViewControl.csComboBox.ItemsSource = CCmnDef.ALL_CS_TYPE;
                }
                else
                {
                    this.condViewControl.csComboBox.ItemsSource = CCmnDef.CHECKSUM_TYPE;
                    // After switching to CHECKSUM_TYPE, a CsType above 1 moves the selection back
                    // to index 0.
                    if (1 < simCond.CsType)
                    {
                        this.condViewControl.csComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as setCondCsComboBox, applied to the replacement view's checksum list.
        /// </summary>
        private void setRptCsComboBox(SimCond option)
        {
            if (CCmnDef.LIN_CH <= option.Ch)
            {
                if (((option.Dir == 1) && (option.Type == 0))
                        || ((option.Dir == 0) && (option.Type == 1)))
                {
                    this.replaceViewControl.csComboBox.ItemsSource = CCmnDef.ALL_CS_TYPE;
                }
                else
                {
                    this.replaceViewControl.csComboBox.ItemsSource = CCmnDef.CHECKSUM_TYPE;
                    if (1 < option.CsType)
                    {
                        this.replaceViewControl.csComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// idx is a position in resIdxList. It is mapped to the grid row so that SIM_DATA.replace
        /// rewrites the caller's object in place.
        /// </summary>
        private void replace(int idx, bool maskMode)
        {
            this.orgSimList[this.resIdxList[idx]].replace(this.repOpt, maskMode);
        }

        /// <summary>
        /// Scrolls only when the row's first cell is visible but off-screen. It then makes that
        /// cell current and selects only that row.
        /// </summary>
        private void displayOrgSimData(List<int> IdxList, int idx)
        {
            if (IdxList.Count == 0)
            {
                return;
            }
            int row = IdxList[idx];
            this.orgDgv.ClearSelection();
            if (!orgDgv[0, row].Displayed && orgDgv[0, row].Visible)
            {
                this.orgDgv.FirstDisplayedScrollingRowIndex = row;
            }
            this.orgDgv.CurrentCell = this.orgDgv[0, row];
            this.orgDgv.Rows[row].Selected = true;
            this.orgDgv.Refresh();
        }

        /// <summary>
        /// True for a CAN channel with Dir 0, or for a LIN channel with the Dir/Type pairs (1,0) and
        /// (0,1), which are the same pairs that offer ALL_CS_TYPE. The result is passed to replace
        /// as maskMode.
        /// </summary>
        private bool checkDontCare(SimCond cond)
        {
            bool dc = false;
            if (cond.Ch < CCmnDef.LIN_CH)
            {
                if (cond.Dir == 0)
                {
                    dc = true;
                }
            }
            else
            {
                if (((cond.Dir == 1) && (cond.Type == 0))
                    || ((cond.Dir == 0) && (cond.Type == 1)))
                {
                    dc = true;
                }
            }
            return dc;
        }

        /// <summary>
        /// freplace false steps to the next match; true replaces the current match. Example: with
        /// the current row at 5 and rows 3, 8 and 12 matching, Find scans rows 6 to the end and
        /// then 0 to 5, giving [8, 12, 3]. The first Find shows row 8 without advancing, and the
        /// next Find shows row 12. A first Replace uses f = 0, so the current row itself comes
        /// first in the list.
        /// </summary>
        private void FindAndReplace(bool freplace)
        {
            if (this.condChanged)
            {
                this.resNum = 0;
                this.resIdx = 0;
                this.counter = 0;
                this.resList.Clear();
                this.resIdxList.Clear();
                this.textBoxRes.Text = "";

                // The grid's current row is the starting point, so a row the user picks in the
                // grid between searches is honoured.
                this.orgIdx = this.orgDgv.CurrentCell.RowIndex;
                this.preEvent = EVENT_NON;
                int f = (freplace == true) ? 0 : 1; 
                for (int row = this.orgIdx + f; row < orgDgv.RowCount; row++)
                {
                    if (this.orgSimList[row].match(this.cond))
                    {
                        this.resList.Add(this.orgSimList[row]);
                        this.resIdxList.Add(row);
                        this.resNum++;
                    }
                }
                for (int row = 0; row < this.orgIdx + f; row++)
                {
                    if (this.orgSimList[row].match(this.cond))
                    {
                        this.resList.Add(this.orgSimList[row]);
                        this.resIdxList.Add(row);
                        this.resNum++;
                    }
                }
                if (this.resIdxList.Count == 0)
                {
                    CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_NOT_FOUND"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                    return;
                }
                // The search shows matches in its own selection colours. The end-of-search branch
                // and FormClosed restore the grid's normal ones.
                this.orgDgv.DefaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;

                this.orgDgv.DefaultCellStyle.SelectionForeColor = Color.Black;
                this.condChanged = false;
            }
            if (this.resIdx < this.resIdxList.Count)
            {
                if (freplace)
                {
                    // Replaces only while the grid's current row is still the displayed match. If
                    // the user moved the selection, the first Replace after a rebuild just shows
                    // the match.
                    if (this.orgDgv.CurrentCell.RowIndex == this.resIdxList[this.resIdx])
                    {
                        this.replace(this.resIdx, this.checkDontCare(this.repOpt));
                        this.orgDgv.Update();
                        this.orgDgv.Refresh();
                        CCmnDef.UpdatePROJFS();
                        // Removing the replaced entry makes resIdx point at the following match,
                        // so it is not incremented.
                        this.resIdxList.RemoveAt(this.resIdx);
                        if (this.resIdx < this.resIdxList.Count)
                        {
                            this.displayOrgSimData(this.resIdxList, this.resIdx);
                        }
                        else
                        {
                            // With no matches left, this call takes the end-of-search branch.
                            this.FindAndReplace(false);
                        }
                    }
                    else
                    {
                        if (this.preEvent == EVENT_NON)
                        {
                            this.displayOrgSimData(this.resIdxList, this.resIdx);
                        }
                    }
                }
                else
                {
                    // After a rebuild, preEvent is EVENT_NON and the first match is shown as it
                    // is. Later Finds move one entry forward.
                    if (this.preEvent != EVENT_NON)
                    {
                        this.resIdx++;
                    }
                    if (this.resIdx < this.resIdxList.Count)
                    {
                        this.displayOrgSimData(this.resIdxList, this.resIdx);
                    }
                    else
                    {
                        // resIdx has passed the last match, so this call takes the end-of-search
                        // branch and shows MSG_FIND_END.
                        this.FindAndReplace(false);
                    }
                }
            }
            else
            {
                // Ends the pass: restores the normal selection colours, returns to the start row
                // and marks the list stale, so the next click rescans from the current row.
                this.resIdx = 0;
                this.orgDgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
                this.orgDgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
                this.orgDgv.CurrentCell = this.orgDgv[0, this.orgIdx];
                this.orgDgv.Rows[this.orgIdx].Selected = true;
                this.orgDgv.Refresh();
                CCmnDef.DispMessage(CMultiLang.GetCultureString("MSG_FIND_END"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                this.condChanged = true;
            }
            // Recorded after any recursive call, so the outer action decides preEvent.
            this.preEvent = freplace ? EVENT_REPL : EVENT_FIND;
        }

        private void DlgSimReplace_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The caller keeps both objects for the next dialog.
            this.cond.PropertyChanged -= this.condDirChanged;
            this.repOpt.PropertyChanged -= this.repOptDirChanged;
            // Restores the grid's normal selection colours in case a search was still in progress
            // at close.
            this.orgDgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
            this.orgDgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
        }
    }
}
