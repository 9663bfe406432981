/*
 * A property editor that edits a string property of a workflow activity through RequestFormDialog.
 * ShowDialog resolves the owning activity's ModelItem and, for RALVIDORActivityBase activities,
 * rebuilds CurrentItems by reflection: variables from each ancestor's RuntimeVariables, then
 * arguments from the root's Properties collection. It then sorts those entries into
 * DropdownValues, appends global variables and hands the list to the dialog. The property's
 * current text goes in as RequestData and is written back only when the dialog returns true.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class RequestFormEditor : DialogPropertyValueEditor
    {
        public RequestFormEditor()
        {
            ResourceDictionary inlineTemplate = new ResourceDictionary();
            // Loads the shared template dictionary from another assembly's resources; if the key
            // is absent, the as cast leaves InlineEditorTemplate null.
            inlineTemplate.Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            this.InlineEditorTemplate = inlineTemplate["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            try
            {
                ModelItem activityModelItem = null;
                // Obtain activity's ModelItem via its property entry.
                if (propertyValue?.ParentProperty != null)
                {
                    ModelPropertyEntryToOwnerActivityConverter converter = new ModelPropertyEntryToOwnerActivityConverter();
                    // The converter maps the property entry to its owning activity's ModelItem;
                    // any other result becomes null, and the dialog then opens without
                    // quick-binding values.
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                // Create the dialog and pass the activity's ModelItem
                RequestFormDialog dialog = new RequestFormDialog(activityModelItem);

                // Collect workflow variables and arguments only on demand.
                if (activityModelItem != null)
                {
                    // Only activities deriving from RALVIDORActivityBase get quick-binding values;
                    // others open the dialog without them.
                    var activityObj = activityModelItem.GetCurrentValue() as RALVIDORActivityBase;
                    if (activityObj != null)
                    {
                        // Clear existing items before collecting.
                        activityObj.CurrentItems.Clear();

                        // Collect again.
                        CollectWorkflowVariablesAndArguments(activityModelItem, activityObj);
                        // OrderBy is stable, so the second OrderBy groups by ValueType while
                        // keeping name order inside each group, e.g. variables B, A and argument C
                        // become A, B, C if variables sort first.
                        activityObj.DropdownValues = activityObj.CurrentItems.Values.OrderBy(x => x.Name).OrderBy(x => x.ValueType).ToList();
                        // Append global variables using a single line (using null conditional).
                        activityObj.DropdownValues.AddRange(
                            RALVIDORActivityBase.GlobalVariables?
                                .Select(gv => new QuickBindingValues
                                {
                                    Name = "GV_" + gv.Name,
                                    // ValueType explicitly specifies a GlobalVariable value type.
                                    ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable,
                                    GlobalVariableType = gv.Type,
                                })
                            ?? new List<QuickBindingValues>()
                        );

                        // Pass available data to the dialog via the property.
                        dialog.QuickBindingValues = activityObj.DropdownValues;
                    }
                }

                // A null property or a non-string value opens the dialog with empty text.
                string currentContent = propertyValue?.Value as string ?? "";
                dialog.RequestData = currentContent;
                if (dialog.ShowDialog() == true)
                {
                    // A null result is stored as an empty string; cancelling leaves the property
                    // unchanged.
                    propertyValue.Value = dialog.RequestData ?? "";
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving, collecting or showing the dialog ends up here, so
                // the user sees a message instead of the designer failing.
                MessageBox.Show("Error: " + ex.Message, "Dialog Error");
            }
        }

        /// <summary>
        /// Fills CurrentItems in two passes: ancestor variables first, then root arguments. Keys
        /// carry a kind suffix, so a variable and an argument with the same name both survive.
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                // Get the activity's current value.
                var activity = activityModelItem.GetCurrentValue() as Activity;
                // Without an Activity instance neither variables nor arguments are collected, so
                // CurrentItems stays empty.
                if (activity == null)
                {
                    return;
                }

                // Get the immediate parent of the activity.
                var immediateParent = activity.GetType().GetProperty("Parent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                            ?.GetValue(activity, null);

                // Recursively collect variables from the immediate parent and its ancestors.
                CollectVariablesFromParent(immediateParent, ralvidorBase);

                // Find the root ModelItem (the top-level activity).
                ModelItem rootModelItem = activityModelItem;
                // Climbs the ModelItem tree to its top, where workflow-level arguments are
                // declared.
                while (rootModelItem.Parent != null)
                {
                    rootModelItem = rootModelItem.Parent;
                }

                // Obtain the root workflow activity instance.
                var rootWorkflowInstance = rootModelItem.GetCurrentValue();
                if (rootWorkflowInstance != null)
                {
                    // Get the Arguments collection from the root workflow.
                    var argumentsProperty = rootWorkflowInstance.GetType().GetProperty("Properties", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    // Any root without a public Properties member contributes no arguments.
                    if (argumentsProperty != null)
                    {
                        System.Collections.IEnumerable argumentsCollection = argumentsProperty.GetValue(rootWorkflowInstance) as System.Collections.IEnumerable;
                        if (argumentsCollection != null)
                        {
                            foreach (object arg in argumentsCollection)
                            {
                                // Entries without a non-empty Name string are skipped.
                                string argName = arg.GetType().GetProperty("Name")?.GetValue(arg) as string;
                                if (!string.IsNullOrEmpty(argName))
                                {
                                    var tuple = new QuickBindingValues { Name = argName, Value = arg, ValueType = QuickBindingValues.ValueTypeEnum.Argument };
                                    // TryAdd keeps the first entry for a key, so a repeated
                                    // argument name adds nothing.
                                    ralvidorBase.CurrentItems.TryAdd(argName+ "Argument", tuple);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Walks up the runtime parent chain one level per call until Parent yields null. Because
        /// each call catches its own exceptions, a failure at one level stops the walk there but
        /// keeps everything collected below it.
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDORActivityBase ralvidorBase)
        {
            if (parent == null)
            {
                return;
            }

            try
            {
                // Collect variables from the current parent.
                var variablesProperty = parent.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                // Public and non-public members are both searched, since the variable list is read
                // through reflection.
                if (variablesProperty != null)
                {
                    System.Collections.IEnumerable variablesCollection = variablesProperty.GetValue(parent, null) as System.Collections.IEnumerable;
                    if (variablesCollection != null)
                    {
                        foreach (object variable in variablesCollection)
                        {
                            string varName = variable.GetType().GetProperty("Name")?.GetValue(variable) as string;
                            if (!string.IsNullOrEmpty(varName))
                            {
                                // Create a binding value for the workflow variable.
                                var tupleVar = new QuickBindingValues { Name = varName, Value = variable, ValueType = QuickBindingValues.ValueTypeEnum.Variable };
                                // The nearest scope is visited first and TryAdd keeps the first
                                // key, so an inner variable "Count" hides an outer "Count"; only
                                // the inner one reaches the dropdown.
                                ralvidorBase.CurrentItems.TryAdd(varName + "Variable", tupleVar);
                            }
                        }
                    }
                }

                // Recursively collect variables from the next parent.
                var nextParent = parent.GetType().GetProperty("Parent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                                         ?.GetValue(parent, null);
                // Recursion depth equals the number of ancestors above the activity.
                CollectVariablesFromParent(nextParent, ralvidorBase);
            }
            catch (Exception)
            {
                //ignore
            }
        }
    }
}
