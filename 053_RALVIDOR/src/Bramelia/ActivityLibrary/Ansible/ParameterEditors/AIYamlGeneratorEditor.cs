/*
 * Property editor for a playbook text value. It shows an inline template from a shared resource
 * dictionary. Its dialog button opens AIYamlGeneratorDialog with the current text and the owning
 * activity, and the generated playbook is written back only when the dialog is confirmed.
 */
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible.ParameterEditors
{
    public class AIYamlGeneratorEditor : DialogPropertyValueEditor
    {
        #region Constructors

        public AIYamlGeneratorEditor()
        {
            // The relative component URI points into another assembly, whose dictionary loads when
            // Source is set.
            Uri dictonaryXaml = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);

            ResourceDictionary resource = new ResourceDictionary
            {
                Source = dictonaryXaml
            };

            // If the key is absent or not a DataTemplate, the inline template ends up null.
            this.InlineEditorTemplate = resource["InlineScriptDialogTemplate"] as DataTemplate;
        }

        #endregion

        #region Overrides

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            ModelItem mElementRef = null;


            try
            {
                if (propertyValue != null && propertyValue.ParentProperty != null)
                {
                    ModelPropertyEntryToOwnerActivityConverter converter = new ModelPropertyEntryToOwnerActivityConverter();
                    // The converter walks from the property entry to the activity that owns it;
                    // any failure leaves null, so the dialog still opens without that context.
                    mElementRef = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }
            }
            catch
            {
                mElementRef = null;
            }


            AIYamlGeneratorDialog dialog = new AIYamlGeneratorDialog(mElementRef)
            {
                PlaybookContent = propertyValue.Value as string
            };

            // ShowDialog returns a nullable bool, so cancel or close (false or null) leaves the
            // property unchanged.
            if (dialog.ShowDialog() == true)
            {
                propertyValue.StringValue = dialog.GetPlaybook();
            }


        }

        #endregion
    }
}
