/*
 * Edits the two CAN and two LIN channel settings of a device setting object in a modal dialog,
 * working on deep copies so the caller's object changes only when OK is pressed. The constructor
 * copies the four channel settings, binds the designer's controls to those copies, and builds ten
 * ID-filter rows per channel in code. The Load handler then applies the mode-dependent locks,
 * shows each stored ID type and fills the mask bit grids. Hex ID text is parsed into the copies
 * whenever an ID text box loses focus. The OK handler writes the ID types back and puts the four
 * copies into the device setting object.
 */
using System;
using System.Windows.Forms;

namespace ViCSiM {
    public partial class DlgDeviceSettings : Form {

        private const int DGV_COL_WIDTH = 16;
        /// <summary>
        /// Height of each generated ID enable check box; the rows themselves are spaced 24 pixels
        /// apart.
        /// </summary>
        private const int DGV_ROW_HEIGHT = 17;

        /// <summary>
        /// Bit-grid row counts by ID type: index 0 (standard ID) gives 2 rows and index 1 (extended
        /// ID) gives 4. The LIN grids pass 1 directly instead of using this table.
        /// </summary>
        private readonly int[] DGV_ROW_COUNT = { 2, 4 };

        /// <summary>
        /// Ten generated filter rows per channel, one element per row. For each row i, the enable
        /// box, type combo and ID text box at index i belong together. The CAN rows also have an
        /// ID-type combo; the LIN rows do not.
        /// </summary>
        private CheckBox[] idEnCheckBoxCan1 = new CheckBox[10];
        private ComboBox[] exIdCombBoxCan1 = new ComboBox[10];
        private TextBox[] idTextBoxCan1 = new TextBox[10];

        private CheckBox[] idEnCheckBoxCan2 = new CheckBox[10];
        private ComboBox[] exIdCombBoxCan2 = new ComboBox[10];
        private TextBox[] idTextBoxCan2 = new TextBox[10];

        private CheckBox[] idEnCheckBoxLin1 = new CheckBox[10];
        private TextBox[] idTextBoxLin1 = new TextBox[10];

        private CheckBox[] idEnCheckBoxLin2 = new CheckBox[10];
        private TextBox[] idTextBoxLin2 = new TextBox[10];

        /// <summary>
        /// Mode passed in by the caller. It is compared only with CCmnDef.Mode.Simulation in the
        /// Load handler.
        /// </summary>
        byte m_mode;
        /// <summary>
        /// Caller's object. It is written to only in buttonOk_Click, where its four channel entries
        /// are replaced by the edited copies.
        /// </summary>
        CDeviceSetting m_deviceSettings;
        /// <summary>
        /// Working copies that every binding and handler edits. If the dialog is cancelled they are
        /// simply dropped.
        /// </summary>
        CCanSetting can1Setting;
        CCanSetting can2Setting;
        CLinSetting lin1Setting;
        CLinSetting lin2Setting;

        public DlgDeviceSettings(CDeviceSetting deviceSettings, byte mode) {

            this.m_mode = mode;
            m_deviceSettings = deviceSettings;
            // Deep copies keep edits made through the bindings away from deviceSettings until OK
            // is pressed.
            can1Setting = CCmnDef.DeepCopy(deviceSettings.CanSetting[0]);
            can2Setting = CCmnDef.DeepCopy(deviceSettings.CanSetting[1]);
            lin1Setting = CCmnDef.DeepCopy(deviceSettings.LinSetting[0]);
            lin2Setting = CCmnDef.DeepCopy(deviceSettings.LinSetting[1]);
            /***************/
            /* コンポーネント */
            InitializeComponent();
            /***************/

            /* CAN0 */
            CCmnDef.PrepareComboBox(comboBoxBrCan1, CCanSetting.BAUDRATE);
            // The combo's selected index is bound directly to baudrate, so baudrate is an index
            // into CCanSetting.BAUDRATE rather than a rate value. That list must be loaded by
            // PrepareComboBox before this binding is added.
            comboBoxBrCan1.DataBindings.Add("SelectedIndex", can1Setting, "baudrate");
            // The arguments are formatting off, source updated on every change, and true used in
            // place of a null source value. Listen-only below uses false for null.
            checkBoxTmCan1.DataBindings.Add("Checked", can1Setting, "fTerminator", false, DataSourceUpdateMode.OnPropertyChanged, true);
            checkBoxBoffCan1.DataBindings.Add("Checked", can1Setting, "fBoffRecover", false, DataSourceUpdateMode.OnPropertyChanged, true);
            checkBoxLmCan1.DataBindings.Add("Checked", can1Setting, "fListenOnly", false, DataSourceUpdateMode.OnPropertyChanged, false);

            // The binding on the next line writes only the on button. The off button must
            // therefore be checked here by hand, so that one of the pair shows checked when isOn
            // is false.
            offRadioBtnCan1.Checked = !can1Setting.filter.isOn;
            onRadioBtnCan1.DataBindings.Add("Checked", can1Setting.filter, "isOn", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // The panel is shown from the bound value now; after this,
            // onRadioBtnCan1_CheckedChanged keeps it in step.
            filterPanelCan1.Visible = onRadioBtnCan1.Checked;

            // The designer starts with the mask button checked. When isIdMode is true, this
            // binding checks the ID button instead, and the mask button unchecks because both sit
            // in the same group box.
            idModRadioBtnCan1.DataBindings.Add("Checked", can1Setting.filter, "isIdMode", false, DataSourceUpdateMode.OnPropertyChanged, false);
            /* CAN1 */
            CCmnDef.PrepareComboBox(comboBoxBrCan2, CCanSetting.BAUDRATE);
            comboBoxBrCan2.DataBindings.Add("SelectedIndex", can2Setting, "baudrate");
            checkBoxTmCan2.DataBindings.Add("Checked", can2Setting, "fTerminator", false, DataSourceUpdateMode.OnPropertyChanged, true);
            checkBoxBoffCan2.DataBindings.Add("Checked", can2Setting, "fBoffRecover", false, DataSourceUpdateMode.OnPropertyChanged, true);
            checkBoxLmCan2.DataBindings.Add("Checked", can2Setting, "fListenOnly", false, DataSourceUpdateMode.OnPropertyChanged, false);

            offRadioBtnCan2.Checked = !can2Setting.filter.isOn;
            onRadioBtnCan2.DataBindings.Add("Checked", can2Setting.filter, "isOn", false, DataSourceUpdateMode.OnPropertyChanged, false);
            filterPanelCan2.Visible = onRadioBtnCan2.Checked;

            idModRadioBtnCan2.DataBindings.Add("Checked", can2Setting.filter, "isIdMode", false, DataSourceUpdateMode.OnPropertyChanged, false);
            /* LIN0 */
            CCmnDef.PrepareComboBox(comboBoxBrLin1, CLinSetting.BAUDRATE);
            comboBoxBrLin1.DataBindings.Add("SelectedIndex", lin1Setting, "baudrate");
            checkBoxPrLin1.DataBindings.Add("Checked", lin1Setting, "fPullUp", false, DataSourceUpdateMode.OnPropertyChanged, true);

            offRadioBtnLin1.Checked = !lin1Setting.filter.isOn;
            onRadioBtnLin1.DataBindings.Add("Checked", lin1Setting.filter, "isOn", false, DataSourceUpdateMode.OnPropertyChanged, false);
            filterPanelLin1.Visible = onRadioBtnLin1.Checked;

            idModRadioBtnLin1.DataBindings.Add("Checked", lin1Setting.filter, "isIdMode", false, DataSourceUpdateMode.OnPropertyChanged, false);
            /* LIN1 */
            CCmnDef.PrepareComboBox(comboBoxBrLin2, CLinSetting.BAUDRATE);
            comboBoxBrLin2.DataBindings.Add("SelectedIndex", lin2Setting, "baudrate");
            checkBoxPrLin2.DataBindings.Add("Checked", lin2Setting, "fPullUp", false, DataSourceUpdateMode.OnPropertyChanged, true);

            offRadioBtnLin2.Checked = !lin2Setting.filter.isOn;
            onRadioBtnLin2.DataBindings.Add("Checked", lin2Setting.filter, "isOn", false, DataSourceUpdateMode.OnPropertyChanged, false);
            filterPanelLin2.Visible = onRadioBtnLin2.Checked;

            idModRadioBtnLin2.DataBindings.Add("Checked", lin2Setting.filter, "isIdMode", false, DataSourceUpdateMode.OnPropertyChanged, false);
            /* CAN0 の受信フィルタ */
            for (int i = 0; i < 10; i++) {
                idEnCheckBoxCan1[i] = new CheckBox();
                idEnCheckBoxCan1[i].Text = "ID" + (i + 1);
                idEnCheckBoxCan1[i].Size = new System.Drawing.Size(50, DGV_ROW_HEIGHT);
                idEnCheckBoxCan1[i].Location = new System.Drawing.Point(14, 23 + i * 24);
                // The enable check box for row i is bound to fEnId of filter entry i in the copy.
                idEnCheckBoxCan1[i].DataBindings.Add("Checked", can1Setting.filter.idFilter[i], "fEnId", false, DataSourceUpdateMode.OnPropertyChanged, false);
                groupBoxIdCan1.Controls.Add(idEnCheckBoxCan1[i]);

                exIdCombBoxCan1[i] = new ComboBox();
                exIdCombBoxCan1[i].Size = new System.Drawing.Size(80, 21);
                exIdCombBoxCan1[i].Location = new System.Drawing.Point(80, 20 + i * 24);
                CCmnDef.PrepareComboBox(exIdCombBoxCan1[i], CCmnDef.CAN_ID_TYPE);
                // Control-to-control binding: the type combo is enabled only while its row's check
                // box is checked.
                exIdCombBoxCan1[i].DataBindings.Add("Enabled", idEnCheckBoxCan1[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                // The handler is attached after PrepareComboBox fills the list. Any index change
                // refreshes every row's text box.
                exIdCombBoxCan1[i].SelectedIndexChanged += comboBoxIdCan1_SelectedIndexChanged;
                groupBoxIdCan1.Controls.Add(exIdCombBoxCan1[i]);

                idTextBoxCan1[i] = new TextBox();
                idTextBoxCan1[i].Size = new System.Drawing.Size(68, 21);
                idTextBoxCan1[i].Location = new System.Drawing.Point(165, 20 + i * 24);
                idTextBoxCan1[i].DataBindings.Add("Enabled", idEnCheckBoxCan1[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                // ID text is committed only on Leave; there is no binding on the text itself.
                idTextBoxCan1[i].Leave += textBoxIdCan1_TextLeaved;
                groupBoxIdCan1.Controls.Add(idTextBoxCan1[i]);
            }
            // Layout is resumed here, yet no SuspendLayout call on this group box appears in the
            // constructor.
            groupBoxIdCan1.ResumeLayout(false);
            // Only one of the ID list and the mask grids is visible, chosen by the bound ID-mode
            // button.
            groupBoxIdCan1.Visible = idModRadioBtnCan1.Checked;
            groupBoxMaskCan1.Visible = !idModRadioBtnCan1.Checked;
            // maskFilter[0] is the standard-ID mask and maskFilter[1] is the extended-ID mask;
            // each has its own enable box and bit grid.
            checkBoxMaskSCan1.DataBindings.Add("Checked", can1Setting.filter.maskFilter[0], "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // The same DontCare setting is applied to all six bit grids before they are
            // initialised in Load.
            dataGridViewBitSCan1.DontCare = true;
            checkBoxMaskECan1.DataBindings.Add("Checked", can1Setting.filter.maskFilter[1], "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            dataGridViewBitECan1.DontCare = true;
            /* CAN1 の受信フィルタ */
            for (int i = 0; i < 10; i++) {
                idEnCheckBoxCan2[i] = new CheckBox();
                idEnCheckBoxCan2[i].Text = "ID" + (i + 1);
                idEnCheckBoxCan2[i].Size = new System.Drawing.Size(50, DGV_ROW_HEIGHT);
                idEnCheckBoxCan2[i].Location = new System.Drawing.Point(14, 23 + i * 24);
                idEnCheckBoxCan2[i].DataBindings.Add("Checked", can2Setting.filter.idFilter[i], "fEnId", false, DataSourceUpdateMode.OnPropertyChanged, false);
                groupBoxIdCan2.Controls.Add(idEnCheckBoxCan2[i]);

                exIdCombBoxCan2[i] = new ComboBox();
                exIdCombBoxCan2[i].Size = new System.Drawing.Size(80, 21);
                exIdCombBoxCan2[i].Location = new System.Drawing.Point(80, 20 + i * 24);
                CCmnDef.PrepareComboBox(exIdCombBoxCan2[i], CCmnDef.CAN_ID_TYPE);
                exIdCombBoxCan2[i].DataBindings.Add("Enabled", idEnCheckBoxCan2[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                exIdCombBoxCan2[i].SelectedIndexChanged += comboBoxIdCan2_SelectedIndexChanged;
                groupBoxIdCan2.Controls.Add(exIdCombBoxCan2[i]);

                idTextBoxCan2[i] = new TextBox();
                idTextBoxCan2[i].Size = new System.Drawing.Size(68, 21);
                idTextBoxCan2[i].Location = new System.Drawing.Point(165, 20 + i * 24);
                idTextBoxCan2[i].DataBindings.Add("Enabled", idEnCheckBoxCan2[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                idTextBoxCan2[i].Leave += textBoxIdCan2_TextLeaved;
                groupBoxIdCan2.Controls.Add(idTextBoxCan2[i]);
            }
            groupBoxIdCan2.ResumeLayout(false);
            groupBoxIdCan2.Visible = idModRadioBtnCan2.Checked;
            groupBoxMaskCan2.Visible = !idModRadioBtnCan2.Checked;
            checkBoxMaskSCan2.DataBindings.Add("Checked", can2Setting.filter.maskFilter[0], "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            dataGridViewBitSCan2.DontCare = true;
            checkBoxMaskECan2.DataBindings.Add("Checked", can2Setting.filter.maskFilter[1], "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            dataGridViewBitECan2.DontCare = true;
            /* LIN0の受信フィルタ */
            for (int i = 0; i < 10; i++) {
                idEnCheckBoxLin1[i] = new CheckBox();
                idEnCheckBoxLin1[i].Text = "ID" + (i + 1);
                idEnCheckBoxLin1[i].Size = new System.Drawing.Size(50, DGV_ROW_HEIGHT);
                // The LIN rows are indented to x 24 and their text boxes sit at x 145, because the
                // LIN rows have no ID-type combo.
                idEnCheckBoxLin1[i].Location = new System.Drawing.Point(24, 23 + i * 24);
                idEnCheckBoxLin1[i].DataBindings.Add("Checked", lin1Setting.filter.idFilter[i], "fEnId", false, DataSourceUpdateMode.OnPropertyChanged, false);
                groupBoxIdLin1.Controls.Add(idEnCheckBoxLin1[i]);

                idTextBoxLin1[i] = new TextBox();
                idTextBoxLin1[i].Size = new System.Drawing.Size(68, 21);
                idTextBoxLin1[i].Location = new System.Drawing.Point(145, 20 + i * 24);
                idTextBoxLin1[i].DataBindings.Add("Enabled", idEnCheckBoxLin1[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                // LIN uses index 2 of the ID_LEN, ID_FORMAT and MAX_ID tables, next to the two CAN
                // ID types at 0 and 1. MaxLength is set before the text is filled.
                idTextBoxLin1[i].MaxLength = (int)CCmnDef.ID_LEN[2];
                // CAN rows get their text later, in comboBoxIdCan1_SelectedIndexChanged. LIN rows
                // have a single id, so their text is filled right here.
                idTextBoxLin1[i].Text = lin1Setting.filter.idFilter[i].id.ToString(CCmnDef.ID_FORMAT[2]);
                idTextBoxLin1[i].Leave += textBoxIdLin1_TextLeaved;
                groupBoxIdLin1.Controls.Add(idTextBoxLin1[i]);
            }
            groupBoxIdLin1.ResumeLayout(false);
            groupBoxIdLin1.Visible = idModRadioBtnLin1.Checked;
            groupBoxMaskLin1.Visible = !idModRadioBtnLin1.Checked;
            // LIN has a single mask filter rather than a pair, so the binding targets maskFilter
            // itself.
            checkBoxMaskLin1.DataBindings.Add("Checked", lin1Setting.filter.maskFilter, "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            // Forces the mask enable box on, whatever fEnMask held before. The box is bound, so
            // the change is meant to flow into the copy.
            checkBoxMaskLin1.Checked = true;
            dataGridViewBitLin1.DontCare = true;
            /* LIN1の受信フィルタ */
            for (int i = 0; i < 10; i++) {
                idEnCheckBoxLin2[i] = new CheckBox();
                idEnCheckBoxLin2[i].Text = "ID" + (i + 1);
                idEnCheckBoxLin2[i].Size = new System.Drawing.Size(50, DGV_ROW_HEIGHT);
                idEnCheckBoxLin2[i].Location = new System.Drawing.Point(24, 23 + i * 24);
                idEnCheckBoxLin2[i].DataBindings.Add("Checked", lin2Setting.filter.idFilter[i], "fEnId", false, DataSourceUpdateMode.OnPropertyChanged, false);
                groupBoxIdLin2.Controls.Add(idEnCheckBoxLin2[i]);

                idTextBoxLin2[i] = new TextBox();
                idTextBoxLin2[i].Size = new System.Drawing.Size(68, 21);
                idTextBoxLin2[i].Location = new System.Drawing.Point(145, 20 + i * 24);
                idTextBoxLin2[i].DataBindings.Add("Enabled", idEnCheckBoxLin2[i], "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
                idTextBoxLin2[i].MaxLength = (int)CCmnDef.ID_LEN[2];
                idTextBoxLin2[i].Text = lin2Setting.filter.idFilter[i].id.ToString(CCmnDef.ID_FORMAT[2]);
                idTextBoxLin2[i].Leave += textBoxIdLin2_TextLeaved;
                groupBoxIdLin2.Controls.Add(idTextBoxLin2[i]);
            }
            groupBoxIdLin2.ResumeLayout(false);
            groupBoxIdLin2.Visible = idModRadioBtnLin2.Checked;
            groupBoxMaskLin2.Visible = !idModRadioBtnLin2.Checked;
            checkBoxMaskLin2.DataBindings.Add("Checked", lin2Setting.filter.maskFilter, "fEnMask", false, DataSourceUpdateMode.OnPropertyChanged, false);
            checkBoxMaskLin2.Checked = true;
            dataGridViewBitLin2.DontCare = true;
            /* デフォルトフォームサイズのままダイアログ */
            /*   最大・最小化ボタンを非表示 */
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            // Together with FixedDialog above, this keeps the dialog at its designed size.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            /* タスクバーに表示しない */
            this.ShowInTaskbar = false;
            /* フォームオーナーの中央に表示 */
            this.StartPosition = FormStartPosition.CenterParent;

            /* [OK]と[キャンセル] を[Enter]キーや[Esc]キーで操作できるように */
            this.AcceptButton = buttonOk;
            this.CancelButton = buttonCancel;

            /* 内側に余白をつける */
            this.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);

        }
        /*------------------------------------------------------------------*/
        /* フォームロード */
        /*------------------------------------------------------------------*/
        private void DlgDeviceSettings_Load(object sender, EventArgs e) {
            /*-------------*/
            /* 多国語対応  */
            /*-------------*/
            this.Text = CMultiLang.GetCultureString("TITLE_DLG_DEV");
            // Simulation mode forces listen-only on for both CAN channels and locks it. Any other
            // mode value forces bus-off recovery on and locks it instead. Both checks go through the
            // bindings, so the forced value also lands in the copies.
            if (m_mode == (byte)CCmnDef.Mode.Simulation) {
                // Forcing Checked before disabling goes through the listen-only bindings, so both
                // copies end up with listen-only set.
                checkBoxLmCan1.Checked = true;
                checkBoxLmCan1.Enabled = false;
                checkBoxLmCan2.Checked = true;
                checkBoxLmCan2.Enabled = false;
            } else {
                checkBoxBoffCan1.Checked = true;
                checkBoxBoffCan1.Enabled = false;
                checkBoxBoffCan2.Checked = true;
                checkBoxBoffCan2.Enabled = false;
            }
            // Each row's combo is set from fExId: false gives index 0 (standard) and true gives
            // index 1 (extended). Each assignment raises comboBoxIdCan1/Can2_SelectedIndexChanged.
            for (int i = 0; i < 10; i++) {
                /* データを表示する */
                exIdCombBoxCan1[i].SelectedIndex = can1Setting.filter.idFilter[i].fExId ? 1 : 0;
                exIdCombBoxCan2[i].SelectedIndex = can2Setting.filter.idFilter[i].fExId ? 1 : 0;
            }
            /* 標準ID */
            dataGridViewBitSCan1.initMaskFilterDataGridViewBit(DGV_ROW_COUNT[0], (int)CCmnDef.ID_BIT_LEN[0], can1Setting.filter.maskFilter[0]);
            // The enable handlers are called directly with null arguments. This makes each grid's
            // ReadOnly state and colour match its enable check box at startup; they do not read
            // sender or e.
            checkBoxMaskECan1_CheckedChanged(null, null);
            /* 拡張ID */
            dataGridViewBitECan1.initMaskFilterDataGridViewBit(DGV_ROW_COUNT[1], (int)CCmnDef.ID_BIT_LEN[1], can1Setting.filter.maskFilter[1]);
            checkBoxMaskSCan1_CheckedChanged(null, null);
            /* IDフィルタに合わせて、ID表示を変更する */
            comboBoxIdCan1_SelectedIndexChanged(null, null);
            /* CAN1 */
            /* 標準ID */
            dataGridViewBitSCan2.initMaskFilterDataGridViewBit(DGV_ROW_COUNT[0], (int)CCmnDef.ID_BIT_LEN[0], can2Setting.filter.maskFilter[0]);
            // The CAN1 grids are set up the same way as the CAN0 grids above, with row counts from
            // DGV_ROW_COUNT and bit lengths from ID_BIT_LEN.
            checkBoxMaskSCan2_CheckedChanged(null, null);
            /* 拡張ID */
            dataGridViewBitECan2.initMaskFilterDataGridViewBit(DGV_ROW_COUNT[1], (int)CCmnDef.ID_BIT_LEN[1], can2Setting.filter.maskFilter[1]);
            checkBoxMaskECan2_CheckedChanged(null, null);
            /* IDに合わせて、ID表示を変更する */
            comboBoxIdCan2_SelectedIndexChanged(null, null);
            // Each LIN grid gets one row and bit length ID_BIT_LEN[2], and edits the LIN copy's
            // single mask filter.
            dataGridViewBitLin1.initMaskFilterDataGridViewBit(1, (int)CCmnDef.ID_BIT_LEN[2], lin1Setting.filter.maskFilter);
            checkBoxMaskLin1_CheckedChanged(null, null);
            dataGridViewBitLin2.initMaskFilterDataGridViewBit(1, (int)CCmnDef.ID_BIT_LEN[2], lin2Setting.filter.maskFilter);
            checkBoxMaskLin2_CheckedChanged(null, null);
            // The results are assigned here rather than in the designer. Clicking OK runs
            // buttonOk_Click first and then closes the modal dialog with OK; Cancel closes it
            // without touching the caller's object.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            tabControl.Dock = DockStyle.Fill;
            // Fixed tab sizing makes all four tabs 50 pixels wide while keeping the existing tab
            // height.
            tabControl.SizeMode = TabSizeMode.Fixed;
            tabControl.ItemSize = new System.Drawing.Size(50, tabControl.ItemSize.Height);
        }
        /*------------------------------------------------------------------*/
        /* OK ボタンのクリック */
        /*------------------------------------------------------------------*/
        private void buttonOk_Click(object sender, EventArgs e) {
            /* フォーカスを外すことにより Leave イベントが発生するので、*/
            /* OKボタンを押した後は、 ボタンにフォーカスを移動させておく */
            buttonOk.Focus();
            // Called before the copies are stored; what it updates is defined in CCmnDef.
            CCmnDef.UpdatePROJFS();

            // fExId is not bound, so the chosen ID type is copied back here: index 0 gives false
            // and any other index gives true.
            for (int i = 0; i < 10; i++) {
                can1Setting.filter.idFilter[i].fExId = exIdCombBoxCan1[i].SelectedIndex == 0 ? false : true;
                can2Setting.filter.idFilter[i].fExId = exIdCombBoxCan2[i].SelectedIndex == 0 ? false : true;
            }
            // The copies replace the caller's entries by reference, so the caller afterwards holds
            // the very objects the dialog edited.
            m_deviceSettings.CanSetting[0] = can1Setting;
            m_deviceSettings.CanSetting[1] = can2Setting;
            m_deviceSettings.LinSetting[0] = lin1Setting;
            m_deviceSettings.LinSetting[1] = lin2Setting;
        }
        /// <summary>
        /// Fires for both the check and the uncheck of the on button, so selecting off hides the
        /// filter panel too.
        /// </summary>
        private void onRadioBtnCan1_CheckedChanged(object sender, EventArgs e) {
            filterPanelCan1.Visible = onRadioBtnCan1.Checked;
        }

        private void idModRadioBtnCan1_CheckedChanged(object sender, EventArgs e) {
            groupBoxIdCan1.Visible = idModRadioBtnCan1.Checked;
            groupBoxMaskCan1.Visible = !idModRadioBtnCan1.Checked;
        }

        /// <summary>
        /// The mask grid is editable only while its enable box is checked.
        /// </summary>
        private void checkBoxMaskECan1_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitECan1, checkBoxMaskECan1.Checked);
        }

        private void checkBoxMaskSCan1_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitSCan1, checkBoxMaskSCan1.Checked);
        }

        /// <summary>
        /// Refreshes all ten rows, not just the row whose combo changed. Each filter entry stores
        /// one id per type, indexed by exType, so switching a row from standard (0) to extended (1)
        /// shows id[1] and keeps id[0] untouched.
        /// </summary>
        private void comboBoxIdCan1_SelectedIndexChanged(object sender, EventArgs e) {
            // A combo with no selection yields -1, which casts to a large uint.
            uint exType;
            for (int i = 0; i < 10; i++) {
                exType = (uint)exIdCombBoxCan1[i].SelectedIndex;
                // MaxLength is set before Text so the length limit matches the chosen ID type.
                idTextBoxCan1[i].MaxLength = (int)CCmnDef.ID_LEN[exType];
                idTextBoxCan1[i].Text = can1Setting.filter.idFilter[i].id[exType].ToString(CCmnDef.ID_FORMAT[exType]);
            }
        }

        /// <summary>
        /// Leaving any one text box re-parses all ten rows and rewrites their text. It works per
        /// row, using that row's current ID type.
        /// </summary>
        private void textBoxIdCan1_TextLeaved(object sender, EventArgs e) {
            uint id;
            uint exType;
            for (int i = 0; i < 10; i++) {
                exType = (uint)exIdCombBoxCan1[i].SelectedIndex;
                try {
                    // The text is read as hex, so "1A" gives 26. A value above MAX_ID for the type
                    // is cut down to that maximum.
                    id = Convert.ToUInt32(idTextBoxCan1[i].Text, 16);
                    if (CCmnDef.MAX_ID[exType] < id) {
                        id = CCmnDef.MAX_ID[exType];
                    }
                } catch (Exception) {
                    id = can1Setting.filter.idFilter[i].id[exType];
                    idTextBoxCan1[i].Text = id.ToString(CCmnDef.ID_FORMAT[exType]);
                }
                // Writes into the slot for the current type only; the other type's id for this row
                // is kept.
                can1Setting.filter.idFilter[i].id[exType] = id;
                /* Binding が反応しない上に、解除前のTextがMaxLengthを超えているとエラーが出る */
                idTextBoxCan1[i].Text = id.ToString(CCmnDef.ID_FORMAT[exType]);
            }
        }

        /// <summary>
        /// The CAN1 handlers below mirror the CAN0 handlers, working on can2Setting and the Can2
        /// controls.
        /// </summary>
        private void onRadioBtnCan2_CheckedChanged(object sender, EventArgs e) {
            filterPanelCan2.Visible = onRadioBtnCan2.Checked;
        }

        private void idModRadioBtnCan2_CheckedChanged(object sender, EventArgs e) {
            groupBoxIdCan2.Visible = idModRadioBtnCan2.Checked;
            groupBoxMaskCan2.Visible = !idModRadioBtnCan2.Checked;
        }

        private void checkBoxMaskECan2_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitECan2, checkBoxMaskECan2.Checked);
        }

        private void checkBoxMaskSCan2_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitSCan2, checkBoxMaskSCan2.Checked);
        }

        private void comboBoxIdCan2_SelectedIndexChanged(object sender, EventArgs e) {
            uint exType;
            for (int i = 0; i < 10; i++) {
                exType = (uint)exIdCombBoxCan2[i].SelectedIndex;
                idTextBoxCan2[i].MaxLength = (int)CCmnDef.ID_LEN[exType];
                idTextBoxCan2[i].Text = can2Setting.filter.idFilter[i].id[exType].ToString(CCmnDef.ID_FORMAT[exType]);
            }
        }

        private void textBoxIdCan2_TextLeaved(object sender, EventArgs e) {
            uint id;
            uint exType;
            for (int i = 0; i < 10; i++) {
                exType = (uint)exIdCombBoxCan2[i].SelectedIndex;
                try {
                    id = Convert.ToUInt32(idTextBoxCan2[i].Text, 16);
                    if (CCmnDef.MAX_ID[exType] < id) {
                        id = CCmnDef.MAX_ID[exType];
                    }
                } catch (Exception) {
                    id = can2Setting.filter.idFilter[i].id[exType];
                    idTextBoxCan2[i].Text = id.ToString(CCmnDef.ID_FORMAT[exType]);
                }
                can2Setting.filter.idFilter[i].id[exType] = id;
                /* Binding が反応しない上に、解除前のTextがMaxLengthを超えているとエラーが出る */
                idTextBoxCan2[i].Text = id.ToString(CCmnDef.ID_FORMAT[exType]);
            }
        }

        private void onRadioBtnLin1_CheckedChanged(object sender, EventArgs e) {
            filterPanelLin1.Visible = onRadioBtnLin1.Checked;
        }

        private void idModRadioBtnLin1_CheckedChanged(object sender, EventArgs e) {
            groupBoxIdLin1.Visible = idModRadioBtnLin1.Checked;
            groupBoxMaskLin1.Visible = !idModRadioBtnLin1.Checked;
        }
        private void checkBoxMaskLin1_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitLin1, checkBoxMaskLin1.Checked);
        }
        /// <summary>
        /// Same parse-clamp-restore steps as the CAN version, but with the single LIN type at index
        /// 2 and a single id per row.
        /// </summary>
        private void textBoxIdLin1_TextLeaved(object sender, EventArgs e) {
            uint id;
            for (int i = 0; i < 10; i++) {
                try {
                    id = Convert.ToUInt32(idTextBoxLin1[i].Text, 16);
                    if (CCmnDef.MAX_ID[2] < id) {
                        id = CCmnDef.MAX_ID[2];
                    }
                } catch (Exception) {
                    id = lin1Setting.filter.idFilter[i].id;
                    idTextBoxLin1[i].Text = id.ToString(CCmnDef.ID_FORMAT[2]);
                }
                // The clamped value is stored as a byte. For example, text "2A" parses to 42 and
                // is stored as 42, as long as MAX_ID[2] is not below it.
                lin1Setting.filter.idFilter[i].id = (byte)id;
                /* Binding が反応しない上に、解除前のTextがMaxLengthを超えているとエラーが出る */
                idTextBoxLin1[i].Text = id.ToString(CCmnDef.ID_FORMAT[2]);
            }
        }

        private void onRadioBtnLin2_CheckedChanged(object sender, EventArgs e) {
            filterPanelLin2.Visible = onRadioBtnLin2.Checked;
        }

        private void idModRadioBtnLin2_CheckedChanged(object sender, EventArgs e) {
            groupBoxIdLin2.Visible = idModRadioBtnLin2.Checked;
            groupBoxMaskLin2.Visible = !idModRadioBtnLin2.Checked;
        }

        private void checkBoxMaskLin2_CheckedChanged(object sender, EventArgs e) {
            setDgvEnable(dataGridViewBitLin2, checkBoxMaskLin2.Checked);
        }
        /// <summary>
        /// Mirrors textBoxIdLin1_TextLeaved for lin2Setting and the Lin2 text boxes.
        /// </summary>
        private void textBoxIdLin2_TextLeaved(object sender, EventArgs e) {
            uint id;
            for (int i = 0; i < 10; i++) {
                try {
                    id = Convert.ToUInt32(idTextBoxLin2[i].Text, 16);
                    if (CCmnDef.MAX_ID[2] < id) {
                        id = CCmnDef.MAX_ID[2];
                    }
                } catch (Exception) {
                    id = lin2Setting.filter.idFilter[i].id;
                    idTextBoxLin2[i].Text = id.ToString(CCmnDef.ID_FORMAT[2]);
                }
                lin2Setting.filter.idFilter[i].id = (byte)id;
                /* Binding が反応しない上に、解除前のTextがMaxLengthを超えているとエラーが出る */
                idTextBoxLin2[i].Text = id.ToString(CCmnDef.ID_FORMAT[2]);
            }
        }
        /// <summary>
        /// Shared by all six mask enable handlers. It toggles editing through ReadOnly and shows
        /// the state with one of two CCmnDef background colours, without disabling the grid
        /// control.
        /// </summary>
        private void setDgvEnable(DataGridViewBit dgv, bool enable) {
            if (enable) {
                dgv.ReadOnly = false;
                dgv.DefaultCellStyle.BackColor = CCmnDef.DGV_BACKCOLOR;
            } else {
                dgv.ReadOnly = true;
                dgv.DefaultCellStyle.BackColor = CCmnDef.DGV_READONLY_BACKCOLOR;
            }
        }
    }
}
