/*
 * Supplies the property-grid editor for the activity's filter configuration. It shows an inline
 * template taken from a shared resource dictionary, and its button opens SFTPMirrorFiltersDialog
 * seeded with the current filters. The property is written back only when the dialog is confirmed.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Dialogs;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Editors
{
    public class SFTPMirrorFiltersEditor : DialogPropertyValueEditor
    {
        public SFTPMirrorFiltersEditor()
        {
            // The template comes from a relative pack URI into another assembly; if the key is
            // missing, the "as" cast leaves InlineEditorTemplate null.
            ResourceDictionary resources = new ResourceDictionary();
            Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            resources.Source = uri;
            this.InlineEditorTemplate = resources["InlineScriptDialogTemplate"] as DataTemplate;
        }

        /// <summary>
        /// ShowDialog is thrown when the related action is done, the designer acts here
        /// </summary>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            try
            {
                // A null or non-filter value starts the dialog from a fresh empty
                // SFTPMirrorFilters, so the dialog always receives an instance.
                SFTPMirrorFiltersDialog editor = new SFTPMirrorFiltersDialog(propertyValue.Value as SFTPMirrorFilters ?? new SFTPMirrorFilters());
                bool? result = editor.ShowDialog();
                // GetValueOrDefault turns both false and null (dialog closed without a result)
                // into "no change", so cancelling leaves the property as it was.
                if (result.GetValueOrDefault())
                {
                    propertyValue.Value = editor.Filters;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box with the stack trace instead of propagating
                // into the designer.
                System.Windows.MessageBox.Show("Error opening filters dialog: " + ex.Message + "\n\nStack Trace: " + ex.StackTrace, "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
    }
}
