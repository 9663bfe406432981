/*
 * Maps a value to a selected index: -1 for anything other than a true boolean, and null for true.
 * Converting back returns the value unchanged.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    using System;
    using System.Windows.Data;

    public class BoolToSelectedIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int idxUnspecified = -1;
            // The value's string form is parsed, so both true and the text "True" give null.
            // False, null or unparseable text such as "yes" falls through to -1.
            if (value != null && bool.TryParse(value.ToString(), out bool parsed))
            {
                if (parsed)
                {
                    return null;
                }
            }

            return idxUnspecified;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
