/*
 * Modal dialog that edits a working copy of a CLogSettings object across four pages: log view and
 * output, graph rows, alarm rows and run options. The constructor copies the settings and splits
 * the copy into its Log, Graph, Alarm and Option sections. On load, SetCaption builds the three
 * grids and LoadSettings fills every control from those sections. Graph and alarm rows sit in
 * read-only grids: enable toggles, paste, delete and moves change the section arrays directly, and
 * a double-click opens an editor for one row. The caller's object receives changes only on OK,
 * when SetSettings reads the controls into the sections and passes the copy to SetData.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;

namespace ViCSiM
{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    // Public Class
    ////////////////////////
    public partial class DlgLogSettings : Form
    {
        /////////////////////////
        // Const Variable
        private const int MAX_LINES_UNIT = 10000;
        /// <summary>
        /// Seven matches the number of entries in TIME, DIR and ID, one per sample row of the log
        /// preview.
        /// </summary>
        private const int TIME_LEN = 7;

        /// <summary>
        /// Timestamps in milliseconds for the seven preview rows. SetCaption divides them by 1000.0
        /// and prints four decimals, so 1234 shows as 1.2340. The values rise strictly, so the
        /// unsigned differences taken for the Interval column never wrap.
        /// </summary>
        private readonly uint[] TIME =      // Time(ms)
        {
            0,          // 0
            1234,       // 1.234
            12345,      // 12.345
            123456,     // 123.456
            1234567,    // 1234.567
            12345678,   // 12345.678
            123456789   // 123456.789
        };
        /// <summary>
        /// Direction text per preview row, indexed like TIME. Row 0 is the start marker and row 1
        /// the error sample. SetDisplayImage colors rows 2 to 6 by comparing these strings with
        /// CCmnDef.DIR_TYPE.
        /// </summary>
        private readonly string[] DIR =     // Direction
        {
            "",
            "Rx",
            "Rx",
            "Tx",
            "Rx",
            "Tx",
            "Rx"
        };
        /// <summary>
        /// Frame ID text per preview row, indexed like TIME. Row 0 has none and row 1 is short; the
        /// others are eight hex digits.
        /// </summary>
        private readonly string[] ID =      // Frame ID
        {
            "",
            "01",
            "18ABCDEF",
            "18000001",
            "18ABCDEF",
            "18000020",
            "18000400"
        };
        /// <summary>
        /// Eight sample bytes shared by every data row of the preview. Each is followed by two
        /// spaces when joined, giving 11  22 ... 88 with a trailing gap.
        /// </summary>
        private readonly string[] DATA =    // Data
        {
            "11",
            "22",
            "33",
            "44",
            "55",
            "66",
            "77",
            "88"
        };

        // Graph
        private readonly string[] GRAPH_COL_TEXT =
        {
            "E",
            "",
            "Ch",
            "ID",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "Label"
        };
        /// <summary>
        /// Pixel widths for the graph columns, in ColGraph order. SetCaption adds them to the
        /// 30-pixel row header to size the grid: 20+25+40+60+8*20+90 = 395, plus 30, makes 425
        /// pixels.
        /// </summary>
        private readonly int[] GRAPH_COL_WIDTH =
        {
            20, // "E"
            25, // Color
            40, // "Ch"
            60, // "ID"
            20, // "D0"
            20, // "D1"
            20, // "D2"
            20, // "D3"
            20, // "D4"
            20, // "D5"
            20, // "D6"
            20, // "D7"
            90  // "Label"
         };
        /// <summary>
        /// Thirteen, taken from the static name array. Static fields are set up before any instance
        /// field initializer runs, so reading GRAPH_COL_NAME here works even though it is declared
        /// further down. GRAPH_COL_TEXT and GRAPH_COL_WIDTH are indexed with the same column
        /// numbers, so they must be this long as well.
        /// </summary>
        private readonly int GRAPH_COL_LEN = GRAPH_COL_NAME.Length;
        /// <summary>
        /// Column positions of the graph grid. The order must match GRAPH_COL_NAME, GRAPH_COL_TEXT
        /// and GRAPH_COL_WIDTH, because SetCaption creates columns by array index and the rest of
        /// the class addresses cells through these values.
        /// </summary>
        private enum ColGraph : int
        {
            Enable = 0,
            Color,
            Ch,
            Id,
            /// <summary>
            /// D0 to D7 must stay contiguous. Display code writes byte n to column D0 + n, and the
            /// painting code treats D0..D7 as one block under a shared Data header.
            /// </summary>
            D0,
            D1,
            D2,
            D3,
            D4,
            D5,
            D6,
            D7,
            Label,
        }
        /// <summary>
        /// Column names used when the graph columns are added. The count of this array sets
        /// GRAPH_COL_LEN.
        /// </summary>
        private static readonly string[] GRAPH_COL_NAME =
        {
            "colEn",
            "colColor",
            "colCh",
            "colId",
            "colD0",
            "colD1",
            "colD2",
            "colD3",
            "colD4",
            "colD5",
            "colD6",
            "colD7",
            "colLabel"
        };


        // Trigger
        private readonly string[] ALARM_COL_TEXT =
        {
            "E",
            "Ch",
            "Type",
            "ID",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        };
        /// <summary>
        /// Pixel widths in ColAlarm order. With the 30-pixel row header the alarm grid comes to 409
        /// + 30 = 439 pixels.
        /// </summary>
        private readonly int[] ALARM_COL_WIDTH =
        {
            20, // "E"
            40, // "Ch"
            70, // "Type"
            65, // "ID"
            20, // "D0"
            20, // "D1"
            20, // "D2"
            20, // "D3"
            20, // "D4"
            20, // "D5"
            20, // "D6"
            20, // "D7"
            27, // Fore Color
            27 // Back Color
         };
        /// <summary>
        /// Fourteen columns, read from the static name array for the same reason as GRAPH_COL_LEN.
        /// ALARM_COL_TEXT and ALARM_COL_WIDTH are indexed by the same column numbers and must have
        /// this length too.
        /// </summary>
        private readonly int ALARM_COL_LEN = ALARM_COL_NAME.Length;
        /// <summary>
        /// Column positions of the alarm grid, matching the order of ALARM_COL_NAME, ALARM_COL_TEXT
        /// and ALARM_COL_WIDTH.
        /// </summary>
        private enum ColAlarm : int
        {
            Enable = 0,
            Ch,
            Type,
            Id,
            /// <summary>
            /// D0 through D7 must be contiguous and followed by ForeColor and BackColor. Byte n
            /// goes to D0 + n, and the painter groups columns 4 to 11 under Data and columns 12 and
            /// 13 under Color.
            /// </summary>
            D0,
            D1,
            D2,
            D3,
            D4,
            D5,
            D6,
            D7,
            /// <summary>
            /// The two color columns show their color through the cell's BackColor rather than
            /// through text.
            /// </summary>
            ForeColor,
            BackColor,
        }
        /// <summary>
        /// Column names used when the alarm columns are added. The count of this array sets
        /// ALARM_COL_LEN.
        /// </summary>
        private static readonly string[] ALARM_COL_NAME =
        {
            "colEn",
            "colCh",
            "colType",
            "colId",
            "colD0",
            "colD1",
            "colD2",
            "colD3",
            "colD4",
            "colD5",
            "colD6",
            "colD7",
            "colFore",
            "colBack"
        };


        /////////////////////////
        // Private Variable
        CLogSettings m_LogSettings;
        /// <summary>
        /// Working object made in the constructor. It is also the settings object handed to
        /// DlgGraph and DlgAlarm.
        /// </summary>
        CLogSettings m_CopySettings;
        /// <summary>
        /// Sections read out of the working copy. SetSettings assigns them back into m_CopySettings
        /// before calling SetData, so the edits carry over whether the section types are classes or
        /// structs.
        /// </summary>
        CLogSettings.CONF m_Log;
        CLogSettings.GRAPH m_Graph;
        CLogSettings.ALARM m_Alarm;
        CLogSettings.OPTION m_Option;
        
        /// <summary>
        /// Read only in LoadSettings, to decide which run options can be changed.
        /// </summary>
        CUsbCtrl m_UsbCtrl;

        /// <summary>
        /// True when CCmnDef.PROJFS already equalled Status.Updated while the dialog was being
        /// built. Cancel uses it to decide whether to call ResetPROJFS.
        /// </summary>
        bool PROJUpdate;


        /////////////////////////////////////////////////////////////////////////////////////////////////
        // Public Method
        ////////////////////////
        public DlgLogSettings(CLogSettings LogSettings, CUsbCtrl UsbCtrl)
        {
            // This must run first, because the lines below set properties on controls that it
            // creates.
            InitializeComponent();
            if (CCmnDef.PROJFS == CCmnDef.Status.Updated)
            {
                PROJUpdate = true;
            }
            else
            {
                PROJUpdate = false;
            }
            // The caller's object is kept only so that SetData can be called on it when OK is
            // pressed.
            m_LogSettings = LogSettings;
            m_UsbCtrl = UsbCtrl;

            // The dialog edits only the object returned by Copy(). Its four sections are read out
            // below and changed in place.
            m_CopySettings = m_LogSettings.Copy();
            m_Log = m_CopySettings.Log;
            m_Graph = m_CopySettings.Graph;
            m_Alarm = m_CopySettings.Alarm;
            m_Option = m_CopySettings.Option;

            // Text
            this.Text = CMultiLang.GetCultureString("TITLE_DLG_LOGSETTINGS");

            // Window
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // KeyPreview lets the form see key presses before the focused control does.
            KeyPreview = true;
            Padding = new Padding(2, 2, 0, 0);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // Form
            AcceptButton = buttonOk;
            // Escape clicks buttonCancel and Enter clicks buttonOk. Both therefore run their Click
            // handlers instead of just closing the form.
            CancelButton = buttonCancel;

            // Tab
            tabLog.Text = CMultiLang.GetCultureString("TITLE_TAB_LOG");
            tabGraph.Text = CMultiLang.GetCultureString("TITLE_TAB_GRAPH");
            tabAlarm.Text = CMultiLang.GetCultureString("TITLE_TAB_ALARM");
            tabOption.Text = CMultiLang.GetCultureString("TITLE_TAB_OPTION");
            // TabIndex only orders keyboard focus. The position of each page comes from the order
            // in which they are added to tabItems: Log, Graph, Alarm, Option.
            tabLog.TabIndex = 0;
            tabGraph.TabIndex = 1;
            tabAlarm.TabIndex = 2;
            tabOption.TabIndex = 3;
        }
        /// <summary>
        /// Opens the dialog on a given page: 0 is Log, 1 Graph, 2 Alarm and 3 Option, following the
        /// order of tabItems' pages. The page is selected after the main constructor has finished
        /// setting up the form.
        /// </summary>
        public DlgLogSettings(CLogSettings LogSettings, CUsbCtrl UsbCtrl, int tabIndex)
            : this(LogSettings, UsbCtrl)
        {
            tabItems.SelectedIndex = tabIndex;
        }

        /// <summary>
        /// SetCaption must run before LoadSettings. It creates the grid columns and rows, the
        /// preview rows and the X width items that LoadSettings writes into.
        /// </summary>
        private void DlgLogSettings_Load(object sender, EventArgs e)
        {
            SetCaption();
            LoadSettings();

            // Update repaints the invalidated areas at once instead of waiting for the next paint
            // message.
            this.Update();
        }

        /// <summary>
        /// Runs before the form closes with OK, which SetCaption assigns as this button's
        /// DialogResult. The order is fixed: project status is updated, redo is disabled, and then
        /// the controls are copied into the settings.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Moving focus to the button makes a control that is being edited, such as the line
            // count box, give up focus and commit its value before SetSettings reads it.
            buttonOk.Focus();
            // Project
            CCmnDef.UpdatePROJFS();
            // Button
            CCmnDef.SetRedoDisable();
            // Settings
            SetSettings();
        }
        /// <summary>
        /// Cancel writes nothing back; the working copy is simply dropped. ResetPROJFS runs only
        /// when the project was not already marked Updated before the dialog opened, so an earlier
        /// Updated status is kept.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (PROJUpdate == false)
            {
                // Project
                CCmnDef.ResetPROJFS();
            }
        }
        /// <summary>
        /// Shared by the six Rx, Tx and Error color buttons. The chosen color is kept as the
        /// button's own BackColor, which SetSettings later converts to RGB. Cancelling the color
        /// dialog leaves the color unchanged.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            colorDialog1.Color = button.BackColor;
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                button.BackColor = colorDialog1.Color;
                // Redraws the preview grid so it shows the new color.
                SetDisplayImage();
            }
        }

        /// <summary>
        /// Rx and Tx get the same default fore and back colors. Only the Error foreground differs,
        /// using LOG_ERRORCOLOR. The defaults reach the settings only when OK is pressed.
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            buttonRxFore.BackColor = CLogSettings.LOG_FORECOLOR;
            buttonRxBack.BackColor = CLogSettings.LOG_BACKCOLOR;
            buttonTxFore.BackColor = CLogSettings.LOG_FORECOLOR;
            buttonTxBack.BackColor = CLogSettings.LOG_BACKCOLOR;
            buttonErrorFore.BackColor = CLogSettings.LOG_ERRORCOLOR;
            buttonErrorBack.BackColor = CLogSettings.LOG_BACKCOLOR;
            SetDisplayImage();
        }

        // Row Header Selecting ON, Current cell OFF
        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Clearing the Focus part stops the grid from drawing the focus rectangle around the
            // current cell, so only the full-row selection is visible.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        // Draw RowHeader Index, Data Column Line
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Shared by all three grids. Setting e.Handled tells the grid not to paint the cell
            // itself, so every branch that sets it takes over the drawing of that cell. The image
            // grid matches neither branch below and is painted normally.
            DataGridView dataGridView = (DataGridView)sender;
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            DataGridViewPaintParts ALL = DataGridViewPaintParts.All;
            // Holds the rows of the painted grid to treat as selected. When nothing is selected,
            // the painted row stands in, so indexList has one entry and the multi-row branch below
            // is skipped.
            ArrayList indexList = new ArrayList();

            // Get selected line of the DataGridView
            indexList.Clear();
            foreach (DataGridViewRow selectedRow in dataGridView.SelectedRows)
            {
                indexList.Add(selectedRow.Index);
            }
            // Get current line of the DataGridView
            if (indexList.Count == 0 && row != -1)
            {
                indexList.Add(row);
            }

            // In the graph grid, column -1 is the row header and row -1 the column header. Header
            // cells of body rows get their row number drawn by CCmnDef.DrawRowHeaderIndex.
            if (dataGridViewGraph == dataGridView)
            {
                // Row Index
                if (-1 == col && -1 != row)
                {
                    // Draw Row Index
                    CCmnDef.DrawRowHeaderIndex(dataGridView, e, row, e.CellStyle.ForeColor, false);
                    e.Handled = true;
                }
                // Data Column Name Unit
                if (-1 == row && (int)ColGraph.D0 <= col && (int)ColGraph.D7 >= col)
                {
                    // Draw Data Column Name Unit
                    CCmnDef.DrawDataColumnHeader(dataGridView, e, col, (int)ColGraph.D0, (int)ColGraph.D7,
                            "Data");
                    e.Handled = true;
                }
                // Data Column Name
                else if ((int)ColGraph.D0 <= col && (int)ColGraph.D7 >= col + 1)
                {
                    // Draw RowHeaderIndex & DataColumnLine
                    CCmnDef.EraseDataColumnsLine(dataGridView, e, ALL, row, true);
                    // Reached only by body cells from D0 to D6, because D7 >= col + 1 means col <=
                    // D6. With D0 at 4 and D7 at 11 that is columns 4 to 10; column 11 falls
                    // through to default painting. Header cells never get here, since this branch
                    // is the else of the header check.
                    e.Handled = true;
                }

                // Applies only when two or more rows are selected. Cells D0 to D6 of each selected
                // row go to SelectDataColumnsLineColorSend. The inner loop matches the painted row
                // against the selected indexes, so it makes at most one call per cell.
                if ((int)ColGraph.D0 <= col && e.ColumnIndex < (int)ColGraph.D7 && indexList.Count > 1)
                {
                    for (int i = 0; i < indexList.Count; i++)
                    {
                        if ((int)indexList[i] == row)
                        {
                            // Draw RowHeaderIndex & DataColumnLine
                            CCmnDef.SelectDataColumnsLineColorSend(dataGridView, e, ALL, (int)indexList[i], true);
                        }
                    }
                }
                // The graph branch ends here, so the alarm checks are never evaluated for the
                // graph grid.
                return;
            }
            else if (dataGridViewAlarm == dataGridView)
            {
                // Row Index
                if (-1 == col && -1 != row)
                {
                    // Draw Row Index
                    CCmnDef.DrawRowHeaderIndex(dataGridView, e, row, e.CellStyle.ForeColor, false);
                    e.Handled = true;
                }
                // Data Column Name Unit
                if (-1 == row && (int)ColAlarm.D0 <= col && (int)ColAlarm.D7 >= col)
                {
                    // Draw Data Column Name Unit
                    CCmnDef.DrawDataColumnHeader(dataGridView, e, col, (int)ColAlarm.D0, (int)ColAlarm.D7, 
                            "Data");
                    e.Handled = true;
                }
                // Color Column Name Unit
                else if (-1 == row && (int)ColAlarm.ForeColor <= col && (int)ColAlarm.BackColor >= col)
                {
                    // Draw Color Column Name Unit
                    CCmnDef.DrawDataColumnHeader(dataGridView, e, col, (int)ColAlarm.ForeColor, (int)ColAlarm.BackColor,
                            "Color");
                    // Row -1 with column 12 or 13 gets a single Color header over the two color
                    // columns, just as Data spans columns 4 to 11.
                    e.Handled = true;
                }
                // Data Column Name
                else if ((int)ColAlarm.D0 <= col && (int)ColAlarm.D7 >= col + 1)
                {
                    // Draw RowHeaderIndex & DataColumnLine
                    CCmnDef.EraseDataColumnsLine(dataGridView, e, ALL, row, true);
                    e.Handled = true;
                }
                // Color Column Name
                else if ((int)ColAlarm.ForeColor <= col && (int)ColAlarm.BackColor >= col + 1)
                {
                    // Draw RowHeaderIndex & DataColumnLine
                    CCmnDef.EraseDataColumnsLine(dataGridView, e, ALL, row, true);
                    // Within the color pair, only column 12 (ForeColor) satisfies BackColor >= col
                    // + 1. The call is therefore made for column 12, while column 13 paints
                    // normally.
                    e.Handled = true;
                }

                // Selection painting covers D0 to D6 plus the ForeColor cell. The outer
                // parentheses make indexList.Count > 1 apply to both ranges.
                if (((int)ColAlarm.D0 <= col && e.ColumnIndex < (int)ColAlarm.D7 ||
                     (int)ColAlarm.ForeColor == col) && indexList.Count > 1)
                {
                    for (int i = 0; i < indexList.Count; i++)
                    {
                        if ((int)indexList[i] == row)
                        {
                            // Draw RowHeaderIndex & DataColumnLine
                            CCmnDef.SelectDataColumnsLineColorSend(dataGridView, e, ALL, (int)indexList[i], true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the row editor for a graph or alarm row; header clicks (index -1) are ignored. On
        /// a row that holds data, the Enable cell is excluded because CellMouseUp already toggles
        /// it there. On an empty row even the Enable cell opens the editor.
        /// </summary>
        private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            DataGridView dataGridView = (DataGridView)sender;

            // Check Row and Column Index
            if (-1 == row || -1 == col)
            {
                return;
            }

            if (dataGridViewGraph == dataGridView)
            {
                if (m_Graph.Setting[row].fData && (int)ColGraph.Enable == col)
                {
                    return;
                }
            }
            else if (dataGridViewAlarm == dataGridView)
            {
                if (m_Alarm.Setting[row].fData && (int)ColAlarm.Enable == col)
                {
                    return;
                }
            }
            ShowDlg(dataGridView, row);
        }

        /// <summary>
        /// On a right-button press over a body row, picks the grid's context menu from the selected
        /// tab, because one handler serves both grids. The assignment stays on the grid afterwards,
        /// so a later right click on a header shows the same menu.
        /// </summary>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            if (e.RowIndex >= 0 && MouseButtons.Right == e.Button)
            {
                if (tabGraph == tabItems.SelectedTab)
                {
                    dataGridView.ContextMenuStrip = contextMenuStripGraph;
                }
                else
                {
                    dataGridView.ContextMenuStrip = contextMenuStripAlarm;
                }
            }
        }

        /// <summary>
        /// Toggles the Enable flag when a non-right button is released over the Enable cell of a
        /// row that holds data. The grids are read-only, so the check box never changes by itself;
        /// SetGraphEnable or SetAlarmEnable updates both the setting and the cell.
        /// </summary>
        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            int col = e.ColumnIndex;
            int row = e.RowIndex;

            // Check Row and Column Index
            if (-1 == col || -1 == row)
            {
                return;
            }
            // Check mouse button
            if (MouseButtons.Right == e.Button)
            {
                return;
            }

            if (dataGridViewGraph == dataGridView)
            {
                // Check "Enable" Column
                if ((int)ColGraph.Enable != col || m_Graph.Setting[row].fData == false)
                {
                    return;
                }
                // Toggle Enable
                SetGraphEnable(row);
            }
            else if (dataGridViewAlarm == dataGridView)
            {
                // Check "Enable" Column
                if ((int)ColAlarm.Enable != col || m_Alarm.Setting[row].fData == false)
                {
                    return;
                }
                // Toggle Enable
                SetAlarmEnable(row);
            }
        }

        /// <summary>
        /// Keyboard route to the same handlers the context menus use. Each handler acts on the grid
        /// of the selected tab, not on the sender. Any combination with Shift or Alt is dropped, so
        /// Ctrl+Shift+C does nothing.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Check Shift or Alt key
            if (e.Shift || e.Alt)
            {
                return;
            }

            // Control
            if (e.Control)
            {
                // "Ctrl + x"
                if (e.KeyCode == Keys.X)
                {
                    cutToolStripMenuItem_Click(null, null);
                }
                // "Ctrl + c"
                else if (e.KeyCode == Keys.C)
                {
                    dataCopyToolStripMenuItem_Click(null, null);
                }
                // "Ctrl + v"
                else if (e.KeyCode == Keys.V)
                {
                    // Check Paste Enable
                    if (Program.Clipboard.Count == 0)
                    {
                        // The clipboard is checked here as well as in the paste handler, matching
                        // the disabled paste menu item.
                        return;
                    }
                    dataPasteToolStripMenuItem_Click(null, null);
                }
            }
            // Delete
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete with no modifier removes the selected rows. Ctrl+Delete falls into the
                // Control branch, matches none of X, C or V, and does nothing.
                deleteToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Cursor colors live in the buttons' BackColor until SetSettings stores them. These
        /// buttons are shown only when fGraphCursor is set.
        /// </summary>
        private void buttonCursor1_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = buttonCursor1.BackColor;
            // Show Color Dialog
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                buttonCursor1.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same as buttonCursor1_Click, for the second cursor.
        /// </summary>
        private void buttonCursor2_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = buttonCursor2.BackColor;
            // Show Color Dialog
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                buttonCursor2.BackColor = colorDialog1.Color;
            }
        }


        /////////////////////////////////////////////////////////////////////////////////////////////////
        // Private Method
        ////////////////////////
        private void SetCaption()
        {
            // Button
            buttonOk.DialogResult = DialogResult.OK;
            // With DialogResult set on both buttons, the form closes right after their Click
            // handlers return, and ShowDialog returns OK or Cancel.
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Table
            tabItems.Dock = DockStyle.Fill;
            tabItems.SizeMode = TabSizeMode.Fixed;
            // Fixed size mode gives each of the four tabs a width of 65 pixels and keeps the
            // current tab height.
            tabItems.ItemSize = new Size(65, tabItems.ItemSize.Height);

            // Cursor
            labelCursor1.Visible = m_Graph.fGraphCursor;
            // When fGraphCursor is false, the cursor color controls are hidden rather than
            // disabled. Their stored colors are still loaded and saved.
            labelCursor2.Visible = m_Graph.fGraphCursor;
            buttonCursor1.Visible = m_Graph.fGraphCursor;
            buttonCursor2.Visible = m_Graph.fGraphCursor;

            // NumericUpDown
            numericUpDownLine.Minimum = 1;
            // The range is 1 to 100 units of MAX_LINES_UNIT, so MaxLines ranges from 10000 to
            // 1000000.
            numericUpDownLine.Maximum = 100;

            ////////////////////////////////////////////////////////////////
            // Panel Log
            panelImage.BorderStyle = BorderStyle.Fixed3D;
            // The preview panel takes the position of the Id check box, measured inside its own
            // group box. It fills the rest of the image group box with equal left, right and
            // bottom margins: the width subtracts the left offset twice, and the height subtracts
            // top plus left.
            panelImage.Location = new Point(checkBoxId.Left, checkBoxId.Top);
            panelImage.Size = new Size(groupBoxLogImage.Width - panelImage.Left * 2,
                                       groupBoxLogImage.Height - panelImage.Top - panelImage.Left);
            // Image DatagridView
            DataGridView dataGridView = dataGridViewImage;

            //
            dataGridView.Location = new Point(-35, -4);
            // Offsetting the grid to (-35, -4) lets the panel clip its left 35 and top 4 pixels.
            // The size set here is replaced once the columns are built.
            dataGridView.Size = new Size(panelImage.Width - dataGridView.Left,
                                         panelImage.Height - dataGridView.Top);
            // Disabled so the preview cannot be clicked, selected or scrolled; it only shows text
            // and colors.
            dataGridView.Enabled = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.Font = CCmnDef.DGV_FONT;
            dataGridView.RowHeadersVisible = false;
            // Row height is the font height plus 2 pixels; the final grid height below is computed
            // from it.
            dataGridView.RowTemplate.Height = dataGridView.Font.Height + 2;
            dataGridView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.ScrollBars = ScrollBars.None;
            dataGridView.ShowCellToolTips = false;

            // Clear
            dataGridView.Columns.Clear();
            int width = 0;
            // Columns come from the shared log column tables in CCmnDef. The ColLog values used
            // below must therefore match positions in those tables.
            for (int col = 0; col < CCmnDef.LOG_COL_LEN; col++)
            {
                // Add Column
                dataGridView.Columns.Add(CCmnDef.LOG_COL_NAME[col], CCmnDef.LOG_COL_TEXT[col]);
                // Column
                dataGridView.Columns[col].Width = CCmnDef.LOG_COL_WIDTH[col];
                dataGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView.Columns[col].DefaultCellStyle.Padding = new Padding(3, 0, 3, 0);
                if (col == (int)CCmnDef.ColLog.Time ||
                    col == (int)CCmnDef.ColLog.Interval)
                {
                    // Time and Interval are numbers with four decimals, so both the header and the
                    // cells are right-aligned.
                    dataGridView.Columns[col].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (col == (int)CCmnDef.ColLog.Dlc)
                {
                    // The DLC and Data columns get a 10-pixel left indent in place of the 3-pixel
                    // padding set above.
                    dataGridView.Columns[col].DefaultCellStyle.Padding = new Padding(10, 0, 0, 0);
                }
                else if (col == (int)CCmnDef.ColLog.Data)
                {
                    dataGridView.Columns[col].DefaultCellStyle.Padding = new Padding(10, 0, 0, 0);
                }
                // Width accumulates the column widths and later sets the grid width.
                width += dataGridView.Columns[col].Width;
            }
            // Hide Interval Column
            dataGridView.Columns[(int)CCmnDef.ColLog.Interval].Visible = false;
            // Clear
            dataGridView.Rows.Clear();
            // Add Seven Rows
            dataGridView.Rows.Add(7);
            // Row
            int row = 0;
            // Row 0 is the start marker: time 0.0000, with the same text copied into Interval.
            dataGridView[(int)CCmnDef.ColLog.Time, row].Value = string.Format("{0:F4}", TIME[row] / 1000.0);
            dataGridView[(int)CCmnDef.ColLog.Interval, row].Value = dataGridView[(int)CCmnDef.ColLog.Time, row].Value;
            dataGridView[(int)CCmnDef.ColLog.Ch, row].Value = "[Start]";
            row = 1;
            // Row 1 is the error sample: CH_TYPE[2] as the channel, DLC 0 and Error text in the
            // data column. SetDisplayImage gives this row the Error colors.
            dataGridView[(int)CCmnDef.ColLog.Time, row].Value = string.Format("{0:F4}", TIME[row] / 1000.0);
            dataGridView[(int)CCmnDef.ColLog.Interval, row].Value = string.Format("{0:F4}", TIME[row] / 1000.0);
            dataGridView[(int)CCmnDef.ColLog.Ch, row].Value = CCmnDef.CH_TYPE[2];
            dataGridView[(int)CCmnDef.ColLog.Dir, row].Value = DIR[row];
            dataGridView[(int)CCmnDef.ColLog.Id, row].Value = ID[row];
            dataGridView[(int)CCmnDef.ColLog.Dlc, row].Value = 0;
            dataGridView[(int)CCmnDef.ColLog.Data, row].Value = "        Error";
            // Rows 2 to 6 are normal frames on CH_TYPE[0] with eight bytes. Interval is the gap to
            // the previous row; for row 4 it is 1234567 - 123456 = 1111111, shown as 1111.1110
            // next to a time of 1234.5670.
            for (row = 2; row < 7; row++)
            {
                // Interval(ms)
                var interval = TIME[row] - TIME[row - 1];
                dataGridView[(int)CCmnDef.ColLog.Time, row].Value = string.Format("{0:F4}", TIME[row] / 1000.0);
                dataGridView[(int)CCmnDef.ColLog.Interval, row].Value = string.Format("{0:F4}", interval / 1000.0);
                dataGridView[(int)CCmnDef.ColLog.Ch, row].Value = CCmnDef.CH_TYPE[0];
                dataGridView[(int)CCmnDef.ColLog.Dir, row].Value = DIR[row];
                dataGridView[(int)CCmnDef.ColLog.Id, row].Value = ID[row];
                dataGridView[(int)CCmnDef.ColLog.Dlc, row].Value = 8;
                String strData = "";
                for (int col = 0; col < DATA.Length; col++)
                {
                    strData += DATA[col] + "  ";
                }
                dataGridView[(int)CCmnDef.ColLog.Data, row].Value = strData;
            }

            //
            dataGridView.Size = new Size(width, dataGridView.ColumnHeadersHeight + dataGridView.RowTemplate.Height * 7);
            // With no current cell, no preview row is drawn highlighted.
            dataGridView.CurrentCell = null;
            // Double Buffered
            CCmnDef.DGV_PROP_INFO.SetValue(dataGridView, true, null);

            //
            comboBoxLogOutputType.DataBindings.Add("Enabled", checkBoxLogOutput, "Checked", false,
                    DataSourceUpdateMode.OnPropertyChanged);
            // DropDownList limits the output type to the three listed entries. The binding just
            // added keeps the combo box Enabled in step with checkBoxLogOutput, and
            // OnPropertyChanged applies a toggle at once. The path button gets the same binding,
            // but the path text box is not bound.
            comboBoxLogOutputType.DropDownStyle = ComboBoxStyle.DropDownList;

            //
            buttonLogOutputPath.DataBindings.Add("Enabled", checkBoxLogOutput, "Checked", false,
                    DataSourceUpdateMode.OnPropertyChanged);
            
            ////////////////////////////////////////////////////////////////
            // Panel Graph
            comboBoxXWidth.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxXWidth.Items.Clear();
            comboBoxXWidth.Items.AddRange(CLogSettings.GRAPH_X_WIDTH_STR);
            // Index 0 is a placeholder until LoadSettings applies m_Graph.XWidth. The order of
            // GRAPH_X_WIDTH_STR must match CLogSettings.GRAPH_X_WIDTH, which SetSettings indexes
            // with the same position.
            comboBoxXWidth.SelectedIndex = 0;

            // Graph DatagridView
            dataGridView = dataGridViewGraph;

            //
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.Font = CCmnDef.DGV_FONT;
            // The grid uses read-only, full-row, multi-row selection. Rows change only through the
            // editor dialogs and menu commands, and cut, copy and delete work on SelectedRows.
            dataGridView.MultiSelect = true;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersWidth = 30;
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.ScrollBars = ScrollBars.None;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.ShowCellToolTips = false;
            // StandardTab makes the Tab key leave the grid instead of moving between cells.
            dataGridView.StandardTab = true;

            // Clear
            dataGridView.Columns.Clear();
            // Width starts at the 30-pixel row header and adds each column, giving 425 pixels for
            // the graph grid.
            width = dataGridView.RowHeadersWidth;
            for (int col = 0; col < GRAPH_COL_LEN; col++)
            {
                // Column 0 is a check box column for Enable; every other column is a text column.
                if (0 == col)      // Enable
                {
                    // Add Column:Copy
                    var column = new DataGridViewCheckBoxColumn();
                    column.Name = GRAPH_COL_NAME[col];
                    column.HeaderText = GRAPH_COL_TEXT[col];
                    dataGridView.Columns.Add(column);
                    // Column
                    dataGridView.Columns[col].Width = GRAPH_COL_WIDTH[col];
                    dataGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else                 // Other Loop
                {
                    // Add Column
                    dataGridView.Columns.Add(GRAPH_COL_NAME[col], GRAPH_COL_TEXT[col]);
                    // Column
                    dataGridView.Columns[col].Width = GRAPH_COL_WIDTH[col];
                    dataGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                width += dataGridView.Columns[col].Width;
            }
            // Clear
            dataGridView.Rows.Clear();
            // Add Five Rows
            dataGridView.Rows.Add(5);
            // The grid is sized to show the header and exactly five rows, since scroll bars are
            // off.
            dataGridView.Size = new Size(width, dataGridView.ColumnHeadersHeight + dataGridView.RowTemplate.Height * 5);
            // The current cell starts on the Color cell of row 0.
            dataGridView.CurrentCell = dataGridView[(int)ColGraph.Color, 0];
            // Double Buffered
            CCmnDef.DGV_PROP_INFO.SetValue(dataGridView, true, null);

            ////////////////////////////////////////////////////////////////
            // Panel Alarm
            // Alarm DatagridView
            dataGridView = dataGridViewAlarm;

            //
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.Font = CCmnDef.DGV_FONT;
            dataGridView.MultiSelect = true;
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersWidth = 30;
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridView.ScrollBars = ScrollBars.None;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.ShowCellToolTips = false;
            dataGridView.StandardTab = true;

            // Clear
            dataGridView.Columns.Clear();
            // Width starts at the row header and ends at 439 pixels for the fourteen alarm
            // columns.
            width = dataGridView.RowHeadersWidth;
            for (int col = 0; col < ALARM_COL_LEN; col++)
            {
                if (0 == col)      // Enable
                {
                    // Add Column:Copy
                    var column = new DataGridViewCheckBoxColumn();
                    column.Name = ALARM_COL_NAME[col];
                    column.HeaderText = ALARM_COL_TEXT[col];
                    dataGridView.Columns.Add(column);
                }
                else                 // Other Loop
                {
                    // Add Column
                    dataGridView.Columns.Add(ALARM_COL_NAME[col], ALARM_COL_TEXT[col]);
                }
                // Column
                dataGridView.Columns[col].Width = ALARM_COL_WIDTH[col];
                dataGridView.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                width += dataGridView.Columns[col].Width;
            }
            // Clear
            dataGridView.Rows.Clear();
            // Add Ten Rows
            dataGridView.Rows.Add(10);
            // The grid is sized to show the header and exactly ten rows.
            dataGridView.Size = new Size(width, dataGridView.ColumnHeadersHeight + dataGridView.RowTemplate.Height * 10);
            dataGridView.CurrentCell = dataGridView[(int)ColAlarm.Ch, 0];
            // Double Buffered
            CCmnDef.DGV_PROP_INFO.SetValue(dataGridView, true, null);
        }

        private void LoadSettings()
        {
            // Loads every control from the section objects. The values must fit the ranges and
            // items that SetCaption set up.
            checkBoxStatus.Checked = m_Log.fStatus;

            checkBoxLogOutput.Checked = m_Log.fOutput;
            // fileType must be between -1 and 2, matching the three items of the type box, or
            // setting SelectedIndex throws.
            comboBoxLogOutputType.SelectedIndex = m_Log.fileType;
            textBoxLogOutputPath.Text = m_Log.filePath;

            // LOG View Mode
            checkBoxId.Checked = m_Log.fFixed;
            checkBoxDt.Checked = m_Log.fDt;
            // Uses integer division: a MaxLines of 25000 shows as 2. The result must lie within 1
            // to 100, because NumericUpDown rejects values outside Minimum and Maximum with an
            // exception.
            numericUpDownLine.Value = m_Log.MaxLines / MAX_LINES_UNIT;

            // Color Table
            buttonRxFore.BackColor = CCmnDef.ConvetRgbToColor(m_Log.RxForeColorRgb);
            buttonRxBack.BackColor = CCmnDef.ConvetRgbToColor(m_Log.RxBackColorRgb);
            buttonTxFore.BackColor = CCmnDef.ConvetRgbToColor(m_Log.TxForeColorRgb);
            buttonTxBack.BackColor = CCmnDef.ConvetRgbToColor(m_Log.TxBackColorRgb);
            buttonErrorFore.BackColor = CCmnDef.ConvetRgbToColor(m_Log.ErrorForeColorRgb);
            buttonErrorBack.BackColor = CCmnDef.ConvetRgbToColor(m_Log.ErrorBackColorRgb);
            // Paints the preview with the colors just loaded.
            SetDisplayImage();

            ////////////////////////////////////////////////////////////////
            // Graph
            checkBoxGraph.Checked = m_Graph.fEn;
            // XWidth is an index into the GRAPH_X_WIDTH_STR items, not a width.
            comboBoxXWidth.SelectedIndex = m_Graph.XWidth;
            buttonCursor1.BackColor = CCmnDef.ConvetRgbToColor(m_Graph.Cursor1ColorRgb);
            buttonCursor2.BackColor = CCmnDef.ConvetRgbToColor(m_Graph.Cursor2ColorRgb);
            // The graph has five rows and the alarm grid ten, matching the rows created in
            // SetCaption. The setting arrays must hold at least that many entries.
            for (int i = 0; i < 5; i++)
            {
                SetDgvGraphData(i);
            }

            ////////////////////////////////////////////////////////////////
            // Alarm
            checkBoxAlarm.Checked = m_Alarm.fEn;
            for (int i = 0; i < 10; i++)
            {
                SetDgvAlarmData(i);
            }

            ////////////////////////////////////////////////////////////////
            // Option
            checkBoxProjectOpenRun.Enabled = m_UsbCtrl.fIsCom;
            checkBoxDuringRun.Enabled = m_UsbCtrl.fIsCom;
            if (m_UsbCtrl.Mode == 1)
            {
                checkBoxDuringRun.Enabled = false;
            }

            checkBoxProjectOpenRun.Checked = m_Option.fProjectOpenRun;
            checkBoxDuringRun.Checked = m_Option.fDuringRun;
        }

        /// <summary>
        /// Reads the controls back, mirroring LoadSettings. Graph and alarm rows are not read from
        /// the grids: their settings were changed in place in m_Graph.Setting and m_Alarm.Setting
        /// while the dialog was open, so only the fEn flags are copied here.
        /// </summary>
        private void SetSettings()
        {
            // LOG Settings
            m_Log.fStatus = checkBoxStatus.Checked;

            m_Log.fOutput = checkBoxLogOutput.Checked;
            m_Log.fileType = comboBoxLogOutputType.SelectedIndex;
            m_Log.filePath = textBoxLogOutputPath.Text;

            // View Mode
            m_Log.fFixed = checkBoxId.Checked;
            m_Log.fDt = checkBoxDt.Checked;
            // A line count of 3 gives MaxLines 30000.
            m_Log.MaxLines = (int)numericUpDownLine.Value * MAX_LINES_UNIT;
            // Color Table
            m_Log.RxForeColorRgb = CCmnDef.ConvetColorToRgb(buttonRxFore.BackColor);
            m_Log.RxBackColorRgb = CCmnDef.ConvetColorToRgb(buttonRxBack.BackColor);
            m_Log.TxForeColorRgb = CCmnDef.ConvetColorToRgb(buttonTxFore.BackColor);
            m_Log.TxBackColorRgb = CCmnDef.ConvetColorToRgb(buttonTxBack.BackColor);
            m_Log.ErrorForeColorRgb = CCmnDef.ConvetColorToRgb(buttonErrorFore.BackColor);
            m_Log.ErrorBackColorRgb = CCmnDef.ConvetColorToRgb(buttonErrorBack.BackColor);

            // Graph
            m_Graph.fEn = checkBoxGraph.Checked;
            int setData = comboBoxXWidth.SelectedIndex;
            // For example, if GRAPH_X_WIDTH holds 10 at the chosen index, DataLen is 10 * 1000 /
            // 50 + 1 = 201.
            m_Graph.DataLen = CLogSettings.GRAPH_X_WIDTH[setData] * 1000 / 50 + 1;
            // XWidth stores the chosen index, cast to byte, so LoadSettings can select the same
            // item again.
            m_Graph.XWidth = (byte)setData;
            m_Graph.Cursor1ColorRgb = CCmnDef.ConvetColorToRgb(buttonCursor1.BackColor);
            m_Graph.Cursor2ColorRgb = CCmnDef.ConvetColorToRgb(buttonCursor2.BackColor);
            
            // Alarm
            m_Alarm.fEn = checkBoxAlarm.Checked;

            // Option
            m_Option.fProjectOpenRun = checkBoxProjectOpenRun.Checked;
            m_Option.fDuringRun = checkBoxDuringRun.Checked;

            // The sections are assigned back into the copy before SetData, so the caller's object
            // receives every change in one call.
            m_CopySettings.Log = m_Log;
            m_CopySettings.Graph = m_Graph;
            m_CopySettings.Alarm = m_Alarm;
            m_CopySettings.Option = m_Option;
            m_LogSettings.SetData(m_CopySettings);
        }

        /// <summary>
        /// Opens the row editor modally and refreshes only that row when the editor returns OK.
        /// DlgGraph gets the working copy, the row's setting and its index; DlgAlarm gets the
        /// working copy and the index. Dispose is needed because a form shown with ShowDialog is
        /// hidden, not disposed, when it closes.
        /// </summary>
        private void ShowDlg(DataGridView dgv, int index)
        {
            if (dataGridViewGraph == dgv)
            {
                DlgGraph dlgGraph = new DlgGraph(m_CopySettings, m_Graph.Setting[index], index);
                if (DialogResult.OK == dlgGraph.ShowDialog())
                {
                    SetDgvGraphData(index);
                }
                dlgGraph.Dispose();
            }
            else if (dataGridViewAlarm == dgv)
            {
                DlgAlarm dlgAlarm = new DlgAlarm(m_CopySettings, index, null);
                if (dlgAlarm.ShowDialog() == DialogResult.OK)
                {
                    SetDgvAlarmData(index);
                }
                dlgAlarm.Dispose();
            }
        }

        // Set Data Col
        private void SetDgvGraphData(int index)
        {
            // Redraws one graph row from m_Graph.Setting[index] after loading, editing, pasting,
            // deleting or moving. index must be between 0 and 4.
            CLogSettings.GRAPH_DATA setting = m_Graph.Setting[index];

            // Get Data
            DataGridView dgv = dataGridViewGraph;

            // No Data
            if (!setting.fData)
            {
                // Enable
                dgv[(int)ColGraph.Enable, index].Value = false;
                // Color
                dgv[(int)ColGraph.Color, index].Style.BackColor = Color.Empty;
                // Color.Empty makes the swatch cell fall back to the grid's default colors.
                dgv[(int)ColGraph.Color, index].Style.SelectionBackColor = Color.Empty;
                // Channel
                dgv[(int)ColGraph.Ch, index].Value = "";
                // Id
                // Data
                for (int col = (int)ColGraph.Id; col < dgv.ColumnCount; col++)
                {
                    // Clears Id, D0 to D7 and Label, that is, every column from Id to the last.
                    dgv[col, index].Value = "";
                }
                // Returning here skips the foreground color step at the end of the method, so an
                // empty row keeps whatever row ForeColor it had before.
                return;
            }
            else
            {
                // Enable
                dgv[(int)ColGraph.Enable, index].Value = setting.fEnable;
                // Color
                dgv[(int)ColGraph.Color, index].Style.BackColor = CCmnDef.ConvetRgbToColor(setting.ColorRgb);
                // Setting the selection color to the same value keeps the graph color swatch
                // visible while the row is selected.
                dgv[(int)ColGraph.Color, index].Style.SelectionBackColor = CCmnDef.ConvetRgbToColor(setting.ColorRgb);
                // Channel
                if (setting.fEnCh)
                {
                    dgv[(int)ColGraph.Ch, index].Value = CCmnDef.CH_TYPE[(int)setting.Ch];
                }
                else
                {
                    dgv[(int)ColGraph.Ch, index].Value = "";
                }
                // Id
                if (setting.fEnId)
                {
                    int exIndex;
                    // On CAN channels, fExId picks Id entry 0 or 1. LIN channels always use
                    // the last entry. exIndex indexes both Id and ID_FORMAT, so both need the same
                    // length.
                    if (CCmnDef.LIN_CH > setting.Ch)
                    {
                        exIndex = Convert.ToByte(setting.fExId);
                    }
                    else
                    {
                        exIndex = setting.Id.Length - 1;
                    }
                    // For example, a CAN row with fExId true shows Id[1] formatted with
                    // ID_FORMAT[1].
                    dgv[(int)ColGraph.Id, index].Value = setting.Id[exIndex].ToString(CCmnDef.ID_FORMAT[exIndex]);
                }
                else
                {
                    dgv[(int)ColGraph.Id, index].Value = "";
                }
                // Data or Error Type
                if (setting.fEnData)
                {
                    // With fEnDlc set, only bytes below Dlc are shown: Dlc 3 fills D0 to D2 and
                    // blanks D3 to D7. Without fEnDlc, all eight bytes show. A byte value of 10
                    // prints as 0A.
                    for (int col = 0; col < 8; col++)
                    {
                        // Check Enable Data Length.
                        if (false == setting.fEnDlc || setting.Dlc > col)
                        {
                            // Data Mask
                            switch (setting.DataMask[col] & (Def.MASK_XX | Def.MASK_S))
                            {
                                // Only the XX and S mask bits matter for display. XX alone shows
                                // "XX", both show "**", and none or S alone show the byte value.
                                case Def.MASK_XX:
                                    dgv[(int)ColGraph.D0 + col, index].Value = "XX";
                                    break;
                                case Def.MASK_XX | Def.MASK_S:
                                    dgv[(int)ColGraph.D0 + col, index].Value = "**";
                                    break;
                                default:
                                    dgv[(int)ColGraph.D0 + col, index].Value = setting.Data[col].ToString("X2");
                                    break;
                            }
                        }
                        else
                        {
                            // Clear
                            dgv[(int)ColGraph.D0 + col, index].Value = string.Empty;
                        }
                    }
                }
                else
                {
                    // Clear
                    // Error
                    dgv[(int)ColGraph.D0, index].Value = "";
                    // Data
                    for (int col = 1; col < 8; col++)
                    {
                        int wk = (int)ColGraph.D0 + col;
                        dgv[wk, index].Value = "";
                    }
                }

                // Label
                dgv[(int)ColGraph.Label, index].Value = setting.Label;
            }

            // ForeColor
            if (!setting.fEnable)
            {
                // Rows whose fEnable is false are drawn with DGV_DISABLE_FORECOLOR; enabled rows
                // use DGV_FORECOLOR.
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
        }


        /// <summary>
        /// Flips fEnable in the setting array itself, then mirrors it into the check box cell and
        /// the row's text color without redrawing the rest of the row.
        /// </summary>
        private void SetGraphEnable(int row)
        {
            // Toggle Enable
            m_Graph.Setting[row].fEnable = !m_Graph.Setting[row].fEnable;
            dataGridViewGraph[(int)ColGraph.Enable, row].Value = m_Graph.Setting[row].fEnable;
            if (!m_Graph.Setting[row].fEnable)
            {
                dataGridViewGraph.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dataGridViewGraph.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
        }

        private void SetDgvAlarmData(int index)
        {
            // Redraws one alarm row from m_Alarm.Setting[index]; index must be between 0 and 9. It
            // follows SetDgvGraphData, but has a Type column and two color swatches instead of one
            // color and a label.
            CLogSettings.ALARM_DATA setting = m_Alarm.Setting[index];

            // Get Data
            DataGridView dgv = dataGridViewAlarm;

            // No Data
            if (!setting.fData)
            {
                // Type
                dgv[(int)ColAlarm.Enable, index].Value = false;
                // Fore Color
                dgv[(int)ColAlarm.ForeColor, index].Style.BackColor = Color.Empty;
                dgv[(int)ColAlarm.ForeColor, index].Style.SelectionBackColor = Color.Empty;
                // Back Color
                dgv[(int)ColAlarm.BackColor, index].Style.BackColor = Color.Empty;
                dgv[(int)ColAlarm.BackColor, index].Style.SelectionBackColor = Color.Empty;
                // Ch - Data
                for (int col = (int)ColAlarm.Ch; col < dgv.ColumnCount; col++)
                {
                    // Clears every column from Ch to BackColor, including any text in the two
                    // color cells.
                    dgv[col, index].Value = "";
                }
                return;
            }
            else
            {
                // Enable
                dgv[(int)ColAlarm.Enable, index].Value = setting.fEnable;
                // Channel
                if (setting.fEnCh)
                {
                    dgv[(int)ColAlarm.Ch, index].Value = CCmnDef.CH_TYPE[setting.Ch];
                }
                else
                {
                    dgv[(int)ColAlarm.Ch, index].Value = "";
                }
                // Type
                if (setting.fEnType)
                {
                    // CAN channels use the CAN frame type table. LIN channels use the master
                    // table when Dir is 1 and the slave table otherwise. Type must index into
                    // whichever table is chosen.
                    if (CCmnDef.LIN_CH > setting.Ch)
                    {
                        dgv[(int)ColAlarm.Type, index].Value = CCmnDef.CAN_FRAME_TYPE[setting.Type];
                    }
                    else if (1 == setting.Dir)
                    {
                        dgv[(int)ColAlarm.Type, index].Value = CCmnDef.MASTER_SHORT_TYPE[setting.Type];
                    }
                    else
                    {
                        dgv[(int)ColAlarm.Type, index].Value = CCmnDef.SLAVE_SHORT_TYPE[setting.Type];
                    }
                }
                else
                {
                    dgv[(int)ColAlarm.Type, index].Value = "";
                }
                // Id
                if (setting.fEnId)
                {
                    int exIndex = Convert.ToByte(setting.fExId);
                    // Same rule as the graph row: LIN channels use the last Id entry instead of the
                    // fExId choice.
                    if (CCmnDef.LIN_CH <= setting.Ch)
                    {
                        exIndex = setting.Id.Length - 1;
                    }
                    dgv[(int)ColAlarm.Id, index].Value = setting.Id[exIndex].ToString(CCmnDef.ID_FORMAT[exIndex]);
                }
                else
                {
                    dgv[(int)ColAlarm.Id, index].Value = "";
                }
                // Data
                if (setting.fEnData)
                {
                    // Clear first, so a shorter alarm leaves no bytes of the previous one.
                    for (int col = 0; col < 8; col++)
                    {
                        dgv[(int)ColAlarm.D0 + col, index].Value = "";
                    }
                    // Data bytes are shown only for CAN channels with Type 0, or for any LIN
                    // channel.
                    if ((CCmnDef.LIN_CH > setting.Ch && 0 == setting.Type) ||
                        (CCmnDef.LIN_CH <= setting.Ch))
                    {
                        // len is 8 unless fEnDlc is set. With Dlc 2, only D0 and D1 are filled and
                        // the others keep the blanks written above. Dlc must not exceed 8, since
                        // it indexes DataMask, Data and the eight data columns.
                        int len = 8;
                        if (setting.fEnDlc == true)
                        {
                            len = setting.Dlc;
                        }
                        for (int col = 0; col < len; col++)
                        {
                            string str;
                            int num = (int)ColAlarm.D0 + col;
                            // Data Mask
                            switch (setting.DataMask[col] & (Def.MASK_XX | Def.MASK_S))
                            {
                                case Def.MASK_XX:
                                    str = "XX";
                                    break;
                                case Def.MASK_XX | Def.MASK_S:
                                    str = "**";
                                    break;
                                default:
                                    str = setting.Data[col].ToString("X2");
                                    break;
                            }
                            dgv[num, index].Value = str;
                        }
                    }
                }
                else
                {
                    // Clear
                    dgv[(int)ColAlarm.D0, index].Value = "";
                    for (int col = 1; col < 8; col++)
                    {
                        int num = (int)ColAlarm.D0 + col;
                        dgv[num, index].Value = "";
                    }
                }

                // Color
                if (setting.fData)
                {
                    // Fore Color
                    dgv[(int)ColAlarm.ForeColor, index].Style.BackColor = CCmnDef.ConvetRgbToColor(setting.ForeColorRgb);
                    // Setting SelectionBackColor to the same color keeps both swatches visible on
                    // a selected row.
                    dgv[(int)ColAlarm.ForeColor, index].Style.SelectionBackColor = CCmnDef.ConvetRgbToColor(setting.ForeColorRgb);
                    // Back Color
                    dgv[(int)ColAlarm.BackColor, index].Style.BackColor = CCmnDef.ConvetRgbToColor(setting.BackColorRgb);
                    dgv[(int)ColAlarm.BackColor, index].Style.SelectionBackColor = CCmnDef.ConvetRgbToColor(setting.BackColorRgb);
                }

            }

            // ForeColor
            if (!setting.fEnable)
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dgv.Rows[index].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
        }

        /// <summary>
        /// Flips the alarm row's fEnable in the array and mirrors it into the check box cell and
        /// the row's text color.
        /// </summary>
        private void SetAlarmEnable(int row)
        {
            // Toggle Enable
            m_Alarm.Setting[row].fEnable = !m_Alarm.Setting[row].fEnable;
            dataGridViewAlarm[(int)ColAlarm.Enable, row].Value = m_Alarm.Setting[row].fEnable;
            if (!m_Alarm.Setting[row].fEnable)
            {
                dataGridViewAlarm.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_DISABLE_FORECOLOR;
            }
            else
            {
                dataGridViewAlarm.Rows[row].DefaultCellStyle.ForeColor = CCmnDef.DGV_FORECOLOR;
            }
        }

        // Set Color In DatagridView
        private void SetDisplayImage()
        {
            // Applies the color buttons to the preview. Row 1 takes the Error colors, rows 2 and
            // up take Rx or Tx colors by their DIR text, and row 0, the start marker, keeps the
            // default style.
            DataGridView dgv = dataGridViewImage;
            // Error
            dgv.Rows[1].DefaultCellStyle.BackColor = buttonErrorBack.BackColor;
            dgv.Rows[1].DefaultCellStyle.ForeColor = buttonErrorFore.BackColor;
            // Data
            for (int i = 2; i < dgv.RowCount; i++)
            {
                // Rx
                if (CCmnDef.DIR_TYPE[0] == DIR[i])
                {
                    // In the DIR table, rows 2, 4 and 6 hold Rx and rows 3 and 5 hold Tx. They
                    // take these colors only when those strings equal DIR_TYPE[0] and DIR_TYPE[1];
                    // otherwise a row keeps its previous colors.
                    dgv.Rows[i].DefaultCellStyle.BackColor = buttonRxBack.BackColor;
                    dgv.Rows[i].DefaultCellStyle.ForeColor = buttonRxFore.BackColor;
                }
                // Tx
                else if (CCmnDef.DIR_TYPE[1] == DIR[i])
                {
                    dgv.Rows[i].DefaultCellStyle.BackColor = buttonTxBack.BackColor;
                    dgv.Rows[i].DefaultCellStyle.ForeColor = buttonTxFore.BackColor;
                }
            }
        }

        /// <summary>
        /// Cut, copy and delete are always offered. Paste is offered only when the shared
        /// Program.Clipboard holds entries.
        /// </summary>
        private void contextMenuStripGraph_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            graphCutToolStripMenuItem.Enabled = true;
            graphDataCopyToolStripMenuItem.Enabled = true;
            // Check Paste Enable
            if (Program.Clipboard.Count == 0)
            {
                graphDataPasteToolStripMenuItem.Enabled = false;
            }
            else
            {
                graphDataPasteToolStripMenuItem.Enabled = true;
            }
            graphDeleteToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Follows the same rules as the graph menu.
        /// </summary>
        private void contextMenuStripAlarm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            alarmCutToolStripMenuItem.Enabled = true;
            alarmDataCopyToolStripMenuItem.Enabled = true;
            // Check Paste Enable
            if (Program.Clipboard.Count == 0)
            {
                alarmDataPasteToolStripMenuItem.Enabled = false;
            }
            else
            {
                alarmDataPasteToolStripMenuItem.Enabled = true;
            }
            alarmDeleteToolStripMenuItem.Enabled = true;
        }

        // Cut
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy runs before delete, so the rows are on the clipboard before they are removed.
            // Both act on the grid of the selected tab.
            dataCopyToolStripMenuItem_Click(null, null);
            deleteToolStripMenuItem_Click(null, null);
        }

        // Copy
        private void dataCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the selected rows of the grid on the selected tab into the application-wide
            // Program.Clipboard and Program.PkgInfoList, replacing their contents. On the Log or
            // Option page neither list is touched, but SetPasteEnable still runs.
            int indexSets, indexSel;
            
            if (tabGraph == tabItems.SelectedTab)
            {
                var dgv = dataGridViewGraph;
                ArrayList indexList = new ArrayList();

                // Get selected line of the DataGridView
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    indexList.Add(row.Index);
                }
                // Sorting makes the clipboard follow grid order whatever the order of
                // SelectedRows, so paste restores rows from top to bottom.
                indexList.Sort();

                // Clear CopyData
                Program.Clipboard.Clear();
                Program.PkgInfoList.Clear();

                
                // CopyData is valid.
                for (indexSets = 0; indexSets < indexList.Count; indexSets++)
                {
                    indexSel = (int)indexList[indexSets];
                    // Empty rows are skipped: selecting rows 0, 1 and 3 with row 1 empty puts two
                    // entries on the clipboard. If every selected row is empty, the clipboard
                    // stays empty and paste returns at once.
                    if (m_Graph.Setting[indexSel].fData)
                    {
                        var setting = CCmnDef.DeepCopy(m_Graph.Setting[indexSel]);
                        // Each entry stores its runtime type next to a deep copy, so later edits
                        // to the row do not change what is pasted.
                        Program.Clipboard.Add(new KeyValuePair<Type, object>(setting.GetType(), setting));
                        Program.PkgInfoList.Add(setting);
                    }
                }
            }
            // Tab Alarm
            else if (tabAlarm == tabItems.SelectedTab)
            {
                var dgv = dataGridViewAlarm;
                ArrayList indexList = new ArrayList();

                // Get selected line of the DataGridView
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    indexList.Add(row.Index);
                }
                // Sort
                indexList.Sort();

                // Clear CopyData
                Program.Clipboard.Clear();
                Program.PkgInfoList.Clear();

                // CopyData is valid.
                for (indexSets = 0; indexSets < indexList.Count; indexSets++)
                {
                    indexSel = (int)indexList[indexSets];
                    if (m_Alarm.Setting[indexSel].fData)
                    {
                        var setting = CCmnDef.DeepCopy(m_Alarm.Setting[indexSel]);
                        Program.Clipboard.Add(new KeyValuePair<Type, object>(setting.GetType(), setting));
                        Program.PkgInfoList.Add(setting);
                    }
                }
            }

            CCmnDef.SetPasteEnable();
        }

        // Paste
        private void dataPasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check Copy Data
            if (0 == Program.Clipboard.Count)
            {
                return;
            }

            int indexSets, indexWork;
            KeyValuePair<Type, object> clip;
            if (tabGraph == tabItems.SelectedTab)
            {
                // Pasting starts at the row that SelectedRows reports first. The first clipboard
                // entry decides which of the two copy paths is used.
                indexSets = dataGridViewGraph.SelectedRows[0].Index;
                indexWork = indexSets;
                clip = Program.Clipboard[0];
                // When the first entry has the same type as the row settings, each clipboard entry
                // is deep-copied into consecutive rows and redrawn.
                if (Convert.ChangeType(clip.Value, clip.Key).GetType() == m_Graph.Setting[indexSets].GetType())
                {
                    // Copy
                    foreach (KeyValuePair<Type, object> entry in Program.Clipboard)
                    {
                        // Rows past 4 are never created: three entries pasted at row 3 fill rows 3
                        // and 4, and the third entry is dropped.
                        if (indexSets >= 5)
                        {
                            break;
                        }
                        var data = (CLogSettings.GRAPH_DATA)Convert.ChangeType(entry.Value, entry.Key);
                        // Deep copy
                        m_Graph.Setting[indexSets] = CCmnDef.DeepCopy(data);
                        // Set Display
                        SetDgvGraphData(indexSets);
                        indexSets++;
                    }
                }
                else
                {
                    // When the first entry is not a graph row, Program.PkgInfoList is used. Each
                    // PkgInfo is copied with CCmnDef.Copy into data, the row's setting, which is
                    // then marked as holding data and given setAllEnable, up to the last row.
                    if (Program.PkgInfoList.Count > 0)
                    {
                        // Copy
                        foreach (PkgInfo pkgInfo in Program.PkgInfoList)
                        {
                            if (indexSets >= 5)
                            {
                                break;
                            }
                            var data = m_Graph.Setting[indexSets];
                            CCmnDef.Copy(pkgInfo, ref data);
                            data.fData = true;
                            data.setAllEnable();
                            // Set Display
                            SetDgvGraphData(indexSets);
                            indexSets++;
                        }
                    }
                }
                // Clear CurrentCell
                dataGridViewGraph.ClearSelection();
                // Selected First line
                for (int j = indexWork; j < indexSets; j++)
                {
                    // The pasted rows end up selected; pasting two entries at row 1 selects rows 1
                    // and 2.
                    dataGridViewGraph.Rows[j].Selected = true;
                }
            }
            else if (tabAlarm == tabItems.SelectedTab)
            {
                // Works like the graph paste, with ten rows and ALARM_DATA entries.
                indexSets = dataGridViewAlarm.SelectedRows[0].Index;
                indexWork = indexSets;
                clip = Program.Clipboard[0];
                if (Convert.ChangeType(clip.Value, clip.Key).GetType() == m_Alarm.Setting[indexSets].GetType())
                {
                    // Copy
                    foreach (KeyValuePair<Type, object> entry in Program.Clipboard)
                    {
                        if (indexSets >= 10)
                        {
                            break;
                        }
                        var data = (CLogSettings.ALARM_DATA)Convert.ChangeType(entry.Value, entry.Key);
                        // Deep copy
                        m_Alarm.Setting[indexSets] = CCmnDef.DeepCopy(data);
                        // Set Display
                        SetDgvAlarmData(indexSets);
                        indexSets++;
                    }
                }
                else
                {
                    if (Program.PkgInfoList.Count > 0)
                    {
                        // Copy
                        foreach (PkgInfo pkgInfo in Program.PkgInfoList)
                        {
                            if (indexSets >= 10)
                            {
                                break;
                            }
                            var data = m_Alarm.Setting[indexSets];
                            CCmnDef.Copy(pkgInfo, ref data);
                            data.fData = true;
                            data.setAllEnable();
                            // Set Display
                            SetDgvAlarmData(indexSets);
                            indexSets++;
                        }
                    }
                }
                // Clear CurrentCell
                dataGridViewAlarm.ClearSelection();
                // Selected First line
                for (int j = indexWork; j < indexSets; j++)
                {
                    dataGridViewAlarm.Rows[j].Selected = true;
                }
            }
        }

        // Delete
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Move Delete Data
            int index1, index2, indexSets, indexMove;
            
            // Removes the selected rows by shifting the rows below them up and leaving empty rows
            // at the end. Filled rows stay packed at the top in their original order.
            if (tabGraph == tabItems.SelectedTab)
            {
                var dgv = dataGridViewGraph;
                ArrayList indexList = new ArrayList();

                // Get selected line of the DataGridView
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    indexList.Add(row.Index);
                }
                // Reverse sort
                var comp = new CReverseComparer();
                // Descending order means each deletion shifts only rows below it, so the indexes
                // still to be deleted keep pointing at the right rows.
                indexList.Sort(comp);

                // Example with rows A to E and rows 1 and 3 selected: deleting 3 moves 4 up,
                // giving A B C E E; deleting 1 moves 2, 3 and 4 up, giving A C E E E.
                for (index1 = 0; index1 < indexList.Count; index1++)
                {
                    // Set Delete Index
                    indexSets = (int)indexList[index1];
                    // Count of Move
                    indexMove = 5 - indexSets - 1;
                    // Move
                    for (index2 = 0; index2 < indexMove; index2++)
                    {
                        int move1 = indexSets + index2 + 1;
                        int move2 = indexSets + index2;
                        m_Graph.Setting[move2] = CCmnDef.DeepCopy(m_Graph.Setting[move1]);
                    }
                }

                // Clear Setting
                indexSets = 5 - indexList.Count;
                for (index1 = 0; index1 < indexList.Count; index1++)
                {
                    // The last N rows, N being the selection count, are reset to new empty
                    // settings. In the example, rows 3 and 4 are cleared, leaving A C E and two
                    // empty rows.
                    m_Graph.Setting[indexSets] = new CLogSettings.GRAPH_DATA();
                    indexSets++;
                }

                // Update
                for (indexSets = 0; indexSets < 5; indexSets++)
                {
                    // All five rows are redrawn, because a delete can change every row from the
                    // first selected one down.
                    SetDgvGraphData(indexSets);
                }
            }
            else if (tabAlarm == tabItems.SelectedTab)
            {
                // Works like the graph delete, with ten rows and ALARM_DATA settings.
                var dgv = dataGridViewAlarm;
                ArrayList indexList = new ArrayList();

                // Get selected line of the DataGridView
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    indexList.Add(row.Index);
                }
                // Reverse sort
                var comp = new CReverseComparer();
                indexList.Sort(comp);

                for (index1 = 0; index1 < indexList.Count; index1++)
                {
                    // Set Delete Index
                    indexSets = (int)indexList[index1];
                    // Count of Move
                    indexMove = 10 - indexSets - 1;
                    // Move
                    for (index2 = 0; index2 < indexMove; index2++)
                    {
                        int move1 = indexSets + index2 + 1;
                        int move2 = indexSets + index2;
                        m_Alarm.Setting[move2] = CCmnDef.DeepCopy(m_Alarm.Setting[move1]);
                    }
                }
                    
                // Clear Setting
                indexSets = 10 - indexList.Count;
                for (index1 = 0; index1 < indexList.Count; index1++)
                {
                    m_Alarm.Setting[indexSets] = new CLogSettings.ALARM_DATA();
                    indexSets++;
                }

                // Update
                for (indexSets = 0; indexSets < 10; indexSets++)
                {
                    SetDgvAlarmData(indexSets);
                }
            }
        }

        /// <summary>
        /// Swaps the first row in SelectedRows with the row above it in m_Graph.Setting, then
        /// redraws both rows, scrolls if needed and moves the selection so the moved row stays
        /// selected. Only one row moves even when several are selected, and row 0 cannot move up.
        /// </summary>
        private void graphUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dgv = dataGridViewGraph;
            int indexSel;

            // Get selected line of the DataGridView
            if (0 < dgv.SelectedRows.Count)
            {
                indexSel = dgv.SelectedRows[0].Index;

                if (0 < indexSel)
                {
                    CLogSettings.GRAPH_DATA workData = m_Graph.Setting[indexSel - 1];
                    // Setting Exchange
                    m_Graph.Setting[indexSel - 1] = m_Graph.Setting[indexSel];
                    m_Graph.Setting[indexSel] = workData;

                    // DataGridView Display
                    for (int i = (indexSel - 1); i <= indexSel; i++)
                    {
                        // The current cell follows each row as it is redrawn; the final current
                        // cell is set again below.
                        dgv.CurrentCell = dgv[(int)ColGraph.Ch, i];
                        SetDgvGraphData(i);
                    }

                    // Update repaints the grid at once, before the scroll and selection changes.
                    dgv.Update();

                    // DisplayRow Setting.
                    if (dgv.Rows[indexSel - 1].Displayed == false)
                    {
                        // Scrolls only when the destination row is off screen.
                        dgv.FirstDisplayedScrollingRowIndex = indexSel - 1;
                    }

                    // Selected Line
                    dgv.ClearSelection();           // Initialize
                    dgv.Rows[indexSel - 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColGraph.Ch, indexSel - 1];
                }
            }
        }

        /// <summary>
        /// Mirror of graphUpToolStripMenuItem_Click: swaps the row with the one below it, and the
        /// last row cannot move down.
        /// </summary>
        private void graphDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dgv = dataGridViewGraph;
            int indexSel;

            // Get selected line of the DataGridView
            if (0 < dgv.SelectedRows.Count)
            {
                indexSel = dgv.SelectedRows[0].Index;

                if (indexSel < (dgv.RowCount - 1))
                {
                    CLogSettings.GRAPH_DATA workData = m_Graph.Setting[indexSel + 1];
                    // Setting Exchange
                    m_Graph.Setting[indexSel + 1] = m_Graph.Setting[indexSel];
                    m_Graph.Setting[indexSel] = workData;

                    // DataGridView Display
                    for (int i = indexSel; i <= indexSel + 1 ; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColGraph.Ch, i];
                        SetDgvGraphData(i);
                    }

                    dgv.Update();

                    // DisplayRow Setting.
                    if (dgv.Rows[indexSel + 1].Displayed == false)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = indexSel + 1;
                    }

                    // Selected Line
                    dgv.ClearSelection();           // Initialize
                    dgv.Rows[indexSel + 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColGraph.Ch, indexSel + 1];
                }
            }
        }

        /// <summary>
        /// Same as the graph move up, applied to m_Alarm.Setting and the alarm grid.
        /// </summary>
        private void alarmUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dgv = dataGridViewAlarm;
            int indexSel;

            // Get selected line of the DataGridView
            if (0 < dgv.SelectedRows.Count)
            {
                indexSel = dgv.SelectedRows[0].Index;

                if (0 < indexSel)
                {
                    CLogSettings.ALARM_DATA workData = m_Alarm.Setting[indexSel - 1];
                    // Setting Exchange
                    m_Alarm.Setting[indexSel - 1] = m_Alarm.Setting[indexSel];
                    m_Alarm.Setting[indexSel] = workData;

                    // DataGridView Display
                    for (int i = (indexSel - 1); i <= indexSel; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColAlarm.Ch, i];
                        SetDgvAlarmData(i);
                    }

                    dgv.Update();

                    // DisplayRow Setting.
                    if (dgv.Rows[indexSel - 1].Displayed == false)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = indexSel - 1;
                    }

                    // Selected Line
                    dgv.ClearSelection();           // Initialize
                    dgv.Rows[indexSel - 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColAlarm.Ch, indexSel - 1];
                }
            }
        }

        /// <summary>
        /// Same as the graph move down, applied to the alarm rows; row 9 cannot move further down.
        /// </summary>
        private void alarmDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dgv = dataGridViewAlarm;
            int indexSel;

            // Get selected line of the DataGridView
            if (0 < dgv.SelectedRows.Count)
            {
                indexSel = dgv.SelectedRows[0].Index;

                if (indexSel < (dgv.RowCount - 1))
                {
                    CLogSettings.ALARM_DATA workData = m_Alarm.Setting[indexSel + 1];
                    // Setting Exchange
                    m_Alarm.Setting[indexSel + 1] = m_Alarm.Setting[indexSel];
                    m_Alarm.Setting[indexSel] = workData;

                    // DataGridView Display
                    for (int i = indexSel; i <= indexSel + 1 ; i++)
                    {
                        dgv.CurrentCell = dgv[(int)ColAlarm.Ch, i];
                        SetDgvAlarmData(i);
                    }

                    dgv.Update();

                    // DisplayRow Setting.
                    if (dgv.Rows[indexSel + 1].Displayed == false)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = indexSel + 1;
                    }

                    // Selected Line
                    dgv.ClearSelection();           // Initialize
                    dgv.Rows[indexSel + 1].Selected = true;
                    dgv.CurrentCell = dgv[(int)ColAlarm.Ch, indexSel + 1];
                }
            }
        }

        /// <summary>
        /// Opens the folder picker at the current path. If the text does not name an existing
        /// directory, it opens at a folder under the user's roaming application data instead;
        /// Directory.Exists returns false for empty text rather than throwing. Cancel leaves the
        /// text unchanged, and the chosen path reaches the settings only when OK is pressed on this
        /// dialog.
        /// </summary>
        private void buttonLogOutputPath_Click(object sender, EventArgs e)
        {
            String path = textBoxLogOutputPath.Text;

            if (System.IO.Directory.Exists(path) == false)
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                        "\\SampleVendor\\ViCSiM_II";
            }

            folderBrowserDialog.SelectedPath = path;
            // ShowNewFolderButton lets the user create the output folder from within the picker.
            folderBrowserDialog.ShowNewFolderButton = true;
            // Select Folder
            if (DialogResult.OK == folderBrowserDialog.ShowDialog())
            {
                textBoxLogOutputPath.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
