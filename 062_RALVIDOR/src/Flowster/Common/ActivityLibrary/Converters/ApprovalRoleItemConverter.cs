/*
 * Supplies the shared approval role list to a WPF binding. Convert ignores its input and returns
 * RALVIDORActivityBase.ApprovalRoles, and ConvertBack hands the value back unchanged.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Globalization;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class ApprovalRoleItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return RALVIDORActivityBase.ApprovalRoles;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
