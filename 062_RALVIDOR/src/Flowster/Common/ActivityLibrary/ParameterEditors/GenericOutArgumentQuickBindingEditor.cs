/*
 * Gives a property the GenericOutArgumentTemplate inline editor and a dialog button that opens
 * ExpressionTextBoxDialog on the property's PropertyValue. Template load errors are reported in a
 * message box, while an exception thrown from the dialog propagates to the caller.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Markup;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class GenericOutArgumentQuickBindingEditor : DialogPropertyValueEditor
    {
        public GenericOutArgumentQuickBindingEditor()
        {
            try
            {
                var resourceDictionary = new ResourceDictionary();
                var resourceUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                resourceDictionary.Source = resourceUri;

                // Only this key differs from GenericInArgumentQuickBindingEditor; the dialog
                // opened below is the same.
                this.InlineEditorTemplate = resourceDictionary["GenericOutArgumentTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // ShowDialog's result is not read, so changes reach the property only through the
            // PropertyValue set as CurrentValue.
            ExpressionTextBoxDialog dlg = new ExpressionTextBoxDialog();                        
            dlg.CurrentValue = propertyValue;
            dlg.ShowDialog();
        }
    }
}
