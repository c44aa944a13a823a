// Stand-in for the WPFToolkit.Extended assembly (Extended WPF Toolkit, namespace
// Microsoft.Windows.Controls), which no package registry serves. It holds only the members
// this program uses: IntegerUpDown, DecimalUpDown, BusyIndicator and MessageBox.Show.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>A text box with up/down stepping that holds a value clamped to Minimum..Maximum.</summary>
    public abstract class UpDownBase<T> : TextBox where T : struct, IComparable<T>, IFormattable
    {
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(UpDownBase<T>));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null, OnLimitChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(T?), typeof(UpDownBase<T>), new PropertyMetadata(null, OnLimitChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            "Increment", typeof(T), typeof(UpDownBase<T>), new PropertyMetadata(default(T)));

        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            "FormatString", typeof(string), typeof(UpDownBase<T>), new PropertyMetadata(string.Empty, (d, e) => ((UpDownBase<T>)d).ShowValue()));

        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register(
            "IsEditable", typeof(bool), typeof(UpDownBase<T>), new PropertyMetadata(true, (d, e) => ((UpDownBase<T>)d).IsReadOnly = !(bool)e.NewValue));

        protected UpDownBase(T increment)
        {
            Increment = increment;
            LostFocus += (s, e) => CommitText();
        }

        public T? Value { get { return (T?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public T? Minimum { get { return (T?)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public T? Maximum { get { return (T?)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public T Increment { get { return (T)GetValue(IncrementProperty); } set { SetValue(IncrementProperty, value); } }
        public string FormatString { get { return (string)GetValue(FormatStringProperty); } set { SetValue(FormatStringProperty, value); } }
        public bool IsEditable { get { return (bool)GetValue(IsEditableProperty); } set { SetValue(IsEditableProperty, value); } }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected abstract T Add(T a, T b);
        protected abstract T Subtract(T a, T b);
        protected abstract bool TryParse(string text, out T value);

        private T? Clamp(T? value)
        {
            if (value == null) return null;
            T v = value.Value;
            if (Minimum != null && v.CompareTo(Minimum.Value) < 0) v = Minimum.Value;
            if (Maximum != null && v.CompareTo(Maximum.Value) > 0) v = Maximum.Value;
            return v;
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            return ((UpDownBase<T>)d).Clamp((T?)value);
        }

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (UpDownBase<T>)d;
            control.ShowValue();
            control.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private void ShowValue()
        {
            Text = Value == null ? string.Empty : Value.Value.ToString(FormatString, null);
        }

        private void CommitText()
        {
            T parsed;
            if (TryParse(Text, out parsed)) Value = parsed;
            else ShowValue();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                T current = Value ?? default(T);
                Value = e.Key == Key.Up ? Add(current, Increment) : Subtract(current, Increment);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter) CommitText();
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            T current = Value ?? default(T);
            Value = e.Delta > 0 ? Add(current, Increment) : Subtract(current, Increment);
            e.Handled = true;
        }
    }

    /// <summary>
    /// The toolkit's IntegerUpDown draws spinner buttons in its template; this stub is a bare
    /// TextBox whose value steps only through the Up and Down keys and the mouse wheel.
    /// </summary>
    public class IntegerUpDown : UpDownBase<int>
    {
        public IntegerUpDown() : base(1) { }
        protected override int Add(int a, int b) { return a + b; }
        protected override int Subtract(int a, int b) { return a - b; }
        protected override bool TryParse(string text, out int value) { return int.TryParse(text, out value); }
    }

    public class DecimalUpDown : UpDownBase<decimal>
    {
        public DecimalUpDown() : base(1m) { }
        protected override decimal Add(decimal a, decimal b) { return a + b; }
        protected override decimal Subtract(decimal a, decimal b) { return a - b; }
        protected override bool TryParse(string text, out decimal value) { return decimal.TryParse(text, out value); }
    }

    /// <summary>Shows a "please wait" overlay over its content while IsBusy is set.</summary>
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, (d, e) => ((BusyIndicator)d).ShowBusy()));

        public bool IsBusy { get { return (bool)GetValue(IsBusyProperty); } set { SetValue(IsBusyProperty, value); } }

        /// <summary>
        /// The toolkit's BusyIndicator lays an overlay with a "Please wait..." message and a
        /// progress bar over its content; this stub only dims the content to half opacity, shows
        /// the wait cursor and stops hit testing.
        /// </summary>
        private void ShowBusy()
        {
            Cursor = IsBusy ? Cursors.Wait : null;
            IsHitTestVisible = !IsBusy;
            Opacity = IsBusy ? 0.5 : 1.0;
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// The toolkit's MessageBox opens its own styled window; this stub hands the call to
        /// System.Windows.MessageBox instead.
        /// </summary>
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button, icon);
        }
    }
}
