/*
 * A ServiceNow problem-form property editor: it opens a dialog on a string property and writes the
 * edited text back only when the dialog is accepted. Before the dialog opens, it rebuilds the
 * owner activity's dropdown list. That list holds the variables found by walking up the runtime
 * activity parents, the arguments of the designer's root item, and then the global variables.
 * Reflection failures during collection are swallowed, so the dropdown may be partial. Any other
 * exception is shown in a message box.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class ProblemFormEditor : DialogPropertyValueEditor
    {
        public ProblemFormEditor()
        {
            // The template is loaded from a shared resource dictionary by relative URI; if the key
            // is absent, the `as` cast leaves InlineEditorTemplate null.
            ResourceDictionary dictionary = new ResourceDictionary();
            Uri uri = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative);
            dictionary.Source = uri;
            this.InlineEditorTemplate = dictionary["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            try
            {
                ModelItem ownerActivity = null;
                if (propertyValue?.ParentProperty != null)
                {
                    var ownerConverter = new ModelPropertyEntryToOwnerActivityConverter();
                    // The converter maps the property entry to the ModelItem of the activity that
                    // owns it; a non-ModelItem result becomes null and skips the dropdown rebuild.
                    ownerActivity = ownerConverter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }

                var dialog = new ProblemFormDialog(ownerActivity);

                if (ownerActivity != null)
                {
                    // If the owner is not a RALVIDORActivityBase, the dropdown is left as it was.
                    if (ownerActivity.GetCurrentValue() is RALVIDORActivityBase activityInstance)
                    {
                        // Clear old collection
                        activityInstance.CurrentItems.Clear();

                        // Collect workflow variables and arguments
                        CollectWorkflowVariablesAndArguments(ownerActivity, activityInstance);

                        // The second OrderBy is a stable sort, so items end up grouped by
                        // ValueType with names alphabetical inside each group. For example,
                        // variable b, argument a and variable c sort by name to a, b, c, and the
                        // grouping then keeps b before c.
                        activityInstance.DropdownValues = activityInstance.CurrentItems.Values
                            .OrderBy(x => x.Name)
                            .OrderBy(x => x.ValueType)
                            .ToList();

                        // Global variables are appended after the sorted items and are not sorted
                        // themselves; the "GV_" prefix keeps them apart from a local variable or
                        // argument of the same name. A null GlobalVariables adds nothing.
                        activityInstance.DropdownValues.AddRange(RALVIDORActivityBase.GlobalVariables?.Select(gv => new QuickBindingValues
                        {
                            Name = "GV_" + gv.Name,
                            ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable,
                            GlobalVariableType = gv.Type
                        }) ?? new List<QuickBindingValues>());
                    }
                }

                // A non-string or null property value is shown as an empty string.
                string data = propertyValue?.Value as string ?? "";
                dialog.ProblemData = data;

                var result = dialog.ShowDialog();
                // ShowDialog returns a nullable bool, so both Cancel (false) and a closed window
                // (null) leave the property unchanged.
                if (result == true)
                {
                    propertyValue.Value = dialog.ProblemData ?? "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error: {ex.Message}", "Dialog Error");
            }
        }

        /// <summary>
        /// Collects workflow variables and arguments from the activity chain
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                // Only a runtime Activity instance can be walked; otherwise nothing is collected.
                var currentActivity = activityModelItem.GetCurrentValue() as Activity;
                if (currentActivity == null) return;

                // Get the parent activity
                var parentProperty = currentActivity.GetType().GetProperty("Parent",
                    BindingFlags.NonPublic | BindingFlags.Instance);
                // Parent is read by reflection as a non-public instance property; if it is not
                // found, parent is null and the variable walk adds nothing.
                var parent = parentProperty?.GetValue(currentActivity, null);

                // Traverse up the activity hierarchy to find all variables
                CollectVariablesFromParent(parent, ralvidorBase);

                // Also collect arguments from the workflow designer
                var root = activityModelItem;
                // Walk the designer model tree, not the runtime tree, to its top item, which holds
                // the workflow's arguments.
                while (root.Parent != null)
                {
                    root = root.Parent;
                }

                var rootActivity = root.GetCurrentValue();
                if (rootActivity != null)
                {
                    // Collect workflow arguments
                    var propertiesProperty = rootActivity.GetType().GetProperty("Properties",
                        BindingFlags.Public | BindingFlags.Instance);
                    if (propertiesProperty != null)
                    {
                        // A missing or non-enumerable Properties value skips argument collection.
                        var properties = propertiesProperty.GetValue(rootActivity) as System.Collections.IEnumerable;
                        if (properties != null)
                        {
                            foreach (var prop in properties)
                            {
                                var nameProperty = prop.GetType().GetProperty("Name");
                                var name = nameProperty?.GetValue(prop) as string;

                                if (!string.IsNullOrEmpty(name))
                                {
                                    var qbv = new QuickBindingValues
                                    {
                                        Name = name,
                                        Value = prop,
                                        ValueType = QuickBindingValues.ValueTypeEnum.Argument
                                    };
                                    // The "Argument" suffix keeps an argument apart from a
                                    // variable of the same name. TryAdd keeps the first entry when
                                    // a key repeats.
                                    ralvidorBase.CurrentItems.TryAdd(name + "Argument", qbv);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Silently handle any reflection errors
            }
        }

        /// <summary>
        /// Collects variables from parent activities recursively
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDORActivityBase ralvidorBase)
        {
            // A null parent ends the recursion at the top of the activity chain.
            if (parent == null) return;

            try
            {
                // Try to get variables from the parent
                var variablesProperty = parent.GetType().GetProperty("RuntimeVariables",
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);

                if (variablesProperty != null)
                {
                    var variables = variablesProperty.GetValue(parent, null) as System.Collections.IEnumerable;
                    if (variables != null)
                    {
                        foreach (var variable in variables)
                        {
                            var nameProperty = variable.GetType().GetProperty("Name");
                            var name = nameProperty?.GetValue(variable) as string;

                            if (!string.IsNullOrEmpty(name))
                            {
                                var qbv = new QuickBindingValues
                                {
                                    Name = name,
                                    Value = variable,
                                    ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                };
                                // The walk starts at the nearest parent, and TryAdd keeps the
                                // first entry, so the innermost variable wins. For example, if
                                // "count" is declared in a Sequence and in its enclosing
                                // Flowchart, "countVariable" holds the Sequence's variable.
                                ralvidorBase.CurrentItems.TryAdd(name + "Variable", qbv);
                            }
                        }
                    }
                }

                // Continue traversing up the hierarchy
                var grandParentProperty = parent.GetType().GetProperty("Parent",
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                var grandParent = grandParentProperty?.GetValue(parent, null);

                // Recursion climbs one level per call until Parent is missing or null. An
                // exception at any level stops the climb but keeps the entries already added.
                CollectVariablesFromParent(grandParent, ralvidorBase);
            }
            catch (Exception)
            {
                // Silently handle any reflection errors
            }
        }
    }
}
