/*
 * Property-grid editor that shows a shared inline template and, when the designer asks, opens an
 * OutArgumentExpressionTextBoxDialog bound to the PropertyValue being edited, leaving any
 * write-back to that dialog.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ComboArgsForOutArgumentEditor : DialogPropertyValueEditor
    {
        public ComboArgsForOutArgumentEditor()
        {
            try
            {
                // Looked up by key in TalveNix.Common's DataTemplates.xaml; a missing key or a
                // non-DataTemplate entry leaves InlineEditorTemplate null without an exception.
                ResourceDictionary templates = new ResourceDictionary { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
                InlineEditorTemplate = templates["EditableTextboxWithDialogForOutArgumentTemplate"] as DataTemplate;
            }
            catch (Exception x)
            {
                // Failures are shown in a message box rather than thrown, so construction still
                // succeeds.
                string strError = "An error has occured: " + x.Message;
                if (x.InnerException != null)
                {
                    strError += Environment.NewLine + "Aditional info: " + x.InnerException.Message;
                }
                MessageBox.Show(strError);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            var textEditor = new OutArgumentExpressionTextBoxDialog()
                             {
                                CurrentValue = propertyValue
                             };
            // The dialog result is not read here.
            textEditor.ShowDialog();
        }
    }
}
