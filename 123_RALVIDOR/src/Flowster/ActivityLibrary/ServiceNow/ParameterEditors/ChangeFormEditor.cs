/*
 * Builds the list of binding choices for an activity's change-form property, then edits that
 * property's string through a ChangeFormDialog. ShowDialog finds the activity that owns the
 * property, clears that activity's CurrentItems and refills it by reflection. It takes variables
 * from each enclosing scope by climbing the non-public Parent chain, and arguments from the root
 * item's Properties collection. The collected entries are sorted into the activity's
 * DropdownValues, and global variables are appended with a "GV_" prefix. The dialog is loaded with
 * the current string, and its ChangeData is written back only when it returns true.
 */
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
    /// Property editor that opens a modal dialog from an inline template. It has no fields of its
    /// own; collected binding values are stored on the owning activity.
    /// </summary>
    public class ChangeFormEditor : DialogPropertyValueEditor
    {
        public ChangeFormEditor()
        {
            // Set the InlineEditorTemplate to our DataTemplate
            var resourceDictionary = new ResourceDictionary();
            // The inline template comes from a shared resource dictionary loaded by relative pack
            // URI. The lookup uses `as`, so a resource that is not a DataTemplate leaves
            // InlineEditorTemplate null.
            resourceDictionary.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            
            // Get the DataTemplate from the resources dictionary
            InlineEditorTemplate = resourceDictionary["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                // Get the ModelItem that this property editor is associated with
                ModelItem activityModelItem = null;
                // The converter is asked only when the property has a parent entry; otherwise
                // activityModelItem stays null and no binding values are collected.
                if (propertyValue?.ParentProperty != null)
                {
                    var converter = new ModelPropertyEntryToOwnerActivityConverter();
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                // The dialog is created before the list is built, and it receives a null item when
                // no owner was found.
                var changeFormDialog = new ChangeFormDialog(activityModelItem);

                if (activityModelItem != null)
                {
                    // Collection runs only for owners derived from RALVIDORActivityBase, since
                    // CurrentItems and DropdownValues live there.
                    var ralvidorActivity = activityModelItem.GetCurrentValue() as RALVIDORActivityBase;
                    if (ralvidorActivity != null)
                    {
                        // Clear any existing items and collect fresh variables/arguments
                        ralvidorActivity.CurrentItems.Clear();
                        // Clearing first means each opening rebuilds the set from the current
                        // workflow. The two OrderBy calls then sort by ValueType as the primary
                        // key. Because LINQ ordering is stable, entries are sorted by Name within
                        // each type.
                        CollectWorkflowVariablesAndArguments(activityModelItem, ralvidorActivity);

                        // Update DropdownValues for this instance based on variables and arguments
                        ralvidorActivity.DropdownValues = ralvidorActivity.CurrentItems.Values
                            .OrderBy(x => x.Name)
                            .OrderBy(x => x.ValueType)
                            .ToList();

                        // qbValue is the same list object as DropdownValues, so the AddRange below
                        // extends the activity's list in place. Global variables land after the
                        // sorted entries, in their source order.
                        var qbValue = ralvidorActivity.DropdownValues;
                        // When GlobalVariables is null, the null-conditional yields null and an
                        // empty list is added instead. For example, a global named Env appears as
                        // GV_Env.
                        var globalVariables = RALVIDORActivityBase.GlobalVariables?.Select(gv => new QuickBindingValues
                        {
                            Name = "GV_" + gv.Name,
                            ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable,
                            GlobalVariableType = gv.Type
                        });

                        qbValue.AddRange(globalVariables ?? new List<QuickBindingValues>());
                    }
                }
                
                // Get existing data from the property value
                string existingData = propertyValue?.Value as string ?? "";
                // A property value that is null or not a string is shown as an empty string.
                changeFormDialog.ChangeData = existingData;

                // Show the dialog
                var result = changeFormDialog.ShowDialog();

                // ShowDialog returns a nullable bool, and only an explicit true writes back. A
                // null ChangeData is stored as an empty string.
                if (result == true)
                {
                    // Save the selected data to the property
                    propertyValue.Value = changeFormDialog.ChangeData ?? "";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the owner lookup, the collection or the dialog ends the edit
                // with a message box showing only the exception message.
                System.Windows.MessageBox.Show($"Error: {ex.Message}", "Dialog Error");
            }
        }
        
        /// <summary>
        /// Adds variables first and arguments second. Because the key suffixes differ, a variable
        /// and an argument with the same name both appear. Exceptions are swallowed, so entries
        /// added before a failure stay in CurrentItems.
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                // Get the current activity from the ModelItem
                var currentActivity = activityModelItem.GetCurrentValue() as System.Activities.Activity;
                // Items whose current value is not an Activity collect nothing.
                if (currentActivity == null)
                    return;

                // Start by trying to find the workflow from the current activity's parent
                var activityParent = currentActivity.GetType().GetProperty("Parent", 
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    ?.GetValue(currentActivity);

                // Parent is read through a non-public instance property. A missing property gives
                // null, which ends the scope walk at once.
                CollectVariablesFromParent(activityParent, ralvidorBase);

                // Navigate up the hierarchy to find the root workflow designer
                ModelItem rootItem = activityModelItem;
                // ModelItem.Parent is followed until null, so rootItem is the top of the designer
                // tree; it may be the item itself.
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
                    
                    // Properties is looked up by name on whatever type the root is, so a root
                    // without it contributes no arguments.
                    if (propertiesProperty != null)
                    {
                        var properties = propertiesProperty.GetValue(rootActivity) as IEnumerable;
                        if (properties != null)
                        {
                            foreach (var prop in properties)
                            {
                                // Each element's Name is read by reflection. Elements with no Name
                                // or an empty one are skipped, and the element itself is stored as
                                // Value.
                                var propName = prop.GetType().GetProperty("Name")?.GetValue(prop) as string;
                                if (!string.IsNullOrEmpty(propName))
                                {
                                    QuickBindingValues qbValue = new QuickBindingValues
                                    {
                                        Name = propName,
                                        Value = prop,
                                        ValueType = QuickBindingValues.ValueTypeEnum.Argument
                                    };

                                    // Keys get an Argument suffix: an argument named Input becomes
                                    // InputArgument. TryAdd keeps the first entry when a name
                                    // repeats.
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
        /// Walks from the given object up through each Parent, adding the RuntimeVariables of every
        /// level. Inner scopes are visited first, so TryAdd lets an inner variable shadow an outer
        /// one. For example, when x is declared in both scopes, the inner scope's x is kept under
        /// the key xVariable.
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
                
                // Both public and non-public properties are searched. A level without
                // RuntimeVariables is still climbed past.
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

                                ralvidorBase.CurrentItems.TryAdd($"{varName}Variable", qbValue);
                            }
                        }
                    }
                }

                // Recursively check parent
                var grandParent = parent.GetType().GetProperty("Parent",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(parent);
                // Recursion ends when a level has no Parent property or that property returns
                // null. Each level has its own catch, so a failure at one level stops the climb
                // above it but keeps what was already collected.
                CollectVariablesFromParent(grandParent, ralvidorBase);
            }
            catch (Exception)
            {
                // Silently handle reflection errors
            }
        }
    }
}
