/*
 * Converts a Type to its first generic type argument, giving null for non-generic types and for
 * values that are not a Type. Converting back returns the value unchanged.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    using System;
    using System.Windows.Data;

    public class ExpressionTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object returnType = null;
            // Get the first type argument of a potential generic type (Activities have only one anyway)
            if (value is Type valueType && valueType.GetGenericArguments().Length > 0)
            {
                returnType = valueType.GetGenericArguments()[0];
            }

            return returnType;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
