/*
 * Maps a bound WfSnippet to the entry with the same ID in the shared
 * RALVIDORActivityBase.WfSnippets list, so a selector can find its selected item among its items;
 * ConvertBack returns the value unchanged.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class WfSnippetsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, Object parameter, CultureInfo culture)
        {
            WfSnippet snipp = value as WfSnippet;
            if (snipp != null)
            {
                // Matching by ID rather than by reference lets an equal-ID object select the list
                // entry; no match, or a value that is not a WfSnippet, gives null.
                return RALVIDORActivityBase.WfSnippets.FirstOrDefault(x => x.ID == snipp.ID);
            }

            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
