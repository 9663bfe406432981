/*
 * Workflow designer property editor that fills a string argument with a file path: the inline
 * template comes from a shared resource dictionary, and ShowDialog stores the picked file.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using Microsoft.Win32;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FileBrowserEditor : DialogPropertyValueEditor
    {
        public FileBrowserEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("pack://application:,,,/CustomALHelpers;component/Resources/DataTemplates.xaml", UriKind.RelativeOrAbsolute);
            InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // Show browse dialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // ShowDialog returns a nullable bool, so cancelling or closing the dialog leaves the
            // property unchanged.
            if (openFileDialog.ShowDialog() == true)
            {
                // The path is stored as a fixed literal, not an expression, wrapped in an
                // InArgument<string>.
                propertyValue.Value = new InArgument<string>(new Literal<string>(openFileDialog.FileName));
            }
        }
    }
}
