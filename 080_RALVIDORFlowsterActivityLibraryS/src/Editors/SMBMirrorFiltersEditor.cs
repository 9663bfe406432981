namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Editors
{
    using System;
    using System.Activities.Presentation.PropertyEditing;

    using Dialogs;
    using Classes;

    /// <summary>
    /// Interaction logic for SMBMirrorFiltersEditor
    /// </summary>
    public class SMBMirrorFiltersEditor : DialogPropertyValueEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SMBMirrorFiltersEditor()
        {
            System.Windows.ResourceDictionary resourceDictionary = new System.Windows.ResourceDictionary();
            Uri resourceLocater = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", System.UriKind.Relative);
            resourceDictionary.Source = resourceLocater;
            this.InlineEditorTemplate = resourceDictionary["InlineScriptDialogTemplate"] as System.Windows.DataTemplate;
        }

        /// <summary>
        /// Show dialog to configure SMB Mirror filters
        /// </summary>
        /// <param name="propertyValue"></param>
        /// <param name="commandSource"></param>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            try
            {
                // Get current filter configuration or create new one
                SMBMirrorFilters currentFilters = propertyValue.Value as SMBMirrorFilters ?? new SMBMirrorFilters();
                
                // Create dialog with current values
                SMBMirrorFiltersDialog dialog = new SMBMirrorFiltersDialog(currentFilters);
                
                // Show dialog
                bool? result = dialog.ShowDialog();
                
                // If user clicked OK, update the property value
                if (result == true)
                {
                    propertyValue.Value = dialog.Filters;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show($"Error opening filters dialog: {ex.Message}\n\nStack Trace: {ex.StackTrace}", 
                    "Error", 
                    System.Windows.MessageBoxButton.OK, 
                    System.Windows.MessageBoxImage.Error);
            }
        }
    }
}
