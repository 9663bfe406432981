using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Bitwarden.ParameterEditors
{
    /// <summary>
    /// Edits an activity's Config (the item configuration, TripleDES-encrypted JSON) in the
    /// configuration dialog opened from the inline template.
    /// </summary>
    public class BitwardenConfigurationEditor : DialogPropertyValueEditor
    {
        public BitwardenConfigurationEditor()
        {
            ResourceDictionary resources = new ResourceDictionary();
            resources.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            this.InlineEditorTemplate = resources["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                ModelItem activityModelItem = null;
                if (propertyValue?.ParentProperty != null)
                {
                    activityModelItem = new ModelPropertyEntryToOwnerActivityConverter().Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }
                BitwardenConfigurationDialog dialog = new BitwardenConfigurationDialog(activityModelItem) { ConfigurationJson = propertyValue.StringValue };
                if (dialog.ShowDialog() == true)
                {
                    propertyValue.StringValue = dialog.ConfigurationJson;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error opening Bitwarden configuration: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
