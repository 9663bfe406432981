/*
 * Provides a dialog-based designer property editor that edits a string argument in an HTML
 * composer window and writes the result back as a literal.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class HTMLEditor : DialogPropertyValueEditor
    {
        /// <summary>
        /// Only the inline template is set, taken from the shared dictionary; the dialog itself is
        /// opened by ShowDialog.
        /// </summary>
        public HTMLEditor()
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            dictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            this.InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate; 
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {            
            ModelPropertyEntryToOwnerActivityConverter convert = new ModelPropertyEntryToOwnerActivityConverter();
            // Resolves the activity that owns the edited property, so the composer receives it
            // alongside the current text.
            ModelItem item = convert.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;

            string data = string.Empty;
            // The value is expected to be an InArgument<string>. With no value or no expression,
            // the composer starts from an empty string.
            if (propertyValue != null && propertyValue.Value != null)
                if ((propertyValue.Value as InArgument<string>).Expression != null)
                    data = (propertyValue.Value as InArgument<string>).Expression.ToString();

            WPFDialogs.HTMLComposer Dialog = new WPFDialogs.HTMLComposer(item, data);
            // A null or false dialog result counts as cancel and leaves the value unchanged.
            // Otherwise the result replaces the value as a new literal argument.
            if (Dialog.ShowDialog().GetValueOrDefault(false))
                propertyValue.Value = new InArgument<string>(new Literal<string>(Dialog.Result));            
        } 
    }
}
