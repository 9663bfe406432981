/*
 * Provides a property-grid editor whose inline template comes from the shared DataTemplates.xaml
 * resource dictionary and whose dialog action opens an ExpressionTextBoxDialog on the edited
 * value.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ComboArgsFromValueEditor : DialogPropertyValueEditor
    {
        public ComboArgsFromValueEditor()
        {
            try
            {
                ResourceDictionary ds = new ResourceDictionary();
                // Relative pack URI to a XAML resource in the TalveNix.Common assembly; setting
                // Source loads it and throws if it cannot be found.
                Uri myuri = new Uri(@"/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                ds.Source = myuri;
                // A missing key makes the indexer return null, and a non-DataTemplate entry
                // becomes null through the as-cast; either way no exception is raised and the
                // inline template is null.
                InlineEditorTemplate = ds["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                var msg = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    msg += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Hands the PropertyValue itself to the dialog and shows the dialog modally; this method
        /// writes nothing back itself.
        /// </summary>
        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            new ExpressionTextBoxDialog()
            {
                CurrentValue = propertyValue,
            }.ShowDialog();
        }
    }
}
