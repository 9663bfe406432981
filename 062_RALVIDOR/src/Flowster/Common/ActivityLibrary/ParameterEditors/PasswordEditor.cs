/*
 * Dialog editor for password properties. It uses its own inline template and, when the password
 * dialog is accepted, stores the string returned by GetEncryptedPassword.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors
{
    public class PasswordEditor : DialogPropertyValueEditor
    {
        public PasswordEditor()
        {
            // ResourceDictionary Creation
            ResourceDictionary ResourceDictionary = new ResourceDictionary();
            Uri uriSource = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            ResourceDictionary.Source = uriSource;

            // Inline Editor Template
            this.InlineEditorTemplate = ResourceDictionary["PasswordWithDialogTemplate"] as DataTemplate;
        }

        /// <summary>
        /// Model Dialog Window
        /// </summary>
        /// <param name="propertyValue">PropertyValue which will be affected after dialog -is shown</param>
        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            PasswordDialog pd = new PasswordDialog();
            if (pd.ShowDialog() == true)
            {
                // Written through StringValue instead of Value, so no InArgument is built here.
                // Cancelling leaves the property unchanged.
                propertyValue.StringValue = pd.GetEncryptedPassword();
            }
        }
    }
}
