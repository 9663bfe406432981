/*
 * Dialog editor that lets the user browse for a file and stores the chosen path in the property as
 * a string argument.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FileBrowserEditor : DialogPropertyValueEditor
    {
        public FileBrowserEditor()
        {
            // ResourceDictionary Creation
            ResourceDictionary ResourceDictionary = new ResourceDictionary();
            // Unlike the sibling editors, this one uses an absolute application pack URI rather
            // than a relative one. With no try/catch, a load failure throws out of the
            // constructor.
            Uri uriSource = new Uri("pack://application:,,,/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.RelativeOrAbsolute);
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
            Microsoft.Win32.OpenFileDialog fd = new Microsoft.Win32.OpenFileDialog();

            if (fd.ShowDialog() == true)
            {
                // The path is wrapped in an explicit Literal<string>, so the argument holds the
                // path as a constant. If the dialog is cancelled, the value is untouched.
                propertyValue.Value = new InArgument<string>(new Literal<string>(fd.FileName));
            }
        }
    }
}
