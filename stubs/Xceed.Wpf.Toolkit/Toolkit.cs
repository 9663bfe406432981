// Stand-in for the Extended WPF Toolkit: a date/time picker, a page-by-page wizard, a split button
// and a message box, on plain WPF bases.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
[assembly: XmlnsPrefix("http://schemas.xceed.com/wpf/xaml/toolkit", "xctk")]

namespace Xceed.Wpf.Toolkit
{
    public enum DateTimeFormat
    {
        FullDateTime,
        LongDate,
        LongTime,
        ShortDate,
        ShortTime,
        Custom
    }

    /// <summary>A text box holding a date and time: Value is parsed from and shown in Format/FormatString.</summary>
    public class DateTimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register("Format", typeof(DateTimeFormat), typeof(DateTimePicker), new PropertyMetadata(DateTimeFormat.FullDateTime, OnFormatChanged));

        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(DateTimePicker), new PropertyMetadata(null, OnFormatChanged));

        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(DateTimePicker));

        private bool updatingText;

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public DateTimeFormat Format
        {
            get { return (DateTimeFormat)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (updatingText) return;
            DateTime parsed;
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (Format == DateTimeFormat.Custom && !string.IsNullOrEmpty(FormatString)
                     ? DateTime.TryParseExact(Text, FormatString, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
                     : DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                Value = parsed;
        }

        private string FormatValue(DateTime value)
        {
            switch (Format)
            {
                case DateTimeFormat.Custom: return value.ToString(FormatString ?? "G", CultureInfo.CurrentCulture);
                case DateTimeFormat.LongDate: return value.ToString("D", CultureInfo.CurrentCulture);
                case DateTimeFormat.LongTime: return value.ToString("T", CultureInfo.CurrentCulture);
                case DateTimeFormat.ShortDate: return value.ToString("d", CultureInfo.CurrentCulture);
                case DateTimeFormat.ShortTime: return value.ToString("t", CultureInfo.CurrentCulture);
                default: return value.ToString("F", CultureInfo.CurrentCulture);
            }
        }

        private void ShowValue()
        {
            updatingText = true;
            Text = Value.HasValue ? FormatValue(Value.Value) : string.Empty;
            updatingText = false;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            if (!picker.updatingText) picker.ShowValue();
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
        }

        private static void OnFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimePicker)d).ShowValue();
        }
    }

    public enum WizardPageType
    {
        Exterior,
        Interior,
        Blank
    }

    /// <summary>One page of a Wizard, with its title and description.</summary>
    public class WizardPage : ContentControl
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public WizardPageType PageType { get; set; }
        public bool CanFinish { get; set; }
    }

    /// <summary>
    /// Shows its WizardPage items one at a time. Next moves to the following page unless a Next
    /// handler cancels; on the last page it raises Finish. Help raises Help.
    /// </summary>
    [ContentProperty("Items")]
    public class Wizard : ItemsControl
    {
        public static readonly RoutedEvent NextEvent = EventManager.RegisterRoutedEvent("Next", RoutingStrategy.Bubble, typeof(Core.CancelRoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent FinishEvent = EventManager.RegisterRoutedEvent("Finish", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));
        public static readonly RoutedEvent HelpEvent = EventManager.RegisterRoutedEvent("Help", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Wizard));

        private WizardPage currentPage;

        public object BackButtonContent { get; set; } = "< Back";
        public object NextButtonContent { get; set; } = "Next >";
        public object FinishButtonContent { get; set; } = "Finish";
        public object CancelButtonContent { get; set; } = "Cancel";
        public object HelpButtonContent { get; set; } = "Help";

        public WizardPage CurrentPage
        {
            get { return currentPage ?? (Items.Count > 0 ? Items[0] as WizardPage : null); }
            set { currentPage = value; }
        }

        public event Core.CancelRoutedEventHandler Next
        {
            add { AddHandler(NextEvent, value); }
            remove { RemoveHandler(NextEvent, value); }
        }

        public event RoutedEventHandler Finish
        {
            add { AddHandler(FinishEvent, value); }
            remove { RemoveHandler(FinishEvent, value); }
        }

        public event RoutedEventHandler Help
        {
            add { AddHandler(HelpEvent, value); }
            remove { RemoveHandler(HelpEvent, value); }
        }

        /// <summary>Goes to the next page (or finishes on the last one), as the Next button does.</summary>
        public void GoToNextPage()
        {
            var args = new Core.CancelRoutedEventArgs(NextEvent, this);
            RaiseEvent(args);
            if (args.Cancel) return;
            int index = Items.IndexOf(CurrentPage);
            if (index + 1 < Items.Count)
                CurrentPage = Items[index + 1] as WizardPage;
            else
                RaiseEvent(new RoutedEventArgs(FinishEvent, this));
        }

        public void ShowHelp()
        {
            RaiseEvent(new RoutedEventArgs(HelpEvent, this));
        }
    }

    /// <summary>A button with a drop-down part; IsOpen is whether the drop-down is shown, DropDownContent
    /// what it shows; a left click on the button part raises Click.</summary>
    public class SplitButton : ContentControl
    {
        public static readonly RoutedEvent ClickEvent =
            EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SplitButton));

        public static readonly DependencyProperty DropDownContentProperty =
            DependencyProperty.Register("DropDownContent", typeof(object), typeof(SplitButton), new PropertyMetadata(null));

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public object DropDownContent
        {
            get { return GetValue(DropDownContentProperty); }
            set { SetValue(DropDownContentProperty, value); }
        }

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
    }

    /// <summary>The toolkit's message box, shown as the standard WPF message box.</summary>
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return System.Windows.MessageBox.Show(messageText, caption, button, icon);
        }
    }
}

namespace Xceed.Wpf.Toolkit.Core
{
    public delegate void CancelRoutedEventHandler(object sender, CancelRoutedEventArgs e);

    /// <summary>Routed event data that a handler can cancel.</summary>
    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public CancelRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
        {
        }

        public bool Cancel { get; set; }
    }
}
