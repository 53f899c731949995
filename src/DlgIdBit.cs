/*
 * Shows one ID value as a 4-by-8 grid of bit cells, lets the user set individual bits to 0 or 1,
 * and keeps the numeric value in step with the grid. The constructor stores the ID and its type.
 * On Load, SetCaption builds the empty grid and LoadData fills it; this order matters because
 * LoadData indexes cells that exist only after SetCaption adds the rows and columns. Each finished
 * cell edit writes one entry of m_Bit and rebuilds m_Id from all 29 entries. The caller reads the
 * result through GetId.
 */
using System;
using System.Windows.Forms;

namespace ViCSiM {
    public partial class DlgIdBit : Form {
        /*-------------------------------------------------------------------------
         *  Private Constant
         *-----------------------------------------------------------------------*/
        private const int   BIT_NUM = 29;
        /// <summary>
        /// The grid is 8 columns of 16 pixels by 4 rows of 17 pixels, giving 32 cells for 29 bits,
        /// so three cells in the top row are never used.
        /// </summary>
        private const int   DGV_COL_WIDTH = 16;
        private const int   DGV_ROW_HEIGHT = 17;
        private const int   DGV_ROW_COUNT = 4;

        /*-------------------------------------------------------------------------
         *  Private Member
         *-----------------------------------------------------------------------*/
        private uint    m_Id;
        /// <summary>
        /// Index into the CCmnDef ID_TYPE, ID_FORMAT and ID_BIT_LEN tables; type 1 is the only type
        /// exempt from the bit-length limit in LoadData.
        /// </summary>
        private int     m_IdType;
        /// <summary>
        /// Holds one 0 or 1 per bit, indexed by bit position, so m_Bit[0] is the least significant
        /// bit of m_Id.
        /// </summary>
        private byte[]  m_Bit = new byte[BIT_NUM];

        /*-------------------------------------------------------------------------
         *  Private member method
         *-----------------------------------------------------------------------*/

        //  For CDlgIdBit
        private void DlgIdBit_Load(object sender, EventArgs e) {
            SetCaption();
            LoadData();

            this.Update();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // Moving focus from the grid to the button ends any cell edit still open, so
            // CellEndEdit folds it into m_Id before the OK result closes the dialog.
            buttonOk.Focus();
        }

        /// <summary>
        /// Runs after each cell edit, turns the cell's text into one bit of m_Bit, and refreshes
        /// m_Id and its display.
        /// </summary>
        private void dataGridViewBit_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            DataGridView    dataGridView = (DataGridView)sender;

            int nCol = dataGridView.CurrentCell.ColumnIndex;
            int nRow = dataGridView.CurrentCell.RowIndex;

            // A -1 index means no real cell, and then nothing is updated.
            if ((-1 == nRow) || (-1 == nCol)) {
                return;
            }

            string  strBit = string.Empty;

            if (null != dataGridView[nCol, nRow].Value) {
                strBit = dataGridView[nCol, nRow].Value.ToString();
            }

            // Cells map to bits right to left and bottom to top: column 7 of row 3 is bit 0, and
            // column 3 of row 0 gives (8-3-1)+(4-0-1)*8 = 28, the top bit. This is the inverse of
            // the placement in LoadData.
            int nBit = (8 - nCol - 1) + (DGV_ROW_COUNT - nRow - 1) * 8;
            // Anything other than the text "0" or "1", including an empty cell, is written back as
            // "0" and clears the bit.
            if (("0" != strBit) && ("1" != strBit)) {
                dataGridView[nCol, nRow].Value = "0";
                m_Bit[nBit] = 0;
            }
            else {
                m_Bit[nBit] = Convert.ToByte(strBit);
            }

            // m_Id is rebuilt from every bit rather than patched, so it always matches m_Bit; for
            // example, bits 0 and 3 set give 1 | 8 = 9.
            m_Id = 0;
            for (int i = 0; i < BIT_NUM; i++) {
                m_Id |= (uint)((m_Bit[i] & 0x01) << i);
            }

            textBoxId.Text = m_Id.ToString(CCmnDef.ID_FORMAT[m_IdType]);
        }

        /// <summary>
        /// Suppresses arrow keys that would move into the spare cells: Left from [3,0], which holds
        /// the top bit, and Up from columns 0 to 2 of row 1, whose cells above are the three unused
        /// ones.
        /// </summary>
        private void dataGridViewBit_KeyDown(object sender, KeyEventArgs e) {
            DataGridView    dataGridView = (DataGridView)sender;

            if (null == dataGridView.CurrentCell) {
                return;
            }

            if ((Keys.Left == e.KeyData) && (dataGridView[3, 0] == dataGridView.CurrentCell)) {
                e.SuppressKeyPress = true;
            }
            else if ((Keys.Up == e.KeyData) && ((dataGridView[0, 1] == dataGridView.CurrentCell) || (dataGridView[1, 1] == dataGridView.CurrentCell) || (dataGridView[2, 1] == dataGridView.CurrentCell))) {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Sets the dialog results of the two buttons and configures the grid as a fixed,
        /// headerless 8-by-4 block of cells with no adding, deleting, sorting, resizing or
        /// scrolling.
        /// </summary>
        private void SetCaption() {
            //  For buttonOk
            buttonOk.DialogResult = DialogResult.OK;

            //  For buttonCancel
            buttonCancel.DialogResult = DialogResult.Cancel;

            //  For dataGridViewBit
            DataGridView dataGridView = dataGridViewBit;

            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.ColumnHeadersVisible = false;
            dataGridView.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
            dataGridView.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
            dataGridView.Font = CCmnDef.DGV_FONT;
            dataGridView.GridColor = System.Drawing.Color.Gray;
            dataGridView.MultiSelect = false;
            dataGridView.ReadOnly = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowTemplate.Height = DGV_ROW_HEIGHT;
            dataGridView.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dataGridView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.ScrollBars = ScrollBars.None;
            dataGridView.ShowCellToolTips = false;
            dataGridView.StandardTab = true;

            //  For DataGridViewColumn
            dataGridView.Columns.Clear();
            for (int i = 0; i < 8; i++) {
                dataGridView.Columns.Add("B" + i.ToString(), "");
                dataGridView.Columns[i].MinimumWidth = DGV_COL_WIDTH;
                dataGridView.Columns[i].Width = DGV_COL_WIDTH;
                dataGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //  For DataGridViewRow
            dataGridView.Rows.Clear();
            dataGridView.Rows.Add(DGV_ROW_COUNT);
            // Clearing the current cell leaves nothing selected when the dialog opens.
            dataGridView.CurrentCell = null;
            // Sized to fit the cells exactly plus one pixel for the border line: 16*8+1 = 129 wide
            // by 17*4+1 = 69 high.
            dataGridView.Size = new System.Drawing.Size(dataGridView.Columns[0].Width * 8 + 1, dataGridView.RowTemplate.Height * DGV_ROW_COUNT + 1);

            CCmnDef.DGV_PROP_INFO.SetValue(dataGridView, true, null);

            //  For textBoxIdBit
            textBoxIdBit.ReadOnly = true;
            textBoxIdBit.Text = string.Empty;

            //  For textBoxId
            textBoxId.CharacterCasing = CharacterCasing.Upper;
            textBoxId.MaxLength = 1;
            textBoxId.ReadOnly = true;
            textBoxId.Text = string.Empty;
        }

        private void LoadData() {
            //  For dataGridViewBit
            DataGridView dataGridView = dataGridViewBit;

            // The type name and the formatted ID go into read-only text boxes that only this code
            // updates.
            textBoxIdBit.Text = CCmnDef.ID_TYPE[m_IdType];
            textBoxId.Text = m_Id.ToString(CCmnDef.ID_FORMAT[m_IdType]);

            // Splits m_Id into m_Bit and places bit i at column 7 - i%8, row 3 - i/8; for i = 10
            // that is column 5 of row 2.
            for (int i = 0; i < BIT_NUM; i++) {
                m_Bit[i] = (byte)((m_Id >> i) & 0x01);

                int nCol = 8 - ((i % 8) + 1);
                int nRow = DGV_ROW_COUNT - ((i / 8) + 1);

                // For every type except 1, bits at or above that type's ID_BIT_LEN show "-" and
                // are locked and tinted. m_Bit still keeps their values from m_Id, so the rebuild
                // in CellEndEdit carries them through unchanged.
                if ((m_IdType != 1) && (CCmnDef.ID_BIT_LEN[m_IdType] <= i)) {
                    dataGridView[nCol, nRow].Value = "-";
                    dataGridView[nCol, nRow].ReadOnly = true;
                    dataGridView[nCol, nRow].Style.BackColor = CCmnDef.DGV_READONLY_BACKCOLOR;
                }
                else {
                    dataGridView[nCol, nRow].Value = m_Bit[i];
                }
            }
            // Columns 0-2 of row 0 would be bits 31-29, which no ID has.
            for (int c = 0; c < 3; c++) {
                dataGridView[c, 0].ReadOnly = true;
            }
        }

        /*-------------------------------------------------------------------------
         *  Public member method
         *-----------------------------------------------------------------------*/
        public DlgIdBit(uint Id, int IdType) {
            // Must come first so the controls exist; the ID and type are only stored here and are
            // put on screen in DlgIdBit_Load.
            InitializeComponent();

            // IdType must be valid for ID_TYPE, ID_FORMAT and ID_BIT_LEN.
            m_Id = Id;
            m_IdType = IdType;

            this.Text = CMultiLang.GetCultureString("TITLE_DLG_IDBIT");

            //  For DlgIdBit
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Returns m_Id as last rebuilt from the grid. The value reflects edits whether the dialog
        /// ended with OK or Cancel, so the DialogResult tells the caller whether to use it.
        /// </summary>
        public uint GetId() {
            return m_Id;
        }
    }
}
