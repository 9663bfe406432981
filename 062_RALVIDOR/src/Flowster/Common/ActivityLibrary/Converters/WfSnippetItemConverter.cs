/*
 * Ignores the bound value and always supplies the shared RALVIDORActivityBase.WfSnippets list, for
 * example as a list's item source; ConvertBack passes the value through unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class WfSnippetItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return RALVIDORActivityBase.WfSnippets;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
