/*
 * Abstract base for dialog editors. It loads the shared inline template and, unless a subclass
 * overrides ShowDialog, lets the user pick a file whose path becomes a string argument.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public abstract class DialogPropertyEditorTemplate : DialogPropertyValueEditor
    {
        public DialogPropertyEditorTemplate()
        {
            // ResourceDictionary Creation
            ResourceDictionary ResourceDictionary = new ResourceDictionary();
            // There is no try/catch here, so a failure loading the dictionary propagates out of
            // the constructor of every derived editor.
            Uri uriSource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            ResourceDictionary.Source = uriSource;

            // Inline Editor Template
            this.InlineEditorTemplate = ResourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
        }

        /// <summary>
        /// Model Dialog Window
        /// </summary>
        /// <param name="propertyValue">PropertyValue which will be affected after dialog -is shown</param>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // Cancelling the dialog leaves the property value as it was. Only an accepted choice
            // replaces it with the full file path.
            Microsoft.Win32.OpenFileDialog fd = new Microsoft.Win32.OpenFileDialog();
            if (fd.ShowDialog() == true)
            {
                propertyValue.Value = new InArgument<string>(fd.FileName);
            }
        }
    }
}
