/*
 * Gives a property the shared text box with a dialog button and opens StringConcatenateDialog from
 * that button. ShowDialog tries to find the activity that owns the property and passes it to the
 * dialog. If that lookup fails, it falls back to null, so the dialog opens either way. Errors in
 * loading the template or in opening the dialog are shown in message boxes.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Converters;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class StringConcatenateEditor : DialogPropertyValueEditor
    {
        public StringConcatenateEditor()
        {
            try
            {
                var resourceDictionary = new ResourceDictionary();
                var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceUri;

                this.InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch(Exception ex)
            {
                string caption = "An error has occurred loading StringConcatenateEditor: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Additional info: " + ex.InnerException.Message;

                System.Windows.MessageBox.Show(caption);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                // Get the owner activity to pass to the dialog
                ModelItem ownerActivity = null;
                // A failing converter is swallowed on its own so it cannot stop the dialog; only
                // errors from building or showing the dialog reach the outer catch.
                try
                {
                    if (propertyValue != null && propertyValue.ParentProperty != null)
                    {
                        ModelPropertyEntryToOwnerActivityConverter conv = new ModelPropertyEntryToOwnerActivityConverter();
                        ownerActivity = conv.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                    }
                }
                catch
                {
                    ownerActivity = null;
                }

                var dlg = new StringConcatenateDialog(ownerActivity);
                dlg.CurrentValue = propertyValue;
                // The dialog result is not read, so edits reach the property through the
                // PropertyValue passed as CurrentValue.
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening StringConcatenate dialog: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
