/*
 * Keeps an integer between a settable lower bound and a fixed upper bound, which the user changes
 * with two buttons or by typing digits. Every write to Value, whether from the buttons, the text
 * box or a binding, passes through CoerceValue first. Only a change in the effective value reaches
 * OnValueChanged, which raises the bubbling ValueChanged event with the old and new numbers.
 * Changing Mininum coerces the current Value again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfUserControl
{
    /// <summary>
    /// A number box with up and down buttons. Value stays between Mininum and Maximum (8, the
    /// longest frame), and ValueChanged is raised on every change.
    /// </summary>
    public partial class NumbericUpDown : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(NumbericUpDown),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MininumProperty =
            DependencyProperty.Register("Mininum", typeof(int), typeof(NumbericUpDown),
                new FrameworkPropertyMetadata(0, OnMininumChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
                typeof(RoutedPropertyChangedEventHandler<int>), typeof(NumbericUpDown));

        public const int Maximum = 8;

        public NumbericUpDown()
        {
            InitializeComponent();
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int Mininum
        {
            get { return (int)GetValue(MininumProperty); }
            set { SetValue(MininumProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<int> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            int v = (int)value;
            int min = ((NumbericUpDown)d).Mininum;
            // The lower bound is tested first. For example, with Mininum 2, the value 0 becomes 2
            // and 11 becomes 8.
            return v < min ? min : (v > Maximum ? Maximum : v);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumbericUpDown ctrl = (NumbericUpDown)d;
            ctrl.RaiseEvent(new RoutedPropertyChangedEventArgs<int>((int)e.OldValue, (int)e.NewValue, ValueChangedEvent));
        }

        private static void OnMininumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Raising Mininum from 0 to 5 while Value is 3 moves Value to 5 and raises
            // ValueChanged from 3 to 5.
            d.CoerceValue(ValueProperty);
        }

        private void upButton_Click(object sender, RoutedEventArgs e)
        {
            // At Maximum, the 9 written here is coerced back to 8, so the effective value does not
            // change and no ValueChanged is raised.
            Value++;
        }

        private void downButton_Click(object sender, RoutedEventArgs e)
        {
            Value--;
        }

        /// <summary>
        /// Marking the input handled keeps the text box from inserting it. Only the first character
        /// of the composed text is tested.
        /// </summary>
        private void valueTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // digits only
            e.Handled = !char.IsDigit(e.Text, 0);
        }

        private void valueTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int v;
            // Text that is not an int, such as an empty box or a number beyond int range, leaves
            // Value as it was. Typing 12 stores 8.
            if (int.TryParse(valueTextBox.Text, out v))
            {
                Value = v;
            }
            // shows the (coerced) value again
            valueTextBox.Text = Value.ToString();
        }
    }
}
