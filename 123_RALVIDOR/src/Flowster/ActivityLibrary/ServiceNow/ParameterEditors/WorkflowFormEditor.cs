using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Dialog editor for the workflow-automation JSON, as the other form editors of this library:
    /// the shared inline template in the property grid, and WorkflowFormDialog to edit the stored
    /// string.
    /// </summary>
    public class WorkflowFormEditor : DialogPropertyValueEditor
    {
        public WorkflowFormEditor()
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

                var workflowFormDialog = new WorkflowFormDialog(activityModelItem);
                workflowFormDialog.LoadWorkflowData(propertyValue?.Value as string);

                if (workflowFormDialog.ShowDialog() == true)
                {
                    propertyValue.Value = workflowFormDialog.WorkflowData ?? "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error: {ex.Message}", "Dialog Error");
            }
        }
    }
}
