namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    using System;
    using System.Linq;
    using System.Windows.Data;
    using System.Activities.Presentation.Model;

    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

    /// <summary>
    /// Converts a Tenant value to the matching SelectionItem
    /// </summary>
    public class TenantToSelectedItemConverter : IValueConverter
    {
        /// <summary>
        /// Converts the string Value to the Full Property Value
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetType">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-string value is looked up as an empty string instead of failing.
            string localvalue = value as string ?? "";

            // Returns the matching entry from the shared tenant list, or the default when nothing
            // matches, which leaves the selection empty.
            return RALVIDORActivityBase.AvailableTenants.FirstOrDefault(x => x == localvalue);
        }

        /// <summary>
        /// Performs the back transition. It is not used
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetType">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value passes through unchanged, so the selected entry itself is written back.
            return value;
        }
    }
    
    /// <summary>
    /// Tenant Item Converter between String value and the fullObject
    /// </summary>
    public class TenantItemConverter : IValueConverter
    {
        /// <summary>
        /// Converts the string Value to the Full Property Value
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetType">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The input value is ignored; every editor gets the same shared list held on
            // RALVIDORActivityBase.
            return RALVIDORActivityBase.AvailableTenants;
        }

        /// <summary>
        /// Performs the back transition. It is not used
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetType">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value passes through unchanged.
            return value;
        }
    }
    
    /// <summary>
    /// Show Quick ListBox converter
    /// </summary>
    public class ShowQBConverter : IValueConverter
    {
        /// <summary>
        /// Converts the string Value to the Full Property Value
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetType">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Visible is the default, so a null value, a non-ModelItem or an activity not derived
            // from RALVIDORActivityBase still shows the list.
            System.Windows.Visibility returnValue = System.Windows.Visibility.Visible;

            ModelItem item = value as ModelItem;
            RALVIDORActivityBase activity = null;

            if (item is ModelItem)
            {
                // The decision uses the activity instance behind the model item, read at
                // conversion time.
                activity = item.GetCurrentValue() as RALVIDORActivityBase;
                if (activity is RALVIDORActivityBase && !activity.ShowQB)
                {
                    // Collapsed rather than Hidden, so the list also gives up its layout space.
                    return System.Windows.Visibility.Collapsed;
                }
            }
            
            return returnValue;
        }

        /// <summary>
        /// Performs the back transition.
        /// </summary>
        /// <param name="value">The value from the underlined Property</param>
        /// <param name="targetTypes">Destination property Type</param>
        /// <param name="parameter">Extra parameter</param>
        /// <param name="culture">The Culture</param>
        /// <returns>The value that replaces the existing</returns>
        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value passes through unchanged.
            return value;
        }
    }
}
