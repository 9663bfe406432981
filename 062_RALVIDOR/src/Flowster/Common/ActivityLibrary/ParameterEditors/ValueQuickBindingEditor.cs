/*
 * Gives a designer property an inline editor taken from the shared DataTemplates.xaml, plus a
 * dialog that opens an ExpressionTextBoxDialog. The constructor looks up the inline template once.
 * ShowDialog hands the live PropertyValue to a new dialog and returns once ShowDialog returns,
 * without reading a result or writing a value itself, so any change has to be made by the dialog.
 */
using System;
using System.Activities;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Windows.Controls;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class ValueQuickBindingEditor : DialogPropertyValueEditor
    {
        public ValueQuickBindingEditor()
        {
            try
            {
                ResourceDictionary dict = new ResourceDictionary();
                Uri src = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml",
                               UriKind.Relative);
                // Setting Source loads DataTemplates.xaml from TalveNix.Common. If the key is
                // absent, the result is null and the editor has no inline template.
                dict.Source = src;
                this.InlineEditorTemplate = dict["CustomActivitiesValueQBTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                // Failures are only reported in a message box, so construction completes without
                // an inline template.
                string errorMessage = "An error has occured: " + ex.Message;
                if (ex.InnerException != null) {
                    errorMessage += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
                }
                MessageBox.Show(errorMessage);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // A new dialog is created for each request, so nothing is kept between edits.
            var dialog = new ExpressionTextBoxDialog();
            dialog.CurrentValue = propertyValue;
            dialog.ShowDialog();
        }
    }
}
