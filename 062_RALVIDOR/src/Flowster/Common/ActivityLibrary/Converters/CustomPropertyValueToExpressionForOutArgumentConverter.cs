/*
 * Multi-value WPF converter that links a quick-binding name to an activity's argument property in
 * the workflow designer. It expects the argument in values[0], the PropertyEntry in values[1] and
 * QuickBindingValues in values[2]. The result starts as whatever
 * ArgumentToExpressionModelItemConverter returns. If the owning activity has the property and both
 * inputs are present, a VisualBasicReference built from the binding name is written into the
 * activity's model. The new expression model item then becomes the result. ConvertBack hands the
 * work to the same built-in converter.
 */
using System;
using System.Activities;
using System.Globalization;
using System.Windows.Data;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Microsoft.VisualBasic.Activities;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class CustomPropertyValueToExpressionForOutArgumentConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object result = null;

            ArgumentToExpressionModelItemConverter argumentToExpressionModelItemConverter = new ArgumentToExpressionModelItemConverter();

            result = argumentToExpressionModelItemConverter.Convert(values, targetType, parameter, culture) as ModelItem;
            PropertyEntry property = values[1] as PropertyEntry;

            ModelItem activityItem = null;
            ModelItem propertyParentItem = null;
            EditingContext context = null;

            this.GetPropertyData(property, out activityItem, out propertyParentItem, out context);

            // The quick-binding path runs only when the owning activity exposes a property with
            // the entry's name and both the entry and the binding values are present; otherwise
            // the built-in converter's result is returned.
            if (activityItem != null && activityItem.Properties[property.PropertyName] != null && values[2] != null && values[1] != null)
            {
                QuickBindingValues quickBindingValues = values[2] as QuickBindingValues;

                try
                {
                    //Creating instance of Argument
                    Type type = property.PropertyType;
                    // For a property type of OutArgument<string> this takes string, so the
                    // reference built below is VisualBasicReference<string>.
                    if (type != null && type.GetGenericArguments().Length > 0)
                    {
                        type = type.GetGenericArguments()[0];
                    }
                    var vb = typeof(VisualBasicReference<>).MakeGenericType(type);
                    // The reference's expression text is the quick-binding name.
                    var expression = Activator.CreateInstance(vb, new[] { quickBindingValues.Name });

                    // The argument is created from the activity property's own type, for example
                    // OutArgument<string>, and its Expression is set through dynamic dispatch.
                    var argument = Activator.CreateInstance(activityItem.Properties[property.PropertyName].PropertyType) as Argument;

                    argument.Expression = expression as dynamic;

                    ModelItem argumentModelItem = ModelFactory.CreateItem(context, argument);

                    // The new argument replaces the first entry of the array passed in by the
                    // binding.
                    values[0] = argument;

                    // If the property has no argument yet, the whole new argument model item is
                    // set on it.
                    if (activityItem.Properties[property.PropertyName].Value == null)
                    {
                        activityItem.Properties[property.PropertyName].SetValue(argumentModelItem);
                    }
                    else if (activityItem.Properties[property.PropertyName].Value.Properties["Expression"].Value == null
                        || activityItem.Properties[property.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"] == null
                        || activityItem.Properties[property.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"].Value.ToString() != quickBindingValues.Name)
                    {
                        // Otherwise only the Expression is replaced, and only when it is missing,
                        // has no ExpressionText, or its text differs from the binding name; if the
                        // text already matches, the model is left as it is.
                        activityItem.Properties[property.PropertyName].Value.Properties["Expression"].SetValue(argumentModelItem.Properties["Expression"].Value);
                    }

                    result = argumentModelItem.Properties["Expression"].Value;
                }
                catch (Exception ex)
                {
                    // Any failure while building or setting the argument is rethrown with a
                    // message prefix.
                    throw new Exception("Error creating instance of Argument type. " + ex.Message, ex.InnerException);
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the designer's owner-activity converter twice, with parameter false for the
        /// activity and true for the property's parent item, and takes the editing context from the
        /// activity item.
        /// </summary>
        private void GetPropertyData(PropertyEntry property, out ModelItem activityItem, out ModelItem propertyParentItem, out EditingContext context)
        {
            ModelPropertyEntryToOwnerActivityConverter modelPropertyEntryToOwnerActivityConverter = new ModelPropertyEntryToOwnerActivityConverter();
            activityItem = modelPropertyEntryToOwnerActivityConverter.Convert(property, typeof(ModelItem), false, null) as ModelItem;
            propertyParentItem = modelPropertyEntryToOwnerActivityConverter.Convert(property, typeof(ModelItem), true, null) as ModelItem;
            context = activityItem.GetEditingContext();
        }

        /// <summary>
        /// Conversion back is done entirely by ArgumentToExpressionModelItemConverter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            ArgumentToExpressionModelItemConverter argumentToExpressionModelItemConverter = new ArgumentToExpressionModelItemConverter();
            return argumentToExpressionModelItemConverter.ConvertBack(value, targetTypes, parameter, culture);
        }
    }
}
