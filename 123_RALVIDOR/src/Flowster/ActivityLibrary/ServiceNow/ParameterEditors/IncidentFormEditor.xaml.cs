/*
 * Provides a property-grid dialog editor for incident data on a workflow activity. ShowDialog
 * finds the activity that owns the edited property and fills that activity's quick-binding
 * dropdown. It adds variables from the activity's parent chain, arguments from the root of the
 * model tree, and any global variables. It then opens the incident dialog, seeded with the current
 * string value. On confirmation it writes the edited text back, trying a model item, then a
 * literal InArgument, then the raw string forms in turn. The collection helpers use reflection and
 * swallow every exception, so a failure leaves the dropdown partly filled rather than blocking the
 * dialog.
 */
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
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class IncidentFormEditor : DialogPropertyValueEditor
    {
        public IncidentFormEditor()
        {
            // The inline template comes from a shared resource dictionary loaded by relative pack
            // URI; if the key is absent, the cast yields null and no inline template is set.
            var resourceDictionary = new ResourceDictionary
            {
                Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative)
            };
            this.InlineEditorTemplate = resourceDictionary["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            // Stays null when the owner activity cannot be resolved; later steps then skip the
            // dropdown filling and the model-item write path.
            ModelItem modelItem = null;
            try
            {
                if (propertyValue != null && propertyValue.ParentProperty != null)
                {
                    ModelPropertyEntryToOwnerActivityConverter ownerActivityConverter = new ModelPropertyEntryToOwnerActivityConverter();
                    modelItem = ownerActivityConverter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }
            }
            catch (Exception)
            {
                modelItem = null;
            }

            // The dialog is created even when modelItem is null, so the editor still opens for a
            // property whose owner cannot be found.
            IncidentFormDialog dialog = new IncidentFormDialog(modelItem);
            if (modelItem != null)
            {
                RALVIDORActivityBase ralvidorActivity = modelItem.GetCurrentValue() as RALVIDORActivityBase;
                if (ralvidorActivity != null)
                {
                    // Clearing first keeps entries from an earlier opening of the editor from
                    // lingering after variables or arguments have been removed.
                    ralvidorActivity.CurrentItems.Clear();
                    CollectWorkflowVariablesAndArguments(modelItem, ralvidorActivity);
                    // The second OrderBy re-sorts the whole sequence by ValueType, and because
                    // LINQ ordering is stable, the result is grouped by ValueType with names
                    // alphabetical inside each group. For example, Variable "b", Argument "a" and
                    // Variable "a" come out with the two Variables ordered "a", "b".
                    ralvidorActivity.DropdownValues = ralvidorActivity.CurrentItems.Values.OrderBy(x => x.Name).OrderBy(x => x.ValueType).ToList<QuickBindingValues>();
                    List<QuickBindingValues> dropdownValues = ralvidorActivity.DropdownValues;
                    // Global variables are appended after the sorted items, unsorted and prefixed
                    // with "GV_", so a global named Count appears as "GV_Count"; a null
                    // GlobalVariables list adds nothing.
                    IEnumerable<QuickBindingValues> collection = RALVIDORActivityBase.GlobalVariables?.Select(gv => new QuickBindingValues { Name = "GV_" + gv.Name, ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable, GlobalVariableType = gv.Type }) ?? new List<QuickBindingValues>();
                    dropdownValues.AddRange(collection);
                }
            }

            string strictValue = "";
            try
            {
                if (propertyValue?.Value != null)
                {
                    strictValue = propertyValue.Value as string ?? "";
                    // One pair of surrounding single quotes is stripped, so "'abc'" becomes "abc".
                    // A lone "'" passes both checks, and Substring(1, -1) then throws, which the
                    // catch turns into an empty string. A non-string value also becomes empty.
                    if (strictValue.StartsWith("'") && strictValue.EndsWith("'"))
                    {
                        strictValue = strictValue.Substring(1, strictValue.Length - 2);
                    }
                }
            }
            catch (Exception)
            {
                strictValue = "";
            }

            dialog.IncidentData = strictValue;

            // ShowDialog blocks until the window closes; only an explicit true result saves, while
            // false or null discards the edit.
            bool? result = dialog.ShowDialog();

            if (result == true)
            {
                string incidentData = dialog.IncidentData ?? "";

                try
                {
                    if (modelItem != null)
                    {
                        EditingContext context = modelItem.GetEditingContext();
                        if (context != null)
                        {
                            // When an editing context exists, the string is wrapped as a model
                            // item so the change goes through the designer's model; the return
                            // skips the InArgument fallback below.
                            ModelItem literal = ModelFactory.CreateItem(context, incidentData);
                            propertyValue.Value = literal;
                            return;
                        }
                    }

                    // Used when no owner model item or context is available: the text is stored as
                    // a literal string InArgument.
                    InArgument<string> inArg = new InArgument<string>(new System.Activities.Expressions.Literal<string>(incidentData));
                    propertyValue.Value = inArg;
                }
                catch (Exception)
                {
                    // Each nested attempt runs only if the previous write threw, falling back to
                    // the string value and then to the plain string as the value; only when all
                    // fail is the user shown the last error.
                    try
                    {
                        propertyValue.StringValue = incidentData;
                    }
                    catch (Exception)
                    {
                        try
                        {
                            propertyValue.Value = incidentData;
                        }
                        catch (Exception saveEx)
                        {
                            System.Windows.MessageBox.Show("Failed to save incident data. Error: " + saveEx.Message, "Save Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills CurrentItems with variables visible from the activity's scope and with root-level
        /// arguments; any exception ends collection silently, leaving whatever was added so far.
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                Activity currentActivity = activityModelItem.GetCurrentValue() as Activity;
                if (currentActivity == null)
                {
                    return;
                }

                // Parent is a non-public member of Activity, so it is read through reflection; if
                // it is missing or unset, the variable walk receives null and returns at once.
                PropertyInfo parentProp = currentActivity.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic);
                object activityParent = parentProp?.GetValue(currentActivity, null);
                CollectVariablesFromParent(activityParent, ralvidorBase);

                // The argument list lives on the top of the model tree, so the loop climbs
                // ModelItem.Parent until it reaches an item with no parent.
                ModelItem rootModel = activityModelItem;
                while (rootModel.Parent != null)
                {
                    rootModel = rootModel.Parent;
                }

                object rootActivity = rootModel.GetCurrentValue();
                if (rootActivity != null)
                {
                    // Any root object that exposes a public Properties enumerable is treated as
                    // the argument source; other roots contribute no arguments.
                    PropertyInfo propertiesProp = rootActivity.GetType().GetProperty("Properties", BindingFlags.Instance | BindingFlags.Public);
                    if (propertiesProp != null)
                    {
                        IEnumerable properties = propertiesProp.GetValue(rootActivity) as IEnumerable;
                        if (properties != null)
                        {
                            foreach (object prop in properties)
                            {
                                string name = prop.GetType().GetProperty("Name")?.GetValue(prop) as string;
                                if (!string.IsNullOrEmpty(name))
                                {
                                    QuickBindingValues binding = new QuickBindingValues
                                    {
                                        Name = name,
                                        Value = prop,
                                        ValueType = QuickBindingValues.ValueTypeEnum.Argument
                                    };
                                    // The key suffix keeps an argument and a variable with the
                                    // same name as separate entries, while TryAdd keeps the first
                                    // argument added under a repeated name.
                                    ralvidorBase.CurrentItems.TryAdd(name + "Argument", binding);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Walks outward one parent at a time, adding each level's RuntimeVariables, and recurses
        /// until a parent is null or has no Parent member.
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDORActivityBase ralvidorBase)
        {
            if (parent == null)
            {
                return;
            }

            try
            {
                PropertyInfo variablesProp = parent.GetType().GetProperty("RuntimeVariables", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (variablesProp != null)
                {
                    IEnumerable variables = variablesProp.GetValue(parent, null) as IEnumerable;
                    if (variables != null)
                    {
                        foreach (object variable in variables)
                        {
                            string name = variable.GetType().GetProperty("Name")?.GetValue(variable) as string;
                            if (!string.IsNullOrEmpty(name))
                            {
                                QuickBindingValues binding = new QuickBindingValues
                                {
                                    Name = name,
                                    Value = variable,
                                    ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                };
                                // Because the walk starts at the nearest parent, a variable name
                                // declared at several levels keeps the innermost scope's entry;
                                // outer duplicates are rejected by TryAdd.
                                ralvidorBase.CurrentItems.TryAdd(name + "Variable", binding);
                            }
                        }
                    }
                }

                // Parent is looked up with both public and non-public binding so the walk
                // continues through either kind of member; an exception at any level stops the
                // recursion there.
                PropertyInfo parentProp = parent.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                object nextParent = parentProp?.GetValue(parent, null);
                CollectVariablesFromParent(nextParent, ralvidorBase);
            }
            catch (Exception)
            {
            }
        }
    }
}
