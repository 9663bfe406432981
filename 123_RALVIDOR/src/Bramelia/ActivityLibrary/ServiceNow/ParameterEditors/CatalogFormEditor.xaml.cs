/*
 * Property editor that opens a CatalogFormDialog and feeds it the quick-binding values in scope
 * for the owning activity. Before the dialog opens, ShowDialog clears the activity's CurrentItems
 * and fills it by reflection with enclosing-scope variables and root arguments. It then sorts the
 * entries into DropdownValues, appends global variables, and hands that same list to the dialog.
 * On OK the CatalogData text is written back using the same model-item, InArgument, StringValue
 * and raw-value order as the other editors. The reflection steps swallow all exceptions, so a
 * failure only shortens the list.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.ParameterEditors
{
    public class CatalogFormEditor : DialogPropertyValueEditor
    {
        public CatalogFormEditor()
        {
            var template = new ResourceDictionary() { Source = new Uri("/TalveNix.Common;component/Resources/DataTemplates.xaml", UriKind.Relative) };
            this.InlineEditorTemplate = template["InlineScriptDialogTemplate"] as DataTemplate;
        }

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            ModelItem activityModelItem = null;
            try
            {
                if (propertyValue != null && propertyValue.ParentProperty != null)
                {
                    var converter = new ModelPropertyEntryToOwnerActivityConverter();
                    activityModelItem = converter.Convert(propertyValue.ParentProperty, null, null, null) as ModelItem;
                }
            }
            catch (Exception)
            {
            }

            // The parameterless constructor is used here, so the dialog's list is assigned below
            // rather than copied from the activity.
            var dlg = new CatalogFormDialog();
            dlg.ActivityModelItem = activityModelItem;
            
            if (activityModelItem != null)
            {
                if (activityModelItem.GetCurrentValue() is RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
                {
                    // Clearing first means items gathered on an earlier opening are not kept;
                    // CurrentItems is rebuilt every time the dialog opens.
                    ralvidorBase.CurrentItems.Clear();
                    CollectWorkflowVariablesAndArguments(activityModelItem, ralvidorBase);
                    // OrderBy is stable, so the second sort groups entries by ValueType while
                    // keeping them alphabetical by Name within each group.
                    ralvidorBase.DropdownValues = ralvidorBase.CurrentItems.Values.OrderBy(x => x.Name).OrderBy(x => x.ValueType).ToList();
                    var dropdownValues = ralvidorBase.DropdownValues;
                    // A global variable named Host is listed as GV_Host. When GlobalVariables is
                    // null, an empty list is appended instead.
                    dropdownValues.AddRange(RALVIDORActivityBase.GlobalVariables?.Select(gv => new QuickBindingValues { 
                        Name = "GV_" + gv.Name, 
                        ValueType = QuickBindingValues.ValueTypeEnum.GlobalVariable, 
                        GlobalVariableType = gv.Type 
                    }) ?? new List<QuickBindingValues>());
                    // The dialog receives the same list instance that is stored on the activity.
                    dlg.QuickBindingValues = ralvidorBase.DropdownValues;
                }
            }

            string initial = "";
            try
            {
                if (propertyValue?.Value != null)
                {
                    initial = propertyValue.Value as string ?? "";
                    // Unlike the asset editor, this one strips surrounding single quotes, so 'x'
                    // becomes x.
                    if (initial.StartsWith("'") && initial.EndsWith("'"))
                    {
                        initial = initial.Substring(1, initial.Length - 2);
                    }
                }
            }
            catch (Exception)
            {
                initial = "";
            }
            dlg.CatalogData = initial;
            
            if (dlg.ShowDialog() == true)
            {
                string updatedValue = dlg.CatalogData ?? "";
                try
                {
                    if (activityModelItem != null)
                    {
                        var context = activityModelItem.GetEditingContext();
                        if (context != null)
                        {
                            var modelItem = ModelFactory.CreateItem(context, updatedValue);
                            propertyValue.Value = modelItem;
                            return;
                        }
                    }
                    var inArg = new System.Activities.InArgument<string>(updatedValue);
                    propertyValue.Value = inArg;
                }
                catch
                {
                    try
                    {
                        propertyValue.StringValue = updatedValue;
                    }
                    catch
                    {
                        propertyValue.Value = updatedValue;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers variables from the enclosing scopes and then arguments from the root activity.
        /// Results go into CurrentItems, keyed by name plus a kind suffix.
        /// </summary>
        private void CollectWorkflowVariablesAndArguments(ModelItem activityModelItem, RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
        {
            try
            {
                var currentActivity = activityModelItem.GetCurrentValue() as System.Activities.Activity;
                if (currentActivity == null) return;

                // Parent is a non-public property, so it is read by reflection; if the property is
                // not found, the null parent makes the scope walk return at once.
                var parent = currentActivity.GetType().GetProperty("Parent", 
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(currentActivity);
                
                CollectVariablesFromParent(parent, ralvidorBase);

                // Climbs ModelItem parents to the topmost item, whose value is expected to expose
                // the argument list.
                var root = activityModelItem;
                while (root.Parent != null) root = root.Parent;

                var rootActivity = root.GetCurrentValue();
                if (rootActivity != null)
                {
                    // The root's public Properties collection is read as arguments; any item
                    // without a Name is skipped.
                    var propertiesProperty = rootActivity.GetType().GetProperty("Properties", 
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    
                    if (propertiesProperty != null)
                    {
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
                                    // The "Argument" suffix lets an argument and a variable with
                                    // the same name both stay in the list; TryAdd keeps the first
                                    // entry when a key repeats.
                                    ralvidorBase.CurrentItems.TryAdd(name + "Argument", qbv);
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
        /// Recursively walks outward through Parent, collecting RuntimeVariables at each level
        /// until a parent is null or reflection throws.
        /// </summary>
        private void CollectVariablesFromParent(object parent, RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorBase)
        {
            if (parent == null) return;

            try
            {
                var varProperty = parent.GetType().GetProperty("RuntimeVariables", 
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                
                if (varProperty != null)
                {
                    var varCollection = varProperty.GetValue(parent) as System.Collections.IEnumerable;
                    if (varCollection != null)
                    {
                        foreach (var varObj in varCollection)
                        {
                            var nameProperty = varObj.GetType().GetProperty("Name");
                            var varName = nameProperty?.GetValue(varObj) as string;
                            if (!string.IsNullOrEmpty(varName))
                            {
                                var qbv = new QuickBindingValues
                                {
                                    Name = varName,
                                    Value = varObj,
                                    ValueType = QuickBindingValues.ValueTypeEnum.Variable
                                };
                                // Scopes are visited from nearest to outermost, so when names
                                // clash the inner variable is kept and outer duplicates are
                                // ignored.
                                ralvidorBase.CurrentItems.TryAdd(varName + "Variable", qbv);
                            }
                        }
                    }
                }

                var parentProperty = parent.GetType().GetProperty("Parent", 
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                var parentParent = parentProperty?.GetValue(parent);
                // Recursion ends when the next Parent is null, either because the property is
                // missing or because its value is null.
                CollectVariablesFromParent(parentParent, ralvidorBase);
            }
            catch (Exception)
            {
            }
        }
    }
}
