using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditors
{
    /// <summary>
    /// Adaptive Card property editor that provides a dialog for editing Teams Adaptive Cards
    /// </summary>
    public class AdaptiveCardEditor : DialogPropertyValueEditor
    {
        public AdaptiveCardEditor()
        {
            // Set the inline editor template - this tells WF what to display in the designer
            try
            {
                ResourceDictionary dictionary = new ResourceDictionary();
                // This relative pack URI needs the TalveNix.Common assembly to be resolvable at
                // design time.
                Uri dataTemplateUri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
                dictionary.Source = dataTemplateUri;

                // If the key is missing, the cast yields null instead of throwing.
                InlineEditorTemplate = dictionary["EditableTextboxWithDialogTemplate"] as DataTemplate;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading AdaptiveCardDialogTemplate: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // An empty template keeps the editor usable after the resource dictionary fails to
                // load.
                InlineEditorTemplate = new DataTemplate();
            }
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                ModelItem parentActivity = null;
                if (propertyValue?.ParentProperty != null)
                {
                    // Find the activity that owns this property
                    ModelPropertyEntryToOwnerActivityConverter converter = new ModelPropertyEntryToOwnerActivityConverter();
                    // If the converter returns something other than a ModelItem, parentActivity
                    // stays null and the binding list comes back empty.
                    parentActivity = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                // Get the current value from the property
                string currentValue = string.Empty;
                // A missing property or null value opens the dialog with an empty card.
                if (propertyValue != null && propertyValue.Value != null)
                {
                    currentValue = propertyValue.Value.ToString();
                }

                // Collect variables from workflow and activity properties
                List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> collectedVariables =
                     CollectVariables(parentActivity);

                // Create the dialog
                AdaptiveCardEditorDialog dialog = new AdaptiveCardEditorDialog(currentValue, parentActivity);

                // Provide variable dropdown values
                if (dialog._ralvidorBase == null)
                {
                    // The dialog may leave _ralvidorBase null. A placeholder base is supplied so
                    // that the assignment below always has a target.
                    dialog._ralvidorBase = new MockRALVIDORActivityBase();
                }
                dialog._ralvidorBase.DropdownValues = collectedVariables;

                
                // Show dialog and save result if user clicked OK
                if (dialog.ShowDialog() == true && propertyValue != null)
                {
                    // Update the property value with the content from the dialog
                    propertyValue.Value = dialog.MessageContent;
                }
            }
            catch (Exception ex)
            {
                // All errors are shown to the user here, so ShowDialog never throws to the
                // property grid.
                MessageBox.Show("Error opening Adaptive Card Editor: " + ex.Message + "\n\nDetails: " + ex.StackTrace,
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Collects the variables and declared properties of the workflow that contains the activity
        /// </summary>
        private List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> CollectVariables(ModelItem activityModelItem)
        {
            List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues> variables =
                new List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();


            // Any failure while reading the model returns whatever was collected up to that point,
            // so the dialog still opens with a partial list.
            try
            {
                if (activityModelItem != null)
                {
                    // Walk up to the root of the workflow

                    ModelItem workflow = activityModelItem;
                    // Only the root's own Variables are read. Variables declared on intermediate
                    // container activities between this activity and the root are not offered.
                    while (workflow.Parent != null) { workflow = workflow.Parent; }

                    // Collect workflow variables if available
                    ModelProperty variablesProp = workflow.Properties["Variables"];
                    if (variablesProp?.Collection != null)
                    {
                        foreach (ModelItem variableItem in variablesProp.Collection)
                        {
                            ModelProperty nameProp = variableItem.Properties["Name"];
                            // Entries without a name are skipped rather than added with an empty
                            // label.
                            if (nameProp != null && nameProp.ComputedValue != null)
                            {
                                variables.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues() { 
                                    Name = (nameProp.ComputedValue.ToString()),
                                    ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Variable
                                });
                            }
                        }
                    }

                    // Collect the properties declared on the workflow
                    foreach (ModelProperty property in workflow.Properties)
                    {
                        // The property is matched by name inside a loop. A root with no Properties
                        // member simply adds nothing.
                        if (property.Name == "Properties" && property.Collection != null)
                        {
                            foreach (ModelItem propItem in property.Collection)
                            {
                                ModelProperty nameProp = propItem.Properties["Name"];
                                if (nameProp != null && nameProp.ComputedValue != null)
                                {
                                    variables.Add(new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues()
                                    {
                                        Name = (nameProp.ComputedValue.ToString()),
                                        ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument
                                    });

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Continue with the values collected so far
            }

            // Entries are grouped by the numeric order of ValueType, then sorted by name within
            // each group. Duplicates are kept, so a variable and a property with the same name
            // both appear.
            return variables.OrderBy(v => v.ValueType).ThenBy(v => v.Name).ToList();
        }

        /// <summary>
        /// Mock implementation of RALVIDORActivityBase for design-time variable access
        /// </summary>
        private class MockRALVIDORActivityBase : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
        {
            public MockRALVIDORActivityBase()
            {
                // This starts empty and is replaced with the collected list before the dialog is
                // shown.
                DropdownValues = new List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>();
            }
        }

    }
}
