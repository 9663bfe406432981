// Stand-ins for MahApps.Metro's smaller controls, each on the plain WPF control it extends, with the
// properties the Administrator sets.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    public class MetroTabItem : TabItem
    {
    }

    public class MetroTabControl : TabControl
    {
    }

    public class MetroProgressBar : ProgressBar
    {
    }

    /// <summary>The command buttons of a MetroWindow's title bar.</summary>
    public class WindowCommands : ItemsControl
    {
    }

    /// <summary>A button with a drop-down list of items; choosing an item raises SelectionChanged.</summary>
    public class SplitButton : ComboBox
    {
    }

    /// <summary>An on/off switch: a toggle button whose content is OnLabel or OffLabel.</summary>
    public class ToggleSwitch : ToggleButton
    {
        public static readonly DependencyProperty OnLabelProperty =
            DependencyProperty.Register("OnLabel", typeof(string), typeof(ToggleSwitch), new PropertyMetadata("On", OnLabelChanged));

        public static readonly DependencyProperty OffLabelProperty =
            DependencyProperty.Register("OffLabel", typeof(string), typeof(ToggleSwitch), new PropertyMetadata("Off", OnLabelChanged));

        public ToggleSwitch()
        {
            Content = OffLabel;
        }

        public string OnLabel
        {
            get { return (string)GetValue(OnLabelProperty); }
            set { SetValue(OnLabelProperty, value); }
        }

        public string OffLabel
        {
            get { return (string)GetValue(OffLabelProperty); }
            set { SetValue(OffLabelProperty, value); }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            Content = OnLabel;
            base.OnChecked(e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            Content = OffLabel;
            base.OnUnchecked(e);
        }

        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var toggle = (ToggleSwitch)d;
            toggle.Content = toggle.IsChecked == true ? toggle.OnLabel : toggle.OffLabel;
        }
    }

    /// <summary>A busy indicator, shown while IsActive is true.</summary>
    public class ProgressRing : ProgressBar
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ProgressRing), new PropertyMetadata(true, OnIsActiveChanged));

        public ProgressRing()
        {
            IsIndeterminate = true;
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ProgressRing)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>A number box: Value is null while the box is empty, else kept between Minimum and Maximum.</summary>
    public class NumericUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double?), typeof(NumericUpDown), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(double.MinValue));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(double.MaxValue));

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            double parsed;
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (double.TryParse(Text, out parsed))
                Value = parsed;
        }

        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            var box = (NumericUpDown)d;
            var value = (double?)baseValue;
            if (value == null) return null;
            if (value < box.Minimum) return box.Minimum;
            if (value > box.Maximum) return box.Maximum;
            return value;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (NumericUpDown)d;
            string text = e.NewValue == null ? string.Empty : e.NewValue.ToString();
            if (box.Text != text && !(e.NewValue != null && box.Text.Trim() == text))
                box.Text = text;
        }
    }
}
