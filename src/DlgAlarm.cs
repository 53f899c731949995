/*
 * Edits one alarm entry of a CLogSettings list in a modal dialog. The constructor picks the alarm
 * object to edit and binds it to the hosted WPF condition view. Load shows the alarm's foreground
 * and background colors on two buttons, and the color buttons and the paste menu change that
 * working object. Only OK writes back: it sets the alarm's flags, stores the button colors as RGB
 * values and hands the object to m_LogSettings at the same index.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;


using Forms = System.Windows.Forms;
using Media = System.Windows.Media;

using ViCSiM;

#pragma warning disable CS0618 // 型またはメンバーが旧型式です

namespace ViCSiM
{
    public partial class DlgAlarm : Form
    {
        /// <summary>
        /// Position of the alarm within m_LogSettings, used for the title and for the write-back on
        /// OK.
        /// </summary>
        private int m_Index;
        private CLogSettings m_LogSettings;
        private CLogSettings.ALARM_DATA m_Alarm;

        //--------------------
        // コンストラクタ
        //--------------------
        public DlgAlarm(CLogSettings LogSettings, int Index, CLogSettings.ALARM_DATA LogToAlarm)
        {
            InitializeComponent();

            m_Index = Index;
            m_LogSettings = LogSettings;

            // A caller-supplied alarm is edited as given; without one, the entry at m_Index is
            // taken through CopyAlarm.
            if (LogToAlarm == null)
            {
                m_Alarm = m_LogSettings.CopyAlarm(m_Index);
            }
            else
            {
                m_Alarm = LogToAlarm;
            }

            // The title ends in the one-based position, so index 0 shows 1.
            this.Text = CMultiLang.GetCultureString("TITLE_DLG_ALARM")
                + CMultiLang.GetCultureString("TITLE_DLG_LIST")
                + (m_Index + 1).ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            // Binding the WPF view to m_Alarm makes condition edits land on the same object that
            // SetAlarmData later stores.
            condViewControl.DataContext = m_Alarm;
        }
        //--------------------
        // Event
        //--------------------
        private void DlgAlarm_Load(object sender, EventArgs e)
        {
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            LoadAlarmData();
            this.Update();
        }

        public new void Dispose()
        {
            // The WPF child is detached from the ElementHost before the host is disposed, and only
            // then is the form itself disposed.
            condViewControl = null;
            elementHost.Child = null;
            elementHost.Dispose();
            elementHost = null;

            base.Dispose();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Moving focus to the button first takes it away from the control being edited, so
            // whatever that control commits on losing focus is in place before the data is read.
            buttonOk.Focus();
            CCmnDef.UpdatePROJFS();
            SetAlarmData();
        }
        private void buttonColor_Click(object sender, EventArgs e)
        {
            // Shared by both color buttons, the sender's own BackColor holds the edited color, and
            // cancelling the color dialog leaves it unchanged.
            Button btn = (Button)sender;
            colorDialog1.Color = btn.BackColor;
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                btn.BackColor = colorDialog1.Color;
            }
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when PkgInfoList is empty; otherwise the first entry is copied into
            // m_Alarm.
            if (0 < Program.PkgInfoList.Count)
            {
                // PkgのCondtionをAlarmに貼り付ける
                CCmnDef.Copy(Program.PkgInfoList[0], ref m_Alarm);
                m_Alarm.setAllEnable();
                LoadAlarmData();
            }
        }
        //--------------------
        // Method
        //--------------------
        private void LoadAlarmData()
        {
            buttonFore.BackColor = CCmnDef.ConvetRgbToColor(m_Alarm.ForeColorRgb);
            buttonBack.BackColor = CCmnDef.ConvetRgbToColor(m_Alarm.BackColorRgb);
        }

        private void SetAlarmData()
        {
            // Before storing, the alarm is marked as holding data and enabled.
            m_Alarm.fData = true;
            m_Alarm.fEnable = true;
            m_Alarm.fEnCh = true;
            m_Alarm.ForeColorRgb = CCmnDef.ConvetColorToRgb(buttonFore.BackColor);
            m_Alarm.BackColorRgb = CCmnDef.ConvetColorToRgb(buttonBack.BackColor);

            m_LogSettings.SetAlarm(m_Alarm, m_Index);
        }
    }
}
#pragma warning restore CS0618 // 型またはメンバーが旧型式です
