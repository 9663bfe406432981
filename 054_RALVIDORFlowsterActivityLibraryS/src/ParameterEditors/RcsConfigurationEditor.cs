using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Sevenio.ParameterEditors
{
    /// <summary>
    /// Dialog editor of SendRcs' configuration: RcsConfigurationDialog edits the stored (encrypted)
    /// configuration and writes it back when saved.
    /// </summary>
    public class RcsConfigurationEditor : DialogPropertyValueEditor
    {
        public RcsConfigurationEditor()
        {
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            InlineEditorTemplate = resourceDictionary["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                ModelItem activityModelItem = null;
                if (propertyValue?.ParentProperty != null)
                {
                    var converter = new ModelPropertyEntryToOwnerActivityConverter();
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                var dialog = new RcsConfigurationDialog(activityModelItem);
                dialog.Configuration = propertyValue?.Value as string ?? "";
                dialog.LoadConfigurationAfterSet();

                if (dialog.ShowDialog() == true)
                {
                    propertyValue.Value = dialog.Configuration;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error: {ex.Message}", "Dialog Error");
            }
        }
    }
}
