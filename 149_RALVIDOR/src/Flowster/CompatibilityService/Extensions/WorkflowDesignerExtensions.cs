/*
 * Reads Windows Workflow Foundation activities and flowchart nodes through reflection to fill
 * designer models: attribute values, ActivityInfoModel fields, parameter categories and plain-text
 * forms of argument expressions. SetActivityInfo is the entry point. It uses
 * GetActivityAttributeValue for activities and GetNodeCategoryParameterProperties for nodes, which
 * calls ConvertArgumentToPlainText for a FlowDecision condition. Failures are written to the
 * console and swallowed, so callers get defaults or partly filled models rather than exceptions.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Models;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ActivityProperties = RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.ActivityProperties;
using Microsoft.VisualBasic.Activities;

namespace RALVIDOR.Flowster.CompatibilityService.Extensions
{
    public static class WorkflowDesignerExtensions
    {
        /// <summary>
        /// Takes the first attribute of attributeType on the activity's type, inherited ones
        /// included, and reads propName from it by reflection. A missing attribute or a blank
        /// propName gives default(T). A missing property, or a value that cannot be cast to T,
        /// throws inside the try and also ends as default(T).
        /// </summary>
        public static T GetActivityAttributeValue<T>(this Activity activity, Type attributeType, string propName)
        {
            try
            {
                var attribute = activity.GetType().GetCustomAttributes(attributeType, true).FirstOrDefault();

                if (attribute != null && !string.IsNullOrWhiteSpace(propName))
                {
                    return (T)attribute.GetType().GetProperty(propName).GetValue(attribute);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("WorkflowDesignerExtensions -> GetActivityAttributeValue:" + ex);
            }
            return default(T);
        }

        /// <summary>
        /// Fills activityInfo from either an activity or a node. When both are given the node wins,
        /// and when neither is given nothing changes. An exception midway leaves the fields set
        /// before it in place.
        /// </summary>
        public static void SetActivityInfo<T>(this T activityInfo, Activity activity = null, FlowNode node = null, IActivitiesSyncService activitiesSyncService = null) where T : ActivityInfoModel
        {
            try
            {
                if (node == null && activity != null)
                {
                    // Name comes from the activity instance's DisplayName, while DisplayName comes
                    // from a DisplayNameAttribute on its type, so the two can differ.
                    activityInfo.Name = activity.DisplayName;
                    activityInfo.FullAssemblyName = activity.GetType().FullName;
                    activityInfo.Description = GetActivityAttributeValue<string>(activity, typeof(CustomDescriptionAttribute), "Description");
                    activityInfo.DisplayName = GetActivityAttributeValue<string>(activity, typeof(DisplayNameAttribute), "DisplayName");
                    activityInfo.Icon = GetActivityAttributeValue<string>(activity, typeof(ActivityTreeIcon), "ResourceName");

                    // Parameter categories are filled only when a sync service is supplied;
                    // otherwise ParameterCategories keeps its earlier value.
                    if (activitiesSyncService != null)
                    {
                        var activityProperties = activitiesSyncService.GetActivityProperties(null, activity);
                        activityInfo.ParameterCategories = activityProperties.Categories;
                    }
                }
                else if (node != null)
                {
                    // A node gets one new category built from its display name, plus its condition
                    // for a decision, and this replaces any earlier list.
                    activityInfo.ParameterCategories = new List<ActivityCategoryProperties>();
                    var activityCategoryProperties = node.GetNodeCategoryParameterProperties();
                    activityInfo.ParameterCategories.Add(activityCategoryProperties);
                    activityInfo.FullAssemblyName = node.GetType().FullName;

                    if (node is FlowDecision)
                    {
                        activityInfo.DisplayName = ((FlowDecision)node).DisplayName;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("WorkflowDesignerExtensions -> SetActivityInfo:" + ex);
            }
        }

        /// <summary>
        /// Builds a "Misc" category whose first parameter is labelled "Display Name" and holds the
        /// node's DisplayName as both Name and Value. The node type must expose a DisplayName
        /// property; otherwise GetProperty returns null and the call throws. New Guids are
        /// generated on every call, so repeated calls give different ids.
        /// </summary>
        public static ActivityCategoryProperties GetNodeCategoryParameterProperties(this FlowNode node)
        {
            var activityCategoryProperties = new ActivityCategoryProperties();
            var activityCategoryParameterProperties = new ActivityCategoryParameterProperties();
            var value = (string) node.GetType().GetProperty("DisplayName").GetValue(node);
            activityCategoryParameterProperties.DisplayName = value;
            activityCategoryParameterProperties.Guid = Guid.NewGuid();
            activityCategoryParameterProperties.DisplayName = "Display Name";
            activityCategoryParameterProperties.Value = value;
            activityCategoryParameterProperties.Name = value;

            activityCategoryProperties.DisplayName = "Misc";
            activityCategoryProperties.Guid = Guid.NewGuid();
            activityCategoryProperties.Parameters = new List<ActivityCategoryParameterProperties>();

            activityCategoryProperties.Parameters.Add(activityCategoryParameterProperties);

            // A FlowDecision also gets an input Condition textbox. Its Value is the condition's
            // text and its ValueAssemblyQualifiedName records the expression type, both taken from
            // ConvertArgumentToPlainText.
            if (node is FlowDecision)
            {
                var activityCategoryParameterPropertiesCondition = new ActivityCategoryParameterProperties();
                var conditionPropertyInfo = node.GetType().GetProperty("Condition");
                KeyValuePair<string, string> conditionValueType = ConvertArgumentToPlainText(conditionPropertyInfo.GetValue(node), conditionPropertyInfo.PropertyType);
                activityCategoryParameterPropertiesCondition.Value = conditionValueType.Value;
                activityCategoryParameterPropertiesCondition.ParameterType = ParameterType.Textbox;
                activityCategoryParameterPropertiesCondition.ParameterDirection = ParameterDirection.In;
                activityCategoryParameterPropertiesCondition.Name = "Condition";
                activityCategoryParameterPropertiesCondition.DisplayName = "Condition";
                activityCategoryParameterPropertiesCondition.Guid = Guid.NewGuid();
                activityCategoryParameterPropertiesCondition.ValueAssemblyQualifiedName = conditionValueType.Key;

                activityCategoryProperties.Parameters.Add(activityCategoryParameterPropertiesCondition);
            }

            return activityCategoryProperties;
        }

        /// <summary>
        /// Returns a pair: the assembly-qualified type name as Key and the display text as Value.
        /// It falls back to propertyType paired with an empty string. propertyType must not be
        /// null, because the final return reads it outside the try.
        /// </summary>
        public static KeyValuePair<string, string> ConvertArgumentToPlainText(this object value, Type propertyType)
        {
            try
            {
                if (value != null)
                {
                    var inArgument = value as InArgument;
                    var outArgument = value as OutArgument;
                    var inOutArgument = value as InOutArgument;
                    var vb = value as VisualBasicValue<bool>;
                    var literal = value as Literal<bool>;

                    // A bool Literal is handled first and yields its literal type with "True" or
                    // "False".
                    if (literal != null)
                    {
                        var valueTypeAssemblyQualifiedName = literal.GetType().AssemblyQualifiedName;
                        var valueString = literal.Value.ToString();

                        return new KeyValuePair<string, string>(valueTypeAssemblyQualifiedName, valueString);
                    }

                    ActivityWithResult activity = null;
                    Type t = null;

                    // For In, Out and InOut arguments, the wrapped Expression is what gets
                    // rendered. A bare VisualBasicValue<bool> is not an argument, so activity
                    // stays null and only its type is taken below.
                    if (inArgument != null)
                    {
                        activity = inArgument.Expression;
                    }
                    else if (outArgument != null)
                    {
                        activity = outArgument.Expression;
                    }
                    else if (inOutArgument != null)
                    {
                        activity = inOutArgument.Expression;
                    }

                    t = activity?.GetType();

                    if (vb != null)
                    {
                        t = vb.GetType();
                    }

                    if (t != null)
                    {
                        var valueTypeAssemblyQualifiedName = t.AssemblyQualifiedName;

                        var expressionTextPI = t.GetProperty("ExpressionText");
                        var valuePI = t.GetProperty("Value");

                        if (activity != null)
                        {
                            // ExpressionText is preferred, as on Visual Basic expressions such as
                            // "x > 5"; otherwise a Value property, as on Literal<T>, is read. For
                            // example, an InArgument holding a Literal<int> of 5 gives the Literal
                            // type name and "5".
                            if (expressionTextPI != null)
                            {
                                var valueString = expressionTextPI.GetValue(activity) as string;

                                if (valueString != null)
                                {
                                    return new KeyValuePair<string, string>(valueTypeAssemblyQualifiedName, valueString);
                                }
                            }
                            else if (valuePI != null)
                            {
                                var valueObject = valuePI.GetValue(activity);

                                if (valueObject != null)
                                {
                                    // String literals are wrapped in double quotes, so a
                                    // Literal<string> holding abc renders as "abc" with the quotes
                                    // included.
                                    if (valueObject is string)
                                    {
                                        valueObject = '\"' + valueObject?.ToString() + '\"';
                                    }

                                    return new KeyValuePair<string, string>(valueTypeAssemblyQualifiedName, valueObject.ToString());
                                }
                            }
                        }
                        else if (vb != null )
                        {
                            var valueObject = expressionTextPI.GetValue(vb) as string;

                            if (valueObject != null)
                            {
                                return new KeyValuePair<string, string>(valueTypeAssemblyQualifiedName, valueObject);
                            }
                        }
                    }

                    // Any value not matched above, such as a plain int 3, is converted to text and
                    // paired with propertyType's name rather than the value's own type. Control
                    // also reaches here when an expression's ExpressionText returns null.
                    if (value is IConvertible)
                    {
                        var valueString = (string)Convert.ChangeType(value, typeof(string));
                        return new KeyValuePair<string, string>(propertyType.AssemblyQualifiedName, valueString);
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("WorkflowDesignerExtensions -> ConvertArgumentToPlainText:" + ex);
            }

            return new KeyValuePair<string, string>(propertyType.AssemblyQualifiedName, string.Empty);
        }
    }
}
