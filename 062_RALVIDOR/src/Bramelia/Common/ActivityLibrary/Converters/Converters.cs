/*
 * Value converters for the workflow designer's property editors.
 * CustomPropertyValueToExpressionConverter turns a quick-binding choice into a Visual Basic
 * expression, writes it into the owning activity's argument property through the model tree, and
 * returns the expression item. Its ConvertBack and its fallback path go through
 * ArgumentToExpressionModelItemConverter. The other converters map between bools, Yes/No text,
 * opacity, visibility, editing contexts and literal string arguments.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Microsoft.VisualBasic.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class CustomPropertyValueToExpressionConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[1] to be the PropertyEntry being edited and values[2] the
        /// QuickBindingValues; values[0] is overwritten with the new argument.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object retObj = null;

            // 1. if InArgument/OutArgument convert to tag/Expression -> need to be done with ArgumentToExpressionModelItemConverter
            ArgumentToExpressionModelItemConverter argumentToExpressionConverter = new ArgumentToExpressionModelItemConverter();
            // This result is what gets returned when the quick-binding branch below does not run.
            retObj = argumentToExpressionConverter.Convert(values, targetType, parameter, culture) as ModelItem;

            PropertyEntry property = values[1] as PropertyEntry;
            ModelItem activity;
            ModelItem propertyParentItem;
            EditingContext editingContext;
            GetPropertyData(property, out activity, out propertyParentItem, out editingContext);

            // The model is written only when the owner activity exposes a property of this name
            // and a quick-binding value was supplied.
            if (activity != null && activity.Properties[property.PropertyName] != null && values[2] != null && values[1] != null)
            {
                QuickBindingValues quickBindingValues = values[2] as QuickBindingValues;
                string expressionText = quickBindingValues.Name;
                expressionText = GlobalVariableHandling.SetGlobalVariable(quickBindingValues, activity);

                try
                {
                    // Unwraps the argument's type parameter, e.g. InArgument<string> gives string,
                    // so the expression becomes VisualBasicValue<string>. A non-generic type is
                    // used as is.
                    Type type = property.PropertyType;
                    if (type != null && type.GetGenericArguments().Length > 0)
                        type = type.GetGenericArguments()[0];

                    object activityWithResult = Activator.CreateInstance(typeof(VisualBasicValue<>).MakeGenericType(type), expressionText);

                    // Creates an empty argument of the property's declared type, e.g.
                    // InArgument<string>, and wraps it in a ModelItem within the same editing
                    // context.
                    Argument argument = Activator.CreateInstance(activity.Properties[property.PropertyName].PropertyType) as Argument;
                    Argument locArgument = argument as Argument;
                    locArgument.Expression = (ActivityWithResult)activityWithResult;
                    ModelItem mi = ModelFactory.CreateItem(editingContext, argument);
                    values[0] = argument;

                    if (activity.Properties[property.PropertyName].Value == null)
                    {
                        activity.Properties[property.PropertyName].SetValue(mi);
                    }
                    else
                    {
                        // An empty property receives the whole new argument. An existing argument
                        // only has its Expression replaced, and only when it has none, lacks
                        // ExpressionText, or holds different text, so choosing the same binding
                        // again leaves the model unchanged.
                        if (activity.Properties[property.PropertyName].Value.Properties["Expression"].Value == null ||
                         activity.Properties[property.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"] == null ||
                         activity.Properties[property.PropertyName].Value.Properties["Expression"].Value.Properties["ExpressionText"].Value.ToString() != expressionText)
                            activity.Properties[property.PropertyName].Value.Properties["Expression"].SetValue(mi.Properties["Expression"].Value);

                    }
                    // Returns the new argument's Expression item even when the existing expression
                    // was kept.
                    retObj = mi.Properties["Expression"].Value;
                }
                catch (Exception e)
                {
                    // Any failure during creation is rethrown as a general Exception whose message
                    // starts with a fixed prefix.
                    throw new Exception("Error creating instance of Argument type. " + e.Message, e.InnerException);
                }
            }
            return retObj;
        }

        /// <summary>
        /// Resolves the owning activity (parameter false) and the property's parent item (parameter
        /// true) through ModelPropertyEntryToOwnerActivityConverter. The editing context is then
        /// taken from the activity, so the owner must resolve.
        /// </summary>
        private void GetPropertyData(PropertyEntry property, out ModelItem activityItem, out ModelItem propertyParentItem, out EditingContext context)
        {
            ModelPropertyEntryToOwnerActivityConverter activityFinder = new ModelPropertyEntryToOwnerActivityConverter();
            activityItem = (ModelItem)activityFinder.Convert(property, typeof(ModelItem), false, null);
            propertyParentItem = (ModelItem)activityFinder.Convert(property, typeof(ModelItem), true, null);
            context = activityItem.GetEditingContext();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            ArgumentToExpressionModelItemConverter argumentToExpressionConverter = new ArgumentToExpressionModelItemConverter();
            return argumentToExpressionConverter.ConvertBack(value, targetTypes, parameter, culture);
        }
    }

    public class ToggleVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Shows the element for any non-null value and collapses it for null; ConvertBack hands
        /// the value back unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility retValue = Visibility.Collapsed;
            if (value != null)
                retValue = Visibility.Visible;

            return retValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    public class EnabledBoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A false flag dims to 0.4 opacity and true gives full opacity; the cast throws for a
            // value that is not a boxed bool.
            if (!((bool)value))
                return 0.4;
            return 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Only exactly 0.4 maps back to false, so any other opacity counts as enabled.
            if (((double)value) == 0.4) 
                return false;
            return true;
        }
    }

    public class PropertyEntryToEditingContextConverter : IValueConverter
    {
        /// <summary>
        /// Accepts a PropertyEntry, or a PropertyValue whose ParentProperty is used. Returns the
        /// owning item's editing context, or null when no owner is found; ConvertBack always gives
        /// null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var pe = value as PropertyEntry;
            if (pe == null)
            {
                var pv = value as PropertyValue;
                if (pv != null)
                    pe = pv.ParentProperty;
            }

            var itm = new ModelPropertyEntryToOwnerActivityConverter().Convert(pe, typeof(ModelItem), null, null) as ModelItem;
            return itm != null ? itm.GetEditingContext() : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public class StopOnErrorToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The text No, as YesNoEditor.YesNo.No prints it, hides the element with opacity 0.
            // Any other value, including null, is fully opaque.
            if ((value as string) == YesNoEditor.YesNo.No.ToString())
                return 0.0;
            return 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Maps opacity 0 back to the No enum value and every other opacity to Yes.
            if (((double)value) == 0.0)
                return YesNoEditor.YesNo.No;
            return YesNoEditor.YesNo.Yes;
        }
    }

    public class EnabledToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same mapping as StopOnErrorToOpacityConverter, but No dims to 0.4 instead of hiding
            // the element.
            if ((value as string) == YesNoEditor.YesNo.No.ToString())
                return 0.4;
            return 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (((double)value) == 0.4)
                return YesNoEditor.YesNo.No;
            return YesNoEditor.YesNo.Yes;
        }
    }

    public class StringToInargumentStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an InArgument<string> holding a Literal<string> yields its text. Any other
            // expression, such as a Visual Basic one, or any other value gives null.
            if (value != null && value is InArgument<string>)
            {
                Activity<string> expression = (value as InArgument<string>).Expression;
                if (expression != null && (expression as Literal<string>) != null)
                {
                    return (expression as Literal<string>).Value;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Wraps a string in a new literal argument; non-string input gives null.
            if (value is string)
            {
                return new InArgument<string>(new Literal<string>((string)value));
            }
            else
            {
                // Didn't manage to convert from 'value' to output type
                return null;
            }
        }
    }
}
