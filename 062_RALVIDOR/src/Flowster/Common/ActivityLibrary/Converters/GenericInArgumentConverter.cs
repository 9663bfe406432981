/*
 * Turns a variable picked from a quick-binding list into an InArgument<T> whose Visual Basic value
 * expression names it, and writes that argument onto the owning activity's property. Convert first
 * runs the standard ArgumentToExpressionModelItemConverter. It then resolves the owner activity
 * and editing context from the PropertyEntry in values[1]. When values[2] holds the binding, it
 * picks T from the binding's value type or its GlobalVariableType and returns the new expression's
 * ModelItem. ConvertBack defers entirely to the standard converter.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Converters;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.PropertyEditing;
    using System.Globalization;
    using System.Windows.Data;

    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using RALVIDOR.Flowster.Common.Utils;

    using Microsoft.VisualBasic.Activities;

    /// <summary>
    /// Used to format the value of an InArgument with a Variable from the QB
    /// </summary>
    public class GenericInArgumentConverter : IMultiValueConverter
    {
        /// <summary>
        /// Wrap in a Argument Type (Generics work)
        /// </summary>
        /// <param name="values">array or values passed in</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>return new Value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The standard converter's result is returned whenever the quick-binding branch is
            // skipped; it is null if that result is not a ModelItem.
            object returnValue = null;
            var converter = new ArgumentToExpressionModelItemConverter();

            returnValue = converter.Convert(values, targetType, parameter, culture) as ModelItem;
            // The slots are: argument in 0, PropertyEntry in 1, QuickBindingValues in 2; the owner
            // lookup runs before the guard below tests them.
            var prop = values[1] as PropertyEntry;
            ModelItem activityItem;
            ModelItem propertyParentItem;
            EditingContext context;
            this.GetPropertyData(prop, out activityItem, out propertyParentItem, out context);

            // All four checks must pass before the property is rewritten; a missing owner, unknown
            // property name or empty binding slot keeps the standard result.
            if (activityItem != null && activityItem.Properties[prop.PropertyName] != null && values[2] != null && values[1] != null)
            {
                QuickBindingValues quickBinding = values[2] as QuickBindingValues;  // QuickBinding Value object
                string newValue = quickBinding.Name;	// New Value object
                // The expression text is the string SetGlobalVariable returns for this binding and
                // activity, not Name itself.
                newValue = GlobalVariableHandling.SetGlobalVariable(quickBinding, activityItem);

                ////This Code will Wrap the Variable in an InArgument<Value Type>....
                try
                {
                    Type valueType = null;
                    if (quickBinding.Value != null)
                    {
                        valueType = (Type)quickBinding.Value.Type;
                        // A generic binding type is unwrapped to its first type argument, e.g.
                        // InArgument<int> gives int; a non-generic type such as string is used as
                        // is.
                        if (valueType != null && valueType.GetGenericArguments().Length > 0)
                        {
                            valueType = valueType.GetGenericArguments()[0];
                        }
                    }

                    Type valueTypeToUse = valueType;
                    // With no value type the GlobalVariableType decides: Text, Password and Binary
                    // map to string, Integer to int, Double to double; any other value leaves the
                    // type null, so MakeGenericType throws and the catch below rewraps it.
                    if (valueTypeToUse == null)
                    {
                        switch (quickBinding.GlobalVariableType)
                        {
                            case GlobalVariableType.Text:
                                valueTypeToUse = typeof(string);
                                break;
                            case GlobalVariableType.Password:
                                valueTypeToUse = typeof(string);
                                break;
                            case GlobalVariableType.Binary:
                                valueTypeToUse = typeof(string);
                                break;
                            case GlobalVariableType.Integer:
                                valueTypeToUse = typeof(int);
                                break;
                            case GlobalVariableType.Double:
                                valueTypeToUse = typeof(double);
                                break;
                        }
                    }

                    // For an Integer binding this builds VisualBasicValue<int> with newValue as
                    // its expression text, set into a new InArgument<int>.
                    object expression = Activator.CreateInstance(typeof(VisualBasicValue<>).MakeGenericType(valueTypeToUse), newValue);
                    InArgument marginInArgument = Activator.CreateInstance(typeof(InArgument<>).MakeGenericType(valueTypeToUse)) as InArgument;
                    marginInArgument.Expression = expression as ActivityWithResult;
                    // The argument is wrapped in a ModelItem of the activity's editing context so
                    // it can be assigned through the model property.
                    var attachedProp = ModelFactory.CreateItem(context, marginInArgument);
                    values[0] = marginInArgument;

                    // An empty property takes the new argument; an existing one is replaced only
                    // if it has no expression, no ExpressionText or a different text, so repeating
                    // the same variable leaves the model untouched.
                    if (activityItem.Properties[prop.PropertyName].Value == null)
                    {
                        activityItem.Properties[prop.PropertyName].SetValue(attachedProp);
                    }
                    else if (activityItem.Properties[prop.PropertyName].Value.Properties["Expression"].Value == null || activityItem.Properties[prop.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"] == null || activityItem.Properties[prop.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"].Value.ToString() != newValue)
                    {
                        activityItem.Properties[prop.PropertyName].SetValue(attachedProp);
                        activityItem.Properties[prop.PropertyName].Value.Properties["Expression"].SetValue(attachedProp.Properties["Expression"].Value);
                    }

                    // The caller gets the expression's ModelItem, not the argument.
                    returnValue = attachedProp.Properties["Expression"].Value;
                }
                catch (Exception ex)
                {
                    // Failures surface as a plain Exception with a prefixed message, carrying the
                    // original's inner exception rather than the original itself.
                    throw new Exception("Error creating instance of Argument type. " + ex.Message, ex.InnerException);
                }
            }

            return returnValue;
        }

       /// <summary>
       /// Converts back using the standard argument converter.
       /// </summary>
       /// <param name="value">value used to get target(s).</param>
       /// <param name="targetTypes">type of resulting values.</param>
       /// <param name="parameter">custom parameter.</param>
       /// <param name="culture">current culture that is used.</param>
       /// <returns>The converted values.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var converter = new ArgumentToExpressionModelItemConverter();

            // No quick-binding handling applies in this direction.
            return converter.ConvertBack(value, targetTypes, parameter, culture);
        }

        // Get data about the currently selected property
        private void GetPropertyData(PropertyEntry property, out ModelItem activityItem, out ModelItem propertyParentItem, out EditingContext context)
        {   // Convert to get data
            var helper = new ModelPropertyEntryToOwnerActivityConverter();

            // The boolean parameter selects the result: false gives the activity owning the
            // property, true the item that holds it.
            activityItem = (ModelItem)helper.Convert(property, typeof(ModelItem), false, null);
            propertyParentItem = (ModelItem)helper.Convert(property, typeof(ModelItem), true, null);
            context = activityItem.GetEditingContext();
        }
    }
}
