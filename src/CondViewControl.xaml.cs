/*
 * Edits a Cond taken from the DataContext when the control loads, using combo boxes, check boxes,
 * an ID text box, a DLC spinner and eight two-character data-byte boxes. Channel indexes below
 * CCmnDef.LIN_CH follow the CAN rules and the others the LIN rules: the channel and direction
 * handlers swap the frame-type, ID and checksum choices, and typeComboBox_SelectionChanged, which
 * also runs again on each DLC change, decides which data boxes take input. Data text and
 * m_cond.Data/DataMask are synced on focus loss and around the bit-mask dialogs, where "XX" and
 * "**" show mask states instead of byte values. m_fId, set by whichever of the ID or data boxes
 * last took focus, chooses which dialog the @Edit menu opens. Unloading removes the handlers and
 * clears the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ViCSiM
{
    /// <summary>
    /// CondViewControl.xaml の相互作用ロジック
    /// </summary>
    public partial class CondViewControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The condition being edited, read from DataContext in UserControl_Loaded; every handler
        /// that dereferences it without a null check assumes Loaded has already set it.
        /// </summary>
        private Cond m_cond;
        /// <summary>
        /// The eight data-byte boxes, where box i always maps to m_cond.Data[i] and
        /// m_cond.DataMask[i].
        /// </summary>
        private TextBox[] m_DataArray;
        private bool m_fId;

        public CondViewControl()
        {
            InitializeComponent();

            m_DataArray = new TextBox[8] { textBoxD0, textBoxD1, textBoxD2, textBoxD3, textBoxD4, textBoxD5, textBoxD6, textBoxD7 };

            m_fId = true;

            idTextBox.CharacterCasing = CharacterCasing.Upper;

            // Each data box holds one byte as two hex digits, or the two-character mask markers
            // "XX" and "**". All boxes start disabled until the data and DLC state enable them.
            for (int i = 0; i < 8; i++)
            {
                m_DataArray[i].CharacterCasing = CharacterCasing.Upper;
                m_DataArray[i].MaxLength = 2;
                m_DataArray[i].IsEnabled = false;
            }
        }

        #region 画面初期化、終了

        /// <summary>
        /// ロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If DataContext is not a Cond, this cast throws; if it is null, nothing is filled in
            // and no handlers are attached.
            m_cond = (Cond)DataContext;
            if (m_cond != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    // Only the MASK_XX and MASK_S bits decide the text: MASK_XX alone shows "XX",
                    // both bits show "**", and any other combination shows the stored byte as hex,
                    // for example 0x0A as "0A".
                    switch (m_cond.DataMask[i] & (Def.MASK_XX | Def.MASK_S))
                    {
                        case Def.MASK_XX:
                            m_DataArray[i].Text = "XX";
                            break;
                        case Def.MASK_XX | Def.MASK_S:
                            m_DataArray[i].Text = "**";
                            break;
                        default:
                            m_DataArray[i].Text = m_cond.Data[i].ToString("X2");
                            break;
                    }
                    // Filters typed characters so only hex digits and X can be entered.
                    m_DataArray[i].PreviewTextInput += textBoxData_OnPreviewTextInput;
                }

                dirComboBox.ItemsSource = CCmnDef.DIR_TYPE;
                chComboBox.ItemsSource = CCmnDef.CH_TYPE;
                idComboBox.ItemsSource = CCmnDef.ID_TYPE;
                csComboBox.ItemsSource = CCmnDef.CHECKSUM_TYPE;

                // Applies the channel-dependent layout once for the loaded condition; the sender
                // and args are not used, so null is passed.
                chComboBox_SelectionChanged(null, null);

                // These handlers are subscribed only after the initial layout call above, so the
                // selection changes that call makes are not delivered through these subscriptions.
                dirComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.dirComboBox_SelectionChanged);
                chComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.chComboBox_SelectionChanged);
                typeComboBox.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.typeComboBox_SelectionChanged);
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            #region イベント解除

            // Detaches every handler from each control so that none of them runs against the
            // condition after unloading.
            CEventHelper.RemoveAllEventHandlers(dirCheckBox);
            CEventHelper.RemoveAllEventHandlers(typeCheckBox);
            CEventHelper.RemoveAllEventHandlers(idCheckBox);
            CEventHelper.RemoveAllEventHandlers(dlcCheckBox);
            CEventHelper.RemoveAllEventHandlers(DlcNumer);
            CEventHelper.RemoveAllEventHandlers(dataCheckBox);
            CEventHelper.RemoveAllEventHandlers(csCheckBox);

            CEventHelper.RemoveAllEventHandlers(chComboBox);
            CEventHelper.RemoveAllEventHandlers(dirComboBox);
            CEventHelper.RemoveAllEventHandlers(typeComboBox);
            CEventHelper.RemoveAllEventHandlers(idComboBox);
            CEventHelper.RemoveAllEventHandlers(csComboBox);

            CEventHelper.RemoveAllEventHandlers(idTextBox);
            for (int i = 0; i < 8; i++)
            {
                CEventHelper.RemoveAllEventHandlers(m_DataArray[i]);
            }

            // Clearing the DataContext drops the binding to the condition; m_cond itself still
            // holds its reference.
            DataContext = null;
            #endregion

        }

        #endregion

        #region 入出力処理

        /// <summary>
        /// テキストボックスにフォーカスを合わせる
        /// text:http://msdn.microsoft.com/en-us/library/ms750612(v=vs.85).aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // The click may land on an inner element of the TextBox template, so the walk climbs
            // the visual tree until it reaches the TextBox or runs out of parents.
            DependencyObject dep = e.OriginalSource as UIElement;

            while ((dep != null) && !(dep is System.Windows.Controls.TextBox))
                dep = VisualTreeHelper.GetParent(dep);

            if (dep != null)
            {
                System.Windows.Controls.TextBox tb = (System.Windows.Controls.TextBox)dep;
                if (!tb.IsKeyboardFocusWithin)
                {
                    tb.Focus();
                    // Marking the click handled stops the default mouse handling from placing a
                    // caret after Focus, so a selection made on focus, as SelectAllText does,
                    // stays in place.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// テキストボックスの入力制限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxData_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input is upper-cased before the check, so a typed "x" passes as "X" and lowercase
            // hex digits are also accepted.
            string text = e.Text.ToUpper();
            if ("X" != text && "XX" != text)
            {
                try
                {
                    // The parse result is not used; the call only tests whether the text is valid
                    // hex. For example, "G" or "*" throws, so the character is rejected, which
                    // means "**" can only appear through code, never by typing.
                    Convert.ToByte(text, 16);
                }
                catch (Exception)
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region 入力制限処理

        /// <summary>
        /// 方向コンボボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dirComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            #region フレームタイプ
            // The CAN or LIN decision here uses the channel stored in m_cond, not the current
            // selection in chComboBox.
            if (m_cond.Ch < CCmnDef.LIN_CH)
            {
                typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;
            }
            else
            {
                // On a LIN channel, direction index 1 offers the master frame types and any other
                // index offers the slave frame types.
                if (1 == dirComboBox.SelectedIndex)
                {
                    typeComboBox.ItemsSource = CCmnDef.MASTER_FRAME_TYPE;
                }
                else
                {
                    typeComboBox.ItemsSource = CCmnDef.SLAVE_FRAME_TYPE;
                }

            }
            // Replacing ItemsSource drops the current selection, so the frame type is restored
            // from m_cond.Type after each swap.
            typeComboBox.SelectedIndex = m_cond.Type;

            #endregion

        }

        /// <summary>
        /// Chコンボボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            #region CAN
            // Here the CAN or LIN decision uses the channel as currently selected in the combo
            // box.
            if (chComboBox.SelectedIndex < CCmnDef.LIN_CH)
            {
                typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;

                // fExId maps to index 0 when false and 1 when true, so a CAN condition shows its
                // standard or extended ID kind.
                idComboBox.SelectedIndex = Convert.ToInt32(m_cond.fExId);
                idComboBox.ItemsSource = CCmnDef.CAN_ID_TYPE;
                idComboBox.IsEnabled = true;

                DlcNumer.Mininum = 0;

                csCheckBox.Visibility = System.Windows.Visibility.Collapsed;
                csComboBox.Visibility = System.Windows.Visibility.Collapsed;

            }
            #endregion

            #region LIN
            else
            {
                // Switching on the nullable IsChecked acts only on true; null and false leave
                // dirCheckBox unchanged.
                switch (typeCheckBox.IsChecked)
                {
                    case true:
                        dirCheckBox.IsChecked = true;
                        break;
                }

                // The frame-type list follows the stored direction, where 1 selects the master
                // types, matching the rule in dirComboBox_SelectionChanged.
                if (1 == m_cond.Dir)
                {
                    typeComboBox.ItemsSource = CCmnDef.MASTER_FRAME_TYPE;
                }
                else
                {
                    typeComboBox.ItemsSource = CCmnDef.SLAVE_FRAME_TYPE;
                }

                idComboBox.ItemsSource = CCmnDef.ID_TYPE;
                // On LIN the ID kind is fixed at index 2 and the combo box is locked, so kinds 0
                // and 1 stay CAN-only.
                idComboBox.SelectedIndex = 2;
                idComboBox.IsEnabled = false;

                // LIN raises the DLC minimum to 1 and moves a value of 0 up to 1; CAN allows 0.
                DlcNumer.Mininum = 1;
                if (0 == DlcNumer.Value)
                {
                    DlcNumer.Value = 1;
                }

 
                csCheckBox.Visibility = System.Windows.Visibility.Visible;
                csComboBox.Visibility = System.Windows.Visibility.Visible;

                // The checksum type selection is restored from the condition each time the LIN
                // layout is applied.
                csComboBox.SelectedIndex = m_cond.CsType;

            }
            #endregion

            // Both branches may have replaced the frame-type list, so the stored type is selected
            // again at the end.
            typeComboBox.SelectedIndex = m_cond.Type;

        }

        /// <summary>
        /// CheckBox状態を元に各コントロールのEnableを制御する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void typeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Also reached from the DLC spinner, which may change before Loaded has set m_cond.
            if (null == m_cond)
            {
                return;
            }

            // Marks the first DlcNumer.Value bytes as usable. For example, a DLC of 3 gives true
            // for indexes 0 to 2 and false for 3 to 7.
            bool[] dataEnable = new bool[8] { false, false, false, false, false, false, false, false };
            int dataLen = DlcNumer.Value;

            // A CAN frame of the remote type unticks the data check box.
            if (((int)CCmnDef.FRAME_TYPE_CAN.FRM_REMOTE == m_cond.Type) && (m_cond.Ch < CCmnDef.LIN_CH))
            {
                dataCheckBox.IsChecked = false;
            }

            for (int i = 0; i < dataLen; i++)
            {
                dataEnable[i] = true;
            }

            #region CAN/LINの分岐
            for (int i = 0; i < 8; i++)
            {
                #region CAN
                // CAN normal frames and every LIN frame follow the data check box; any other CAN
                // frame type falls to the else branch and has all boxes disabled.
                if (((int)CCmnDef.FRAME_TYPE_CAN.FRM_NORMAL == m_cond.Type && m_cond.Ch < CCmnDef.LIN_CH) || m_cond.Ch >= CCmnDef.LIN_CH)
                {
                    // Only a ticked data box changes the enabled state here, to the DLC pattern;
                    // if it is unticked, the boxes keep their current state.
                    switch (dataCheckBox.IsChecked)
                    {
                        case true:
                            m_DataArray[i].IsEnabled = dataEnable[i];
                            break;
                    }

                }
                #endregion
                #region LIN
                else
                {
                    m_DataArray[i].IsEnabled = false;
                }
                #endregion
            }
            #endregion
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// DLCのtextboxの値が変わったら呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumberUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            // A new DLC changes how many data bytes are usable, so the enable rules are run again
            // with the current state.
            typeComboBox_SelectionChanged(null, null);
        }

        /// <summary>
        /// ＠Editをクリックして呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            #region IDビットマスク
            // m_fId reflects whether the ID box or a data box last took focus, which decides which
            // dialog opens.
            if (m_fId)
            {
                int kind = idComboBox.SelectedIndex;

                // Each ID kind keeps its own value in m_cond.Id, indexed by the selected kind, so
                // the dialog edits only the ID of that kind.
                DlgIdBit dlgIdBit = new DlgIdBit(m_cond.Id[kind], kind);
                if (System.Windows.Forms.DialogResult.OK == dlgIdBit.ShowDialog())
                {
                    // On OK the new ID is stored, shown in the kind's format, and change
                    // notification is raised; on cancel nothing changes.
                    m_cond.Id[kind] = dlgIdBit.GetId();
                    idTextBox.Text = m_cond.Id[kind].ToString(CCmnDef.ID_FORMAT[kind]);


                    m_cond.raisePropertyChanged("Id");
                }
                dlgIdBit.Dispose();
            }
            #endregion

            #region データビットマスク
            else
            {
                //byte col, byteを作り直して
                for (int i = 0; i < 8; i++)
                {
                    // Before the dialog opens, the arrays are refreshed from the box texts so any
                    // edit still in a box is included.
                    try
                    {
                        m_cond.Data[i] = Convert.ToByte(m_DataArray[i].Text, 16);
                        m_cond.DataMask[i] = 0x00;
                    }
                    catch (Exception)
                    {
                        // Unparsable text other than X or XX, such as "**", leaves that byte's
                        // Data and DataMask untouched, so a "**" mask made earlier carries into
                        // the dialog.
                        if (m_DataArray[i].Text == "X" || m_DataArray[i].Text == "XX")
                        {
                            m_cond.Data[i] = 0x00;
                            m_cond.DataMask[i] = Def.MASK_XX | Def.MASK_RXXOR;
                        }
                    }
                }

                // The dialog receives m_cond.Data and m_cond.DataMask themselves, and after OK the
                // box texts are rebuilt from those same arrays.
                DlgDataBit dlgData = new DlgDataBit(m_cond.Data, m_cond.DataMask, true);
                //フォームを表示
                if (System.Windows.Forms.DialogResult.OK == dlgData.ShowDialog())
                {
                    // Uses the same text mapping as UserControl_Loaded: "XX", "**", or two hex
                    // digits.
                    for (int i = 0; i < 8; i++)
                    {
                        switch (m_cond.DataMask[i] & (Def.MASK_XX | Def.MASK_S))
                        {
                            case Def.MASK_XX:
                                m_DataArray[i].Text = "XX";
                                break;
                            case Def.MASK_XX | Def.MASK_S:
                                m_DataArray[i].Text = "**";
                                break;
                            default:
                                m_DataArray[i].Text = m_cond.Data[i].ToString("X2");
                                break;
                        }
                    }
                    m_cond.raisePropertyChanged("Data");
                }
                dlgData.Dispose();
            }
            #endregion

            // Set again after either dialog: the menu and dialog leave focus where it was, so a later
            // @Edit on the ID text box opens the ID dialog again.
            m_fId = idTextBox.IsFocused;

        }



        #endregion

        #region 入力値変更イベント

        #region IDチェンジボックス
        /// <summary>
        /// 種類チェンジボックス：このイベントで入力値設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            m_fId = true;
        }

        /// <summary>
        /// idテキストボックスからフォーカスが外れた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            string str = idTextBox.Text;
            uint value;
            int kind = idComboBox.SelectedIndex;

            try
            {
                // Any parse failure ends as 0, including empty text, non-hex text, or text too
                // large for a uint; such a value is not clamped.
                value = Convert.ToUInt32(str, 16);

                // A valid value above the limit for the current kind is capped at
                // CCmnDef.MAX_ID[kind].
                if (CCmnDef.MAX_ID[kind] < value)
                {
                    value = CCmnDef.MAX_ID[kind];
                }
            }
            catch (Exception)
            {
                value = 0;
            }

            idTextBox.Text = value.ToString(CCmnDef.ID_FORMAT[kind]);
            // Only the ID of the selected kind is stored; the IDs of the other kinds are left
            // unchanged.
            m_cond.Id[kind] = value;

        }
        #endregion

        /// <summary>
        /// comboboxの値が変わったら、変更の対象になったアイテムのみを巡回する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // kind indexes CCmnDef.ID_LEN, ID_FORMAT and m_cond.Id, so the text box's length
            // limit, format and value all follow the chosen ID kind.
            int kind = ((ComboBox)sender).SelectedIndex;

            idTextBox.MaxLength = (int)CCmnDef.ID_LEN[kind];

            if (null != m_cond)
            {
                idTextBox.Text = m_cond.Id[kind].ToString(CCmnDef.ID_FORMAT[kind]);

                // Kinds 0 and 1 set fExId to false and true; kind 2, the LIN ID, leaves it as it
                // was.
                if (kind < 2)
                {
                    m_cond.fExId = Convert.ToBoolean(kind);
                }
                // Notification is raised even for kind 2, when fExId was not changed.
                m_cond.raisePropertyChanged("fExId");
            }
        }
        #region データチェンジボックス
        /// <summary>
        /// データテキストボックスフォーカス取得時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxData_GotFocus(object sender, RoutedEventArgs e)
        {
            m_fId = false;
        }

        /// <summary>
        /// フォーカス外れたら、で値の整形(必ず16進数にする)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxData_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string str = textBox.Text;

            // Normal byte text is reformatted to two hex digits, for example "A" becomes "0A", and
            // any unparsable text becomes "00"; the marker texts are left as typed.
            if ("X" != str && "XX" != str && "*" != str && "**" != str)
            {
                byte value;
                try
                {
                    value = Convert.ToByte(str, 16);
                }
                catch (Exception)
                {
                    value = 0x00;
                }
                textBox.Text = value.ToString("X2");
            }

            // All eight boxes are copied back into the condition, not just the one that lost
            // focus.
            for (int i = 0; i < 8; i++)
            {
                string dataText = m_DataArray[i].Text;
                if ("X" == dataText || "XX" == dataText)
                {
                    m_cond.Data[i] = 0x00;
                    m_cond.DataMask[i] = Def.MASK_XX | Def.MASK_RXXOR;
                }
                else
                {
                    if ("*" == dataText || "**" == dataText)
                    {
                        // "*" or "**" ORs the two bits into the existing mask and keeps the byte,
                        // while "X" or "XX" replaces both the byte and the mask.
                        m_cond.DataMask[i] |= Def.MASK_XX | Def.MASK_S;
                    }
                    else
                    {
                        // Every remaining box is expected to hold hex text at this point; the
                        // parse here has no fallback.
                        m_cond.Data[i] = Convert.ToByte(m_DataArray[i].Text, 16);
                        m_cond.DataMask[i] = 0x000;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// データチェックボックがチェックされたら各テキストボックスは入力可となる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            int len;

            // The handler checks dataCheckBox's own state instead of the sender, so it returns
            // early whenever that box is not ticked.
            if (dataCheckBox.IsChecked == false)
            {
                return;
            }

            // A CAN channel with the type check ticked and frame-type index 1 does not allow data,
            // so the tick is undone before any box is enabled.
            if (typeCheckBox.IsChecked == true && chComboBox.SelectedIndex < CCmnDef.LIN_CH && typeComboBox.SelectedIndex == 1)
            {
                dataCheckBox.IsChecked = false;
                return;
            }

            // Without a DLC constraint all eight bytes are editable; with dlcCheckBox ticked only
            // the first DLC bytes are. For example, a DLC of 5 enables boxes 0 to 4 and disables 5
            // to 7.
            len = 8;
            if (dlcCheckBox.IsChecked == true)
            {
                len = DlcNumer.Value;
            }

            for (int i = 0; i < len; i++)
            {
                m_DataArray[i].IsEnabled = true;
            }
            for (int i = len; i < 8; i++)
            {
                m_DataArray[i].IsEnabled = false;
            }
        }

        /// <summary>
        /// CheckBoxのチェックが外れたら、各テキストは入力不可となる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unticking the DLC box removes the length limit, so all eight boxes are enabled if
            // data is still ticked; if data is unticked, nothing changes.
            if (sender == dlcCheckBox)
            {
                if (dataCheckBox.IsChecked == true)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        m_DataArray[i].IsEnabled = true;
                    }
                    return;
                }
            }
            else
            {
                // Any other sender disables all eight boxes.
                for (int i = 0; i < 8; i++)
                {
                    m_DataArray[i].IsEnabled = false;
                }
            }

        }

        /// <summary>
        /// テキストが変更されたたびに呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void idTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (m_cond != null)
            {
                // Raised on every keystroke, though m_cond.Id itself changes only on focus loss or
                // through the ID dialog.
                m_cond.raisePropertyChanged("Id");
            }
        }

        private void textBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Likewise, m_cond.Data changes only on focus loss or through the data dialog, not on
            // each keystroke.
            if (m_cond != null)
            {
                m_cond.raisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// フォーカスを取ったら初期に編集した値をすべて選択状態にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAllText(Object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the original source, so the handler also works when the focus event is routed
            // up from a child TextBox; other sources are ignored.
            System.Windows.Controls.TextBox textBox = e.OriginalSource as System.Windows.Controls.TextBox;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
        }
        #endregion
    }
}
