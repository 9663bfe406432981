/*
 * Turns a boolean-like binding value into a WPF Visibility, showing the element when the value is
 * false or null and collapsing it when true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class ConverterVisibilityNegate: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = Visibility.Visible;
            // The value's text goes through bool.Parse, so only "True" or "False" in any letter
            // case is accepted; any other text throws FormatException.
            if (value != null && bool.Parse(value.ToString()))
            {
                visibility = Visibility.Collapsed;
            }
            return visibility;
        }

        /// <summary>
        /// Nothing is converted back; the incoming value is returned as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
