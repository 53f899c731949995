using System;
using System.Drawing;
using System.Windows.Forms;

namespace ViCSiM
{
	/// <summary>
	/// A grid of bits, eight to a row with the highest bit top left. Each cell holds 0, 1 or,
	/// when DontCare is set, "*". Given a MaskFilter, it shows the filter's ID bits with "*"
	/// where the mask does not compare, and writes every edit back into the filter.
	/// </summary>
	public class DataGridViewBit : DataGridView
	{
		private const int DGV_COL_WIDTH = 16;
		private const int DGV_ROW_HEIGHT = 17;

		private MaskFilter m_MaskFilter;
		private int m_BitLen;

		public bool DontCare { get; set; }

		/* bit number of a cell */
		private int BitOf(int col, int row)
		{
			return (RowCount - 1 - row) * 8 + (7 - col);
		}

		/// <summary>
		/// Lays the grid out with rows of eight bits for a mask filter of bitLen bits (mask bit
		/// 1 = compared, 0 = don't care).
		/// </summary>
		public void initMaskFilterDataGridViewBit(int rows, int bitLen, MaskFilter maskFilter)
		{
			m_MaskFilter = maskFilter;
			m_BitLen = bitLen;

			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeColumns = false;
			AllowUserToResizeRows = false;
			ColumnHeadersVisible = false;
			RowHeadersVisible = false;
			MultiSelect = false;
			ScrollBars = ScrollBars.None;
			SelectionMode = DataGridViewSelectionMode.CellSelect;
			Font = CCmnDef.DGV_FONT;
			GridColor = Color.Gray;
			DefaultCellStyle.SelectionBackColor = CCmnDef.DGV_SELECT_BACKCOLOR;
			DefaultCellStyle.SelectionForeColor = CCmnDef.DGV_SELECT_FORECOLOR;
			RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
			RowTemplate.Height = DGV_ROW_HEIGHT;
			Columns.Clear();
			for (int i = 0; i < 8; i++)
			{
				Columns.Add("B" + i.ToString(), "");
				Columns[i].Width = DGV_COL_WIDTH;
				Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			Rows.Clear();
			Rows.Add(rows);
			Size = new Size(DGV_COL_WIDTH * 8 + 1, DGV_ROW_HEIGHT * rows + 1);
			CurrentCell = null;

			for (int row = 0; row < rows; row++)
			{
				for (int col = 0; col < 8; col++)
				{
					int bit = BitOf(col, row);
					if (bit >= bitLen)
					{
						this[col, row].Value = "-";
						this[col, row].ReadOnly = true;
						this[col, row].Style.BackColor = CCmnDef.DGV_READONLY_BACKCOLOR;
					}
					else if (((maskFilter.mask >> bit) & 1) == 0)
					{
						this[col, row].Value = "*";
					}
					else
					{
						this[col, row].Value = ((maskFilter.id >> bit) & 1).ToString();
					}
				}
			}
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			// the bit is drawn centred in its small cell
			e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, e.CellBounds,
				selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			e.Handled = true;
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			// the cells past the ID length are never edited
			if (m_MaskFilter != null && BitOf(e.ColumnIndex, e.RowIndex) >= m_BitLen)
			{
				e.Cancel = true;
				return;
			}
			// a bit is edited as text (Mono parses the edit into the type of the old value)
			DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
			cell.Value = Convert.ToString(cell.Value);
			base.OnCellBeginEdit(e);
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			TextBox textBox = e.Control as TextBox;
			if (textBox != null)
			{
				textBox.MaxLength = 1;
			}
			base.OnEditingControlShowing(e);
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			if (m_MaskFilter != null)
			{
				int bit = BitOf(e.ColumnIndex, e.RowIndex);
				uint flag = 1u << bit;
				string value = Convert.ToString(this[e.ColumnIndex, e.RowIndex].Value);
				if (value != "0" && value != "1")
				{
					value = DontCare ? "*" : "0";
					this[e.ColumnIndex, e.RowIndex].Value = value;
				}
				if (value == "*")
				{
					m_MaskFilter.mask &= ~flag;
					m_MaskFilter.id &= ~flag;
				}
				else
				{
					m_MaskFilter.mask |= flag;
					m_MaskFilter.id = (value == "1") ? (m_MaskFilter.id | flag) : (m_MaskFilter.id & ~flag);
				}
			}
			base.OnCellEndEdit(e);
		}
	}
}
