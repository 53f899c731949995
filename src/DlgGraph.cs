/*
 * Keeps a deep copy of one graph entry, fills the controls from it in LoadGraphData and reads them
 * back in SetGraphData when OK is pressed. SetGraphData puts reversed ranges in order, derives
 * each field's bit length, mask and format string, and stores the copy through
 * CLogSettings.SetGraph at m_Index. The condition view edits the same copy through its
 * DataContext, so its changes also reach the settings only through SetGraph. Cancel stores
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ViCSiM
{
	/// <summary>
	/// Edits one graph line: the frame it takes (a condition), the bit fields A-D read from the
	/// data, the operation, the Y axis, unit, format, colour, label and output file. A copy is
	/// edited and stored with fData set on OK only, as DlgAlarm does with alarms.
	/// </summary>
	public class DlgGraph : Form
	{
		/// <summary>
		/// Settings object that receives the edited copy in SetGraphData; it is not read anywhere
		/// else.
		/// </summary>
		private CLogSettings m_LogSettings;
		/// <summary>
		/// Result of CCmnDef.DeepCopy on the caller's entry; LoadGraphData, SetGraphData and the
		/// condition view all work on this object.
		/// </summary>
		private CLogSettings.GRAPH_DATA m_Graph;
		/// <summary>
		/// Slot the entry is written to, shown 1-based in the title.
		/// </summary>
		private int m_Index;

		private ElementHost elementHost;
		private CondViewControl condViewControl;
		/// <summary>
		/// One check box and one bit range per field, indexed 0 to GRAPH_PARAM_NUM - 1 in the order
		/// of CLogSettings.GRAPH_PARAM.
		/// </summary>
		private CheckBox[] checkBoxParam = new CheckBox[CLogSettings.GRAPH_PARAM_NUM];
		private NumericUpDown[] numericBegin = new NumericUpDown[CLogSettings.GRAPH_PARAM_NUM];
		private NumericUpDown[] numericEnd = new NumericUpDown[CLogSettings.GRAPH_PARAM_NUM];
		private CheckBox checkBoxOpe;
		private TextBox textBoxOpe;
		private NumericUpDown numericConst;
		private NumericUpDown numericYMin;
		private NumericUpDown numericYMax;
		private NumericUpDown numericYInterval;
		private TextBox textBoxUnit;
		private NumericUpDown numericDigit;
		private Button buttonColor;
		private TextBox textBoxLabel;
		private CheckBox checkBoxOutput;
		private TextBox textBoxOutput;
		private Button buttonOutput;
		private Button buttonOk;
		private Button buttonCancel;

		public DlgGraph(CLogSettings settings, CLogSettings.GRAPH_DATA data, int index)
		{
			InitializeComponent();

			m_LogSettings = settings;
			m_Graph = CCmnDef.DeepCopy(data);
			m_Index = index;

			// The list number is 1-based: index 0 shows as 1.
			this.Text = CMultiLang.GetCultureString("TITLE_TAB_GRAPH")
				+ CMultiLang.GetCultureString("TITLE_DLG_LIST")
				+ (m_Index + 1).ToString();
			AcceptButton = buttonOk;
			CancelButton = buttonCancel;

			condViewControl.DataContext = m_Graph;
			LoadGraphData();
		}

		/// <summary>
		/// A NumericUpDown throws when given a value outside its Minimum..Maximum, so the interval
		/// and digit count are clamped before they are assigned.
		/// </summary>
		private void LoadGraphData()
		{
			for (int i = 0; i < CLogSettings.GRAPH_PARAM_NUM; i++)
			{
				numericBegin[i].Value = m_Graph.Param[i].BitBegin;
				numericEnd[i].Value = m_Graph.Param[i].BitEnd;
			}
			// Field A has no enable flag in the entry, and its check box is created disabled, so
			// it always shows as ticked.
			checkBoxParam[0].Checked = true;
			checkBoxParam[1].Checked = m_Graph.fEnB;
			checkBoxParam[2].Checked = m_Graph.fEnC;
			checkBoxParam[3].Checked = m_Graph.fEnD;
			checkBoxOpe.Checked = m_Graph.fEnOpe;
			textBoxOpe.Text = m_Graph.OpeExp;
			numericConst.Value = m_Graph.ConstValue;
			numericYMin.Value = m_Graph.YMin;
			numericYMax.Value = m_Graph.YMax;
			// A stored interval of 0 or less shows as 1, the control's minimum.
			numericYInterval.Value = Math.Max(1, m_Graph.YInterval);
			textBoxUnit.Text = m_Graph.Unit;
			// Digits above 6 show as 6, so a stored 9 is saved back as 6 on OK.
			numericDigit.Value = Math.Min(m_Graph.FormatDigit, (byte)6);
			buttonColor.BackColor = CCmnDef.ConvetRgbToColor(m_Graph.ColorRgb);
			textBoxLabel.Text = m_Graph.Label;
			checkBoxOutput.Checked = m_Graph.fOutput;
			textBoxOutput.Text = m_Graph.outputFile;
		}

		private void SetGraphData()
		{
			for (int i = 0; i < CLogSettings.GRAPH_PARAM_NUM; i++)
			{
				// Begin and end are swapped when entered backwards: "from 12 to 4" stores BitBegin
				// 4, BitEnd 12, BitLen 9.
				byte begin = (byte)Math.Min(numericBegin[i].Value, numericEnd[i].Value);
				byte end = (byte)Math.Max(numericBegin[i].Value, numericEnd[i].Value);
				m_Graph.Param[i].BitBegin = begin;
				m_Graph.Param[i].BitEnd = end;
				// With begin 4 and length 9 the mask below is ((1 << 9) - 1) << 4 = 0x1FF0. Length
				// 64 (bits 0 to 63) needs its own case, because a 64-bit shift count is taken
				// modulo 64: 1UL << 64 is 1, which would give a mask of 0.
				m_Graph.Param[i].BitLen = (byte)(end - begin + 1);
				// the field's bits in the 64 data bits
				m_Graph.Param[i].DataMask = (m_Graph.Param[i].BitLen == 64 ? ulong.MaxValue : ((1UL << m_Graph.Param[i].BitLen) - 1)) << begin;
			}
			m_Graph.fEnB = checkBoxParam[1].Checked;
			m_Graph.fEnC = checkBoxParam[2].Checked;
			m_Graph.fEnD = checkBoxParam[3].Checked;
			m_Graph.fEnOpe = checkBoxOpe.Checked;
			m_Graph.OpeExp = textBoxOpe.Text;
			m_Graph.ConstValue = numericConst.Value;
			// The Y limits are put in order the same way: min 100 and max -50 store YMin -50 and
			// YMax 100.
			m_Graph.YMin = (int)Math.Min(numericYMin.Value, numericYMax.Value);
			m_Graph.YMax = (int)Math.Max(numericYMin.Value, numericYMax.Value);
			m_Graph.YInterval = (int)numericYInterval.Value;
			m_Graph.Unit = textBoxUnit.Text;
			m_Graph.FormatDigit = (byte)numericDigit.Value;
			// Standard numeric format string; 2 digits give "F2", which prints 3.14159 as 3.14.
			m_Graph.Format = "F" + m_Graph.FormatDigit.ToString();
			m_Graph.ColorRgb = CCmnDef.ConvetColorToRgb(buttonColor.BackColor);
			m_Graph.Label = textBoxLabel.Text;
			m_Graph.fOutput = checkBoxOutput.Checked;
			m_Graph.outputFile = textBoxOutput.Text;
			// Marks the slot as holding data and enables the graph, whatever their earlier state.
			m_Graph.fData = true;
			m_Graph.fEnable = true;

			m_LogSettings.SetGraph(m_Graph, m_Index);
		}

		/// <summary>
		/// Runs before the form closes with the OK result set on the button; SetGraphData comes
		/// last, after CCmnDef.UpdatePROJFS.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			buttonOk.Focus();
			CCmnDef.UpdatePROJFS();
			SetGraphData();
		}

		private void buttonColor_Click(object sender, EventArgs e)
		{
			// The picker starts from the current colour, and Cancel keeps it; the colour reaches
			// the entry only in SetGraphData.
			using (var dlg = new ColorDialog { Color = buttonColor.BackColor })
			{
				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					buttonColor.BackColor = dlg.Color;
				}
			}
		}

		private void buttonOutput_Click(object sender, EventArgs e)
		{
			// Only the text box changes here; the path reaches the entry on OK.
			using (var dlg = new SaveFileDialog { FileName = textBoxOutput.Text })
			{
				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					textBoxOutput.Text = dlg.FileName;
				}
			}
		}

		/// <summary>
		/// Hides Form.Dispose rather than overriding it, so it runs only when called through a
		/// DlgGraph reference; the WPF control is detached before the host and the form are
		/// disposed.
		/// </summary>
		public new void Dispose()
		{
			elementHost.Child = null;
			elementHost.Dispose();
			base.Dispose();
		}

		/* ラベルと入力欄 */
		private T Add<T>(string caption, T ctrl, int x, int y, int width) where T : Control
		{
			// With a caption, a label goes at (x, y + 3) and the control moves 70 pixels right, so
			// Add("Y min", ..., 340, 152, 80) places the box at x 410.
			if (caption != null)
			{
				Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(x, y + 3) });
				x += 70;
			}
			ctrl.Location = new Point(x, y);
			ctrl.Width = width;
			Controls.Add(ctrl);
			return ctrl;
		}

		/// <summary>
		/// Only the range is set; the decimal places and increment keep their defaults.
		/// </summary>
		private NumericUpDown Number(decimal min, decimal max)
		{
			return new NumericUpDown { Minimum = min, Maximum = max };
		}

		/// <summary>
		/// Field rows start at y 100 and are 26 pixels apart; only field A's check box is created
		/// disabled.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();

			elementHost = new ElementHost { Location = new Point(12, 8), Size = new Size(660, 80) };
			condViewControl = new CondViewControl();
			elementHost.Child = condViewControl;
			Controls.Add(elementHost);

			for (int i = 0; i < CLogSettings.GRAPH_PARAM_NUM; i++)
			{
				int y = 100 + 26 * i;
				checkBoxParam[i] = Add(null, new CheckBox { Text = CLogSettings.GRAPH_PARAM[i], Enabled = i > 0 }, 12, y, 40);
				numericBegin[i] = Add("Bit from", Number(0, 63), 60, y, 50);
				numericEnd[i] = Add("to", Number(0, 63), 190, y, 50);
			}
			checkBoxOpe = Add(null, new CheckBox { Text = "Operation" }, 340, 100, 90);
			textBoxOpe = Add(null, new TextBox(), 432, 100, 240);
			numericConst = Add("Constant", new NumericUpDown { Minimum = -1000000, Maximum = 1000000, DecimalPlaces = 3 }, 340, 126, 100);
			numericYMin = Add("Y min", Number(CLogSettings.GRAPH_MIG_Y_RANGE, CLogSettings.GRAPH_MAX_Y_RANGE), 340, 152, 80);
			numericYMax = Add("Y max", Number(CLogSettings.GRAPH_MIG_Y_RANGE, CLogSettings.GRAPH_MAX_Y_RANGE), 510, 152, 80);
			numericYInterval = Add("Y interval", Number(1, CLogSettings.GRAPH_MAX_Y_RANGE), 340, 178, 80);
			textBoxUnit = Add("Unit", new TextBox(), 510, 178, 80);
			numericDigit = Add("Decimals", Number(0, 6), 12, 210, 50);
			buttonColor = Add("Colour", new Button(), 190, 208, 50);
			buttonColor.Click += buttonColor_Click;
			textBoxLabel = Add("Label", new TextBox(), 340, 210, 262);
			checkBoxOutput = Add(null, new CheckBox { Text = "Output" }, 12, 242, 70);
			textBoxOutput = Add(null, new TextBox(), 82, 242, 550);
			buttonOutput = Add(null, new Button { Text = "..." }, 638, 241, 34);
			buttonOutput.Click += buttonOutput_Click;

			buttonOk = Add(null, new Button { Text = "OK", DialogResult = DialogResult.OK }, 516, 278, 75);
			buttonOk.Click += buttonOk_Click;
			buttonCancel = Add(null, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel }, 597, 278, 75);

			ClientSize = new Size(684, 315);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
