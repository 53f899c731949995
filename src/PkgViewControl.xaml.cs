/*
 * Edits one PkgInfo frame entry taken from the DataContext: its ID and ID format, direction,
 * channel, frame type, DLC, checksum and eight data bytes. Loaded fills the data boxes from Data
 * and DataMask, sets the combo lists, runs the channel and type logic once, and only then attaches
 * the combo handlers. Channel, direction, type and DLC changes all end in
 * typeComboBox_SelectionChanged, which recomputes DontCare, the checksum list and which data boxes
 * are enabled. Focus handlers write the typed hex back into the PkgInfo, and m_fId decides whether
 * the context menu edits the ID or the data bits.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace ViCSiM
{
    /// <summary>
    /// PkgViewControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PkgViewControl : UserControl
    {
        #region メンバ変数
        /// <summary>
        /// Set from DataContext in Loaded and null until then, which the text-change and type
        /// handlers check for.
        /// </summary>
        private PkgInfo m_pkg;
        /// <summary>
        /// Boxes D0 to D7 in order, so index i shows Data[i] and DataMask[i]; every loop here
        /// assumes exactly eight.
        /// </summary>
        public TextBox[] m_DataArray;
        /// <summary>
        /// Recomputed by checkDontCare; lets the typing filter accept X and is passed to the
        /// data-bit dialog.
        /// </summary>
        public bool DontCare;
        /// <summary>
        /// True while the ID box was the last of the ID and data boxes to get focus; MenuItem_Click
        /// uses it to choose the ID or the data dialog.
        /// </summary>
        private bool  m_fId;
        #endregion

        #region コンストラクタ
        public PkgViewControl()
        {
            InitializeComponent();

            m_DataArray = new TextBox[8]
            {
                textBoxD0, textBoxD1, textBoxD2, textBoxD3,textBoxD4, textBoxD5, textBoxD6, textBoxD7
            };

            // Starts true so the context menu edits the ID before any box has had focus.
            m_fId = true;

            idTextBox.CharacterCasing = CharacterCasing.Upper;

            for (int i=0; i<8; i++)
            {
                m_DataArray[i].CharacterCasing = CharacterCasing.Upper;
                // Two characters hold one hex byte or a two-character marker such as XX or **.
                m_DataArray[i].MaxLength = 2;
            }
        }
        #endregion

        #region プロパティ
        #endregion

        #region パブリックメソッド
        #endregion

        #region パブリック　コールバック
        #endregion

        #region プライベートメソッド
        #endregion

        #region プライベート　コールバック
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // When DataContext is null, nothing below runs: no bytes are shown and no handlers are
            // attached.
            m_pkg = (PkgInfo)this.DataContext;

            if (m_pkg != null)
            {
                for (int i = 0; i < 8; i++)
                {
                    // The XX and S bits of a mask entry mark the byte: XX alone shows "XX", both
                    // bits show "**", anything else shows the stored value as two hex digits, e.g.
                    // 0x0A as "0A".
                    switch (m_pkg.DataMask[i] & (Def.MASK_XX | Def.MASK_S))
                    {
                        case Def.MASK_XX:
                            m_DataArray[i].Text = "XX";
                            break;
                        case Def.MASK_XX | Def.MASK_S:
                            m_DataArray[i].Text = "**";
                            break;
                        default:
                            m_DataArray[i].Text = m_pkg.Data[i].ToString("X2");
                            break;
                    }
                    // The hex-only typing filter is attached per box here, so it exists only after
                    // a load that found a PkgInfo.
                    m_DataArray[i].PreviewTextInput += textBoxData_OnPreviewTextInput;
                }

                dirComboBox.ItemsSource = CCmnDef.DIR_TYPE;
                chComboBox.ItemsSource = CCmnDef.CH_TYPE;
                idComboBox.ItemsSource = CCmnDef.ID_TYPE;

                // Called with a null sender before the handlers below are attached, to sync the
                // lists, ID format, DLC minimum and box enabling to the loaded PkgInfo without
                // resetting its checksum choice.
                this.chComboBox_SelectionChanged(null, null);
                this.typeComboBox_SelectionChanged(null, null);

                // Attached after the setup calls so the selections made during setup don't trigger
                // them from here.
                dirComboBox.SelectionChanged += new SelectionChangedEventHandler(this.dirComboBox_SelectionChanged);
                chComboBox.SelectionChanged += new SelectionChangedEventHandler(this.chComboBox_SelectionChanged);
                typeComboBox.SelectionChanged += new SelectionChangedEventHandler(this.typeComboBox_SelectionChanged);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removes the handlers from each input element, including those attached in Loaded;
            // clearing DataContext afterwards means a later Loaded does no setup unless a new
            // PkgInfo is assigned.
            CEventHelper.RemoveAllEventHandlers(chComboBox);
            CEventHelper.RemoveAllEventHandlers(dirComboBox);
            CEventHelper.RemoveAllEventHandlers(typeComboBox);
            CEventHelper.RemoveAllEventHandlers(idComboBox);
            CEventHelper.RemoveAllEventHandlers(idTextBox);
            CEventHelper.RemoveAllEventHandlers(DlcNumer);
            CEventHelper.RemoveAllEventHandlers(csComboBox);

            for (int i = 0; i < 8; i++)
            {
                CEventHelper.RemoveAllEventHandlers(m_DataArray[i]);
            }
            this.DataContext = null;
        }

        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            // Walks up the visual tree from the clicked element to the nearest enclosing TextBox,
            // if there is one.
            DependencyObject parent = e.OriginalSource as UIElement;
            while (parent != null && !(parent is TextBox))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            if (parent != null)
            {
                var textBox = (TextBox)parent;
                // Only a click into an unfocused box is intercepted: it focuses the box and marks
                // the event handled so the click goes no further; clicks in an already focused box
                // behave normally.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    textBox.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxData_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each typed chunk is checked on its own: it passes only if it parses as a hex byte,
            // e.g. "7" or "F", or is X while DontCare is set; anything else, including "*", is
            // marked handled and never reaches the box.
            String str=e.Text.ToUpper();

            if (DontCare && ((str == "X") || (str == "XX")))
            {
            }
            else
            {
                try
                {
                    Convert.ToByte(str, 16);
                }
                catch (Exception)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Index 1 picks the master frame list and any other index the slave list, but only for
        /// LIN channels; CAN channels always use the CAN list.
        /// </summary>
        private void dirComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dirComboBox.SelectedIndex == 1)
            {
                if (m_pkg.Ch < CCmnDef.LIN_CH)
                {
                    typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;
                }
                else
                {
                    typeComboBox.ItemsSource = CCmnDef.MASTER_FRAME_TYPE;
                }
            }
            else
            {
                if (m_pkg.Ch < CCmnDef.LIN_CH)
                {
                    typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;
                }
                else
                {
                    typeComboBox.ItemsSource = CCmnDef.SLAVE_FRAME_TYPE;
                }
            }

            // The stored Type index is reapplied to the new list; the explicit call after it
            // refreshes box enabling even when the index didn't change, and its null sender keeps
            // the checksum selection.
            typeComboBox.SelectedIndex = m_pkg.Type;

            this.typeComboBox_SelectionChanged(null, null);
        }

        /// <summary>
        /// CAN channels take CAN settings (selectable standard/extended ID, DLC may be 0, no
        /// checksum row); LIN channels take LIN settings with ID format fixed at index 2, DLC at
        /// least 1 and the checksum row shown.
        /// </summary>
        private void chComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (chComboBox.SelectedIndex < CCmnDef.LIN_CH)
            {
                typeComboBox.ItemsSource = CCmnDef.CAN_FRAME_TYPE;
                idComboBox.SelectedIndex = Convert.ToInt32(m_pkg.fExId);
                idComboBox.ItemsSource = CCmnDef.CAN_ID_TYPE;
                idComboBox.IsEnabled = true;
                DlcNumer.Mininum = 0;
                csTextBlock.Visibility = Visibility.Collapsed;
                csComboBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (m_pkg.Dir == 1)
                {
                    typeComboBox.ItemsSource = CCmnDef.MASTER_FRAME_TYPE;
                }
                else
                {
                    typeComboBox.ItemsSource = CCmnDef.SLAVE_FRAME_TYPE;
                }

                idComboBox.ItemsSource = CCmnDef.ID_TYPE;
                idComboBox.SelectedIndex = 2;
                idComboBox.IsEnabled = false;
                DlcNumer.Mininum = 1;
                // Raising the minimum is paired with moving a value of 0 up to 1, so a CAN frame
                // with DLC 0 becomes a LIN frame with DLC 1.
                if (DlcNumer.Value == 0)
                {
                    DlcNumer.Value = 1;
                }
                csTextBlock.Visibility = Visibility.Visible;
                csComboBox.Visibility = Visibility.Visible;
            }

            // Restores the saved frame type in whichever list was just assigned.
            typeComboBox.SelectedIndex = m_pkg.Type;
        }

        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // There is nothing to compute until Loaded has found a PkgInfo.
            if (m_pkg == null)
            {
                return;
            }

            Boolean[] fEnable = new Boolean[8];
            // Boxes 0 to DLC-1 are the candidates for enabling; e.g. DLC 3 marks boxes 0, 1 and 2
            // and leaves 3 to 7 false.
            int d=DlcNumer.Value;

            // DontCare is refreshed first so the typing filter and data dialog match the current
            // channel, direction and type.
            this.checkDontCare();

            if (m_pkg.Ch >= CCmnDef.LIN_CH)
            {
                // Direction 1 with type 0 and direction 0 with type 1, the same LIN cases that
                // allow don't-care bytes, get the full checksum list; other LIN frames get
                // CHECKSUM_TYPE.
                if (((m_pkg.Dir == 1) && (m_pkg.Type == 0)) || ((m_pkg.Dir == 0) && (m_pkg.Type == 1)))
                {
                    csComboBox.ItemsSource = CCmnDef.ALL_CS_TYPE;
                    // Only a real selection change, with a non-null sender, resets the checksum to
                    // index 2 or 0; the internal calls pass null and keep the saved choice.
                    if (sender != null)
                    {
                        csComboBox.SelectedIndex = 2;
                    }
                }
                else
                {
                    csComboBox.ItemsSource = CCmnDef.CHECKSUM_TYPE;
                    if (sender != null)
                    {
                        csComboBox.SelectedIndex = 0;
                    }
                }
            }

            for (int i=0 ; i<d ; i++)
            {
                fEnable[i] = true;
            }

            for (int i=0; i<8; i++)
            {
                // Focusing each box in turn and then the ID box moves focus through all of them,
                // so their focus handlers run and keyboard focus ends in the ID box.
                m_DataArray[i].Focus();
                // LIN frames, and CAN frames of type 0, follow the DLC; any other CAN type
                // disables all eight boxes.
                if (((m_pkg.Type == 0) && (m_pkg.Ch < CCmnDef.LIN_CH)) || (m_pkg.Ch >= CCmnDef.LIN_CH))
                {
                    m_DataArray[i].IsEnabled = fEnable[i];
                }
                else
                {
                    m_DataArray[i].IsEnabled = false;
                }
            }
            idTextBox.Focus();
        }

        private void NumberUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<int> e)
        {
            // A DLC change reruns the enabling logic; the null sender keeps the checksum
            // selection.
            this.typeComboBox_SelectionChanged(null, null);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (m_fId)
            {
                int idx = idComboBox.SelectedIndex;
                // Each ID format index keeps its own stored ID, so the dialog gets the one for the
                // current format.
                DlgIdBit dlg = new DlgIdBit(m_pkg.Id[idx], idx);

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_pkg.Id[idx] = dlg.GetId();
                    // Formatted with the same per-format pattern the ID box uses elsewhere.
                    idTextBox.Text = m_pkg.Id[idx].ToString(CCmnDef.ID_FORMAT[idx]);
                    m_pkg.raisePropertyChanged("Id");
                }
                // Disposed whether or not the dialog returned OK.
                dlg.Dispose();
            }
            else
            {
                // Box text is written back into Data and DataMask first so the dialog opens on
                // what is shown; e.g. "0A" stores 10 with mask 0, while "**" or other unparsable
                // text leaves that byte's stored values as they were.
                for (int i = 0; i < 8; i++)
                {
                    try
                    {
                        m_pkg.Data[i] = Convert.ToByte(m_DataArray[i].Text, 16);
                        m_pkg.DataMask[i] = 0x00;
                    }
                    catch (Exception)
                    {
                        if ((m_DataArray[i].Text == "X") || (m_DataArray[i].Text == "XX"))
                        {
                            m_pkg.Data[i] = 0x00;
                            // A don't-care byte is marked with XX plus all eight bit-mask
                            // bits.
                            m_pkg.DataMask[i] = Def.MASK_XX | Def.MASK_RXXOR;
                        }
                    }
                }

                DlgDataBit dlg = new DlgDataBit(m_pkg.Data, m_pkg.DataMask, DontCare);

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        // Same display mapping as in Loaded, now applied to the values the dialog
                        // left in the PkgInfo.
                        switch(m_pkg.DataMask[i] & (Def.MASK_XX | Def.MASK_S))
                        {
                            case Def.MASK_XX:
                                m_DataArray[i].Text = "XX";
                                break;
                            case Def.MASK_XX | Def.MASK_S:
                                m_DataArray[i].Text = "**";
                                break;
                            default:
                                m_DataArray[i].Text = m_pkg.Data[i].ToString("X2");
                                break;
                        }
                    }
                    m_pkg.raisePropertyChanged("Data");
                }
                dlg.Dispose();
            }
            // The menu and dialog leave focus where it was, so the flag follows the ID box.
            m_fId = idTextBox.IsFocused;
        }

        private void idTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            m_fId = true;
        }

        private void idTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            String s = idTextBox.Text;
            UInt32 id;
            int idx = idComboBox.SelectedIndex;

            try
            {
                // Parsed as hex and capped at MAX_ID for the selected format; text that doesn't
                // parse, including values too large for 32 bits, falls to 0 in the catch.
                id = Convert.ToUInt32(s, 16);
                if (id > CCmnDef.MAX_ID[idx])
                {
                    id = CCmnDef.MAX_ID[idx];
                }
            }
            catch (Exception)
            {
                id = 0;
            }

            // The box is rewritten in the canonical format and the value stored in the selected
            // format's own slot.
            idTextBox.Text = id.ToString(CCmnDef.ID_FORMAT[idx]);
            m_pkg.Id[idx] = id;
        }

        private void idComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index selects the ID length, the display format and the storage slot; all three
            // arrays are indexed by it.
            int idx = ((ComboBox)sender).SelectedIndex;

            idTextBox.MaxLength = (int)CCmnDef.ID_LEN[idx];

            if (m_pkg != null)
            {
                // Switching format shows that format's own stored ID rather than converting the
                // old text.
                idTextBox.Text = m_pkg.Id[idx].ToString(CCmnDef.ID_FORMAT[idx]);

                // Only indices 0 and 1 map onto fExId, index 1 setting it true and 0 false; other
                // indices, such as the fixed LIN one, leave it unchanged.
                if (idx < 2)
                {
                    m_pkg.fExId = Convert.ToBoolean(idx);
                }
                m_pkg.raisePropertyChanged("fExId");
            }
        }

        private void textBoxData_GotFocus(object sender, RoutedEventArgs e)
        {
            // Sends the next context-menu action to the data dialog.
            m_fId = false;
        }

        private void textBoxData_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox obj = (TextBox)sender;
            String s = obj.Text;
            byte val;
            bool fDontCare=false;

            // Same don't-care rule as checkDontCare, computed locally from m_pkg rather than read
            // from the DontCare field.
            if (m_pkg.Ch < CCmnDef.LIN_CH)
            {
                if (m_pkg.Dir == 0)
                {
                    fDontCare = true;
                }
            }
            else
            {
                if (((m_pkg.Dir == 1) && (m_pkg.Type == 0))
                    || ((m_pkg.Dir == 0) && (m_pkg.Type == 1)))
                {
                    fDontCare = true;
                }
            }

            // Markers are kept as typed when allowed; any other text is normalized to two hex
            // digits, e.g. "5" becomes "05" and text that won't parse becomes "00".
            if (fDontCare && ((s == "X") || (s == "XX") || (s == "*") || (s == "**")))
            {
            }
            else
            {
                try
                {
                    val = Convert.ToByte(s, 16);
                }
                catch (Exception)
                {
                    val = 0;
                }

                obj.Text = val.ToString("X2");
            }

            // Rebuilds Data and DataMask from all eight boxes, not just the edited one. "*" keeps
            // the existing mask bits and only adds the XX and S bits.
            for(int i=0; i<8; i++)
            {
                String str = m_DataArray[i].Text;

                if ((str == "X") || (str == "XX"))
                {
                    m_pkg.Data[i] = 0x00;
                    m_pkg.DataMask[i] = Def.MASK_XX | Def.MASK_RXXOR;
                }
                else if ((str == "*") || (str == "**"))
                {
                    m_pkg.DataMask[i] |= Def.MASK_XX | Def.MASK_S;
                }
                else
                {
                    m_pkg.Data[i] = Convert.ToByte(m_DataArray[i].Text, 16);
                    m_pkg.DataMask[i] = 0x00;
                }
            }
        }

        private void idTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_pkg != null)
            {
                // Listeners hear of every keystroke in the ID box, not just the value committed on
                // lost focus.
                m_pkg.raisePropertyChanged("Id");
            }
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_pkg != null)
            {
                // Any data box edit raises Data on the PkgInfo, including the text set while
                // Loaded fills the boxes.
                m_pkg.raisePropertyChanged("Data");
            }
        }

        private void SelectAllText(object sender, RoutedEventArgs e)
        {
            // OriginalSource is tested because the event may come from an element that isn't a
            // TextBox, which is then ignored.
            TextBox tb = e.OriginalSource as TextBox;

            if (tb != null)
            {
                tb.SelectAll();
            }
        }

        private void checkDontCare()
        {
            // CAN allows don't-care bytes for direction 0; LIN allows them for direction 1 with
            // type 0 or direction 0 with type 1.
            DontCare = false;

            if (m_pkg.Ch < CCmnDef.LIN_CH)
            {
                if (m_pkg.Dir == 0)
                {
                    DontCare = true;
                }
            }
            else
            {
                if (((m_pkg.Dir == 1) && (m_pkg.Type == 0))
                    || ((m_pkg.Dir == 0) && (m_pkg.Type == 1)))
                {
                    DontCare = true;
                }
            }
        }
        #endregion
    }
}
