using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    /// <summary>
    /// Dialog editor for configuration-form text. The property grid shows the shared inline
    /// template, and the dialog edits the stored string with enclosing variables, root arguments
    /// and global variables offered for binding.
    /// </summary>
    public class ConfigurationFormEditor : DialogPropertyValueEditor
    {
        public ConfigurationFormEditor()
        {
            // Set the InlineEditorTemplate to our DataTemplate
            var resourceDictionary = new ResourceDictionary();
            // Setting Source loads the dictionary immediately, so a missing assembly or file
            // throws in the constructor. An absent key leaves InlineEditorTemplate null.
            resourceDictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);

            // Get the DataTemplate from the resources dictionary
            InlineEditorTemplate = resourceDictionary["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // Every failure is reported in a message box. Because saving is the last step, a
            // failure leaves the property value as it was.
            try
            {
                // Get the ModelItem that this property editor is associated with
                ModelItem activityModelItem = null;
                // With no parent property there is no owner activity. The dialog then opens with
                // no binding list and with a null ActivityModelItem.
                if (propertyValue?.ParentProperty != null)
                {
                    // Use the ModelPropertyEntryToOwnerActivityConverter to get the owner activity's ModelItem
                    var converter = new ModelPropertyEntryToOwnerActivityConverter();
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                var configFormDialog = new ConfigurationFormDialog();

                // Set the ActivityModelItem after creating the dialog so it's available in the control's logic
                configFormDialog.ActivityModelItem = activityModelItem;

                if (activityModelItem != null)
                {
                    var ralvidorActivity = activityModelItem.GetCurrentValue() as RALVIDORActivityBase;
                    if (ralvidorActivity != null)
                    {
                        // Clear any existing items and collect fresh variables/arguments
                        ralvidorActivity.CurrentItems.Clear();
                        // CurrentItems is kept on the activity between openings. It is cleared
                        // just above so that stale variables are not offered.
                        CollectWorkflowVariablesAndArguments(activityModelItem, ralvidorActivity);
                        
                        // Update DropdownValues for this instance based on variables and arguments
                        ralvidorActivity.DropdownValues = ralvidorActivity.CurrentItems.Values
                            .OrderBy(x => x.Name)
                            .OrderBy(x => x.ValueType)
                            .ToList();
                            
                        // The later OrderBy wins as the primary key, and ordering is stable.
                        // Entries end up grouped by ValueType, then by Name: "b", "a" of one type
                        // become "a", "b". qbValue aliases DropdownValues, so AddRange grows that
                        // same list.
                        var qbValue = ralvidorActivity.DropdownValues;
                        // Appended after sorting, global variables always sit at the end in source
                        // order with a "GV_" prefix. A null GlobalVariables appends nothing.
                        var globalVariables = RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase.GlobalVariables?.Select(gv => new RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues
                        {
                            Name = "GV_" + gv.Name,
                            ValueType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.GlobalVariable,
                            GlobalVariableType = gv.Type
                        });

                        // The dialog gets the same list object as the activity. Its
                        // QuickBindingValues is set only when the owner is a RALVIDORActivityBase.
                        qbValue.AddRange(globalVariables ?? new List<RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues>());

                        // Set the DropdownValues to the current activity's DropdownValues
                        configFormDialog.QuickBindingValues = ralvidorActivity.DropdownValues;
                    }
                }

                // Get existing data from the property value
                string existingData = propertyValue?.Value as string ?? "";
                // A null or non-string value is loaded as empty text.
                configFormDialog.LoadConfigurationData(existingData);

                // Show the dialog
                var result = configFormDialog.ShowDialog();

                // Only an explicit true from the bool? result writes back. A null
                // ConfigurationData is stored as empty text.
                if (result == true)
                {
                    // Save the configuration data to the property
                    propertyValue.Value = configFormDialog.ConfigurationData ?? "";
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show($"Error: {ex.Message}", "Dialog Error");
            }
        }

        /// <summary>
        /// Collects variables of enclosing scopes, nearest first, and then the root's properties as
        /// arguments. Errors are swallowed, and entries added before an error remain.
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                // Get the current activity from the ModelItem
                var currentActivity = activityModelItem.GetCurrentValue() as System.Activities.Activity;
                if (currentActivity == null)
                    return;

                // Start by trying to find the workflow from the current activity's parent
                var activityParent = currentActivity.GetType().GetProperty("Parent", 
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    ?.GetValue(currentActivity);

                // Parent is read with non-public binding only. If it is absent, the value is null
                // and scope collection adds nothing.
                CollectVariablesFromParent(activityParent, ralvidorBase);

                // Navigate up the hierarchy to find the root workflow designer
                ModelItem rootItem = activityModelItem;
                // This climbs the ModelItem tree, which is separate from the activity Parent chain
                // walked above.
                while (rootItem.Parent != null)
                {
                    rootItem = rootItem.Parent;
                }

                // Try to get the root activity and its arguments
                var rootActivity = rootItem.GetCurrentValue();
                if (rootActivity != null)
                {
                    // Look for workflow arguments in the root's Properties collection
                    var propertiesProperty = rootActivity.GetType().GetProperty("Properties", 
                        BindingFlags.Public | BindingFlags.Instance);
                    
                    // If the root type has no public Properties member, no arguments are added.
                    if (propertiesProperty != null)
                    {
                        var properties = propertiesProperty.GetValue(rootActivity) as IEnumerable;
                        if (properties != null)
                        {
                            foreach (var prop in properties)
                            {
                                var propName = prop.GetType().GetProperty("Name")?.GetValue(prop) as string;
                                if (!string.IsNullOrEmpty(propName))
                                {
                                    QuickBindingValues qbValue = new QuickBindingValues
                                    {
                                        Name = propName,
                                        Value = prop,
                                        ValueType = QuickBindingValues.ValueTypeEnum.Argument
                                    };

                                    // The "Argument" and "Variable" suffixes keep same-named
                                    // entries of both kinds under distinct keys.
                                    ralvidorBase.CurrentItems.TryAdd($"{propName}Argument", qbValue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Silently handle any reflection or workflow access errors
            }
        }

        /// <summary>
        /// Recursive climb up the Parent chain. It ends at a null parent or at the first exception,
        /// which skips every outer scope.
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDORActivityBase ralvidorBase)
        {
            if (parent == null)
                return;

            try
            {
                // Try to get variables from RuntimeVariables property (for variable scopes)
                var runtimeVariablesProperty = parent.GetType().GetProperty("RuntimeVariables",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                
                if (runtimeVariablesProperty != null)
                {
                    var runtimeVariables = runtimeVariablesProperty.GetValue(parent) as IEnumerable;
                    if (runtimeVariables != null)
                    {
                        foreach (var variable in runtimeVariables)
                        {
                            var varName = variable.GetType().GetProperty("Name")?.GetValue(variable) as string;
                            if (!string.IsNullOrEmpty(varName))
                            {
                                QuickBindingValues qbValue = new QuickBindingValues
                                {
                                    Name = varName,
                                    Value = variable,
                                    ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                };

                                // The innermost scope is visited first, so a repeated name reaches
                                // TryAdd from the nearest scope first.
                                ralvidorBase.CurrentItems.TryAdd($"{varName}Variable", qbValue);
                            }
                        }
                    }
                }

                // Recursively check parent
                var grandParent = parent.GetType().GetProperty("Parent",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(parent);
                // Parent is looked up here with public and non-public binding, unlike the first,
                // non-public-only lookup.
                CollectVariablesFromParent(grandParent, ralvidorBase);
            }
            catch (Exception)
            {
                // Silently handle reflection errors
            }
        }
    }
}
