/*
 * Dialog editor that lets the user pick a folder with the Windows Forms folder browser. It stores
 * the selected path as a string argument.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Forms;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class FolderBrowserEditor : DialogPropertyValueEditor
    {
        public FolderBrowserEditor()
        {
            // ResourceDictionary Creation
            ResourceDictionary ResourceDictionary = new ResourceDictionary();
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
            // This dialog comes from Windows Forms, so its result is a DialogResult compared with
            // OK. The WPF dialogs in the sibling editors return a nullable bool instead.
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The value is replaced only on OK, with SelectedPath wrapped as a Literal<string>
                // constant.
                propertyValue.Value = new InArgument<string>(new Literal<string>(fd.SelectedPath));
            }
        }
    }
}
