/*
 * Edits a workflow activity property that holds a Terraform configuration as a JSON string. The
 * existing value is deserialized, or a new config is used if the value is empty. The config then
 * goes to a modal dialog together with the owning activity's model item. The result is serialized
 * back only when the dialog is accepted.
 */
using RALVIDOR.Flowster.ActivityLibrary.Terraform.Classes;
using Newtonsoft.Json;
using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Terraform.ParameterEditors
{
    public class TerraformHclEditor : DialogPropertyValueEditor
    {
        public TerraformHclEditor()
        {
            ResourceDictionary resourceDict = new ResourceDictionary();
            // Relative pack URI that loads the inline template from another assembly's resources;
            // if the key is absent, the `as` cast leaves the template null.
            resourceDict.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            this.InlineEditorTemplate = resourceDict["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                // Get the ModelItem from the propertyValue
                ModelItem activityModelItem = null;
                if (propertyValue?.ParentProperty != null)
                {
                    ModelPropertyEntryToOwnerActivityConverter converter = new ModelPropertyEntryToOwnerActivityConverter();
                    // Resolves the activity that owns this property; without a parent property,
                    // the dialog receives null.
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                // Initialize with new config or parse existing one
                TerraformConfig config = new TerraformConfig();
                if (!string.IsNullOrEmpty(propertyValue.StringValue))
                {
                    config = JsonConvert.DeserializeObject<TerraformConfig>(propertyValue.StringValue);
                }

                // Create and show dialog
                TerraformHclEditorDialog dialog = new TerraformHclEditorDialog(config, activityModelItem);
                // ShowDialog returns a nullable bool, so cancel or close leaves the stored JSON
                // unchanged.
                if (dialog.ShowDialog() == true)
                {
                    // Update the property value with the serialized config
                    propertyValue.StringValue = JsonConvert.SerializeObject(dialog.Config);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including malformed JSON, is reported here and the property keeps
                // its previous value.
                MessageBox.Show($"Error opening Terraform HCL editor: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
