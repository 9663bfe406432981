/*
 * Workflow designer property editor that fills a string argument with a folder path chosen in the
 * Windows Forms folder browser; its inline template is taken from a shared resource dictionary.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Forms;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FolderBrowserEditor : DialogPropertyValueEditor
    {
        public FolderBrowserEditor()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("/CustomALHelpers;component/Resources/DataTemplates.xaml",UriKind.Relative);
            // `as` leaves the inline template null if the key is missing or its entry is not a
            // DataTemplate.
            InlineEditorTemplate = resourceDictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            // Show browse dialog
            FolderBrowserDialog openFileDialog = new FolderBrowserDialog();
            // Only OK stores a path; Cancel leaves the property as it was.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                propertyValue.Value = new InArgument<string>(new Literal<string>(openFileDialog.SelectedPath));
            }
        }
    }
}
