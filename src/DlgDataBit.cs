/*
 * Lets the user edit eight bytes bit by bit in a modal dialog, with an optional don't-care state
 * for each bit. Load builds the 8×8 grid and the eight read-only byte boxes, then LoadData expands
 * each byte and its mask word into m_Bit and fills the grid. Each entry of m_Bit holds 0, 1, or 2
 * for don't-care. Each finished cell edit updates m_Bit and rebuilds that row's byte, mask word
 * and box text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable CS0618 // 型またはメンバーが旧型式です

namespace ViCSiM
{
    public partial class DlgDataBit : Form
    {
        /// <summary>
        /// One entry per bit of the eight bytes: entry row*8 + n is bit n of byte row.
        /// </summary>
        private const int BIT_NUM = 64;

        private const int DGV_COL_WIDTH = 16;
        private const int DGV_ROW_HEIGHT = 17;
        /// <summary>
        /// Serves both as the byte count (grid rows) and as the bits per byte (grid columns).
        /// </summary>
        private const int DGV_ROW_COUNT = 8;

        private TextBox[] m_DataArray;
        private byte[] m_ByteData = new byte[DGV_ROW_COUNT];
        /// <summary>
        /// Per-byte mask word: 0 means every bit is fixed. In bits 8-9, 0x200 means the whole byte
        /// is don't-care and 0x300 means some bits are, with the low eight bits marking which.
        /// </summary>
        private int[] m_DataMask = new int[DGV_ROW_COUNT];
        /// <summary>
        /// When true, a cell entry other than 0 or 1 becomes don't-care instead of 0.
        /// </summary>
        private bool m_DontCare;
        private byte[] m_Bit = new byte[BIT_NUM];
        private byte[] m_OrgData;
        private int[] m_OrgMask;

        //--------------------
        // コンストラクタ
        //--------------------
        public DlgDataBit(byte[] Data,int[] Mask, bool DontCare)
        {
            InitializeComponent();
            // Edits go to copies of the caller's arrays, which OK writes back. Both need at
            // least eight entries.
            m_OrgData = Data;
            m_OrgMask = Mask;
            m_ByteData = (byte[])Data.Clone();
            m_DataMask = (int[])Mask.Clone();
            m_DontCare = DontCare;

            this.Text = CMultiLang.GetCultureString("TITLE_DLG_DATABIT");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            dataGridViewBit.DontCare = m_DontCare;
        }
        //--------------------
        // Event
        //--------------------
        private void DlgDataBit_Load(object sender, EventArgs e)
        {
            // Index i is byte i and grid row i; the array must exist before SetCaption, which
            // configures these boxes.
            m_DataArray = new TextBox[]
            {
                textBoxD0,
                textBoxD1,
                textBoxD2,
                textBoxD3,
                textBoxD4,
                textBoxD5,
                textBoxD6,
                textBoxD7
            };
            SetCaption();
            LoadData();
            this.Update();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            buttonOk.Focus();
            // Only here do the edits reach the caller; Cancel discards the clones.
            Array.Copy(m_ByteData, m_OrgData, DGV_ROW_COUNT);
            Array.Copy(m_DataMask, m_OrgMask, DGV_ROW_COUNT);
        }

        private void dataGridViewBit_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // A row or column of -1 means there is no current cell, and nothing changes.
            int iCol = dgv.CurrentCell.ColumnIndex;
            int iRow = dgv.CurrentCell.RowIndex;
            if ((-1 == iRow) || (-1 == iCol))
            {
                return;
            }
            // A null cell value becomes an empty string, so it takes the branch for input that is
            // neither 0 nor 1.
            string cellValue = string.Empty;
            if (null != dgv[iCol, iRow].Value)
            {
                cellValue = dgv[iCol, iRow].Value.ToString();
            }

            // Grid column 0 is the most significant bit, so row 1, column 2 gives iBit 7 - 2 + 8 =
            // 13, which is bit 5 of byte 1.
            int iStart = iRow * DGV_ROW_COUNT;
            int iEnd = iStart + DGV_ROW_COUNT;
            int iBit = 7 - iCol + iRow * DGV_ROW_COUNT;
            if (("0" != cellValue) && ("1" != cellValue))
            {
                if (true == m_DontCare)
                {
                    dgv[iCol, iRow].Value = "*";
                    m_Bit[iBit] = 2;
                }
                else
                {
                    // nullが入力されたので0にセットする
                    dgv[iCol, iRow].Value = "0";
                    m_Bit[iBit] = 0;
                }
            }
            else
            {
                m_Bit[iBit] = Convert.ToByte(cellValue);
            }
            byte val = 0;
            byte mask = 0;
            byte bit = 1;
            // The byte is rebuilt from the row's eight entries, with bit stepping 1, 2, 4 ... 128
            // in step with i % 8. A don't-care entry (2) adds 0 to val through the & 1 and sets
            // its bit in mask. Entries 1,0,2,0,0,0,0,0 for bits 0..7 give val 0x01 and mask 0x04.
            for (int i = iStart; i < iEnd; i++)
            {
                val |= (byte)((m_Bit[i] & 1) << (i % 8));
                if (2 == m_Bit[i])
                {
                    mask |= bit;
                }
                bit <<= 1;
            }
            // All eight bits don't-care stores 0x2FF and shows XX, and none stores 0 and shows the
            // hex byte. Any other mix stores 0x300 | mask and shows **, the same codes LoadData
            // decodes.
            if (255 == mask)
            {
                m_DataArray[iRow].Text = "XX";
                m_DataMask[iRow] = 0x200 | mask;
            }
            else if (0 == mask)
            {
                m_DataArray[iRow].Text = val.ToString("X2");
                m_DataMask[iRow] = 0;
            }
            else
            {
                m_DataArray[iRow].Text = "**";
                m_DataMask[iRow] = 0x300 | mask;
            }
            m_ByteData[iRow] = val;
        }
        //--------------------
        // Method
        //--------------------
        private void SetCaption()
        {
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            DataGridView dgv = this.dataGridViewBit;
            //--------------------
            // Data表示DGV設定
            //--------------------
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.AllowUserToResizeRows = false;
            dgv.BorderStyle = BorderStyle.None;
            dgv.ColumnHeadersVisible = false;
            dgv.DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
            dgv.DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
            dgv.Font = CCmnDef.DGV_FONT;
            dgv.GridColor = Color.Gray;
            dgv.MultiSelect = false;
            dgv.ReadOnly = false;
            dgv.RowHeadersVisible = false;
            dgv.RowTemplate.Height = DGV_ROW_HEIGHT;
            dgv.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgv.ScrollBars = ScrollBars.None;
            dgv.ShowCellToolTips = false;
            dgv.StandardTab = false;
            dgv.Columns.Clear();
            for (int i = 0; i < DGV_ROW_COUNT; i++)
            {
                dgv.Columns.Add("B" + i.ToString(), "");
                dgv.Columns[i].MinimumWidth = DGV_COL_WIDTH;
                dgv.Columns[i].Width = DGV_COL_WIDTH;
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.Rows.Clear();
            dgv.Rows.Add(DGV_ROW_COUNT);

            dgv.CurrentCell = null;
            // With 16-pixel columns and 17-pixel rows the grid becomes 129 by 137 pixels.
            dgv.Size = new Size(dgv.Columns[0].Width * DGV_ROW_COUNT + 1,
                dgv.RowTemplate.Height * DGV_ROW_COUNT + 1);
            // 行の高さを変更不可にする
            CCmnDef.DGV_PROP_INFO.SetValue(dgv, true, null);
            // The B7 and B0 headings sit over the first and last columns, 2 and 16*7+2 = 114
            // pixels from the grid's left edge.
            labelB7.Left = this.dataGridViewBit.Left + 2;
            labelB0.Left = this.dataGridViewBit.Left + (DGV_COL_WIDTH * 7) + 2;
            //--------------------
            // Data表示テキストボックス
            //--------------------
            for (int i = 0; i < DGV_ROW_COUNT; i++)
            {
                m_DataArray[i].CharacterCasing = CharacterCasing.Upper;
                m_DataArray[i].MaxLength = 1;
                m_DataArray[i].ReadOnly = true;
                m_DataArray[i].Text = string.Empty;
            }
        }

        private void LoadData()
        {
            DataGridView dgv = this.dataGridViewBit;
            for (int i = 0; i < DGV_ROW_COUNT; i++)
            {
                // Bits 8-9 of the mask word choose the case. With 0x300, a set mask bit makes that
                // bit don't-care whatever the data bit is. Any value other than 0x200 or 0x300 is
                // expanded as plain 0/1 bits.
                if (0x0200 == (m_DataMask[i] & 0x0300))
                {
                    m_DataArray[i].Text = "XX";
                    for (int j = 0; j < 8; j++)
                    {
                        m_Bit[j + i * 8] = 2;
                    }
                }
                else if (0x0300 == (m_DataMask[i] & 0x0300))
                {
                    m_DataArray[i].Text = "**";
                    byte mask = 1;
                    for (int j = 0; j < 8; j++)
                    {
                        if ((m_DataMask[i] & mask) != 0)
                        {
                            m_Bit[j + i * 8] = 2;
                        }
                        else if ((m_ByteData[i] & mask) == 0)
                        {
                            m_Bit[j + i * 8] = 0;
                        }
                        else
                        {
                            m_Bit[j + i * 8] = 1;
                        }
                        mask <<= 1;
                    }
                }
                else
                {
                    m_DataArray[i].Text = m_ByteData[i].ToString("X2");
                    for (int j = 0; j < 8; j++)
                    {
                        m_Bit[j + i * 8] = (byte)((m_ByteData[i] >> j) & 1);
                    }
                }
            }

            //--------------------
            // BIT情報の表示
            //--------------------
            for (int i = 0; i < BIT_NUM; i++)
            {
                // Reverses the cell-edit mapping, placing m_Bit[i] in row i / 8 and column 7 - i %
                // 8, so i = 13 lands in row 1, column 2.
                int iCol = 7 - (i % DGV_ROW_COUNT);
                int iRow = i / DGV_ROW_COUNT;
                if (2 == m_Bit[i])
                {
                    dgv[iCol, iRow].Value = "*";
                }
                else
                {
                    // Fixed bits are stored as numeric 0 or 1 and don't-care bits as the string *.
                    dgv[iCol, iRow].Value = m_Bit[i];
                }
            }
        }
    }
}
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
