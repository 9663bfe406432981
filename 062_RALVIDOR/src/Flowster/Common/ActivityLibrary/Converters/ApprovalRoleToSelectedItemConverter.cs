/*
 * Maps a bound role string to its matching entry in RALVIDORActivityBase.ApprovalRoles so that a
 * selector can show it as the selected item. ConvertBack passes values through unchanged.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class ApprovalRoleToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string pv = value as string;
            // A value that is not a string makes pv null. An unknown role name, or a null pv,
            // yields null unless the list holds a matching entry.
            return RALVIDORActivityBase.ApprovalRoles.FirstOrDefault((string x) => x == pv);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
