/*
 * Converts a bound expression, its type and the owning model item into a new workflow variable,
 * and returns Collapsed on every path. Convert requires the expression to be exactly a
 * VisualBasicValue or VisualBasicReference of the given type and its text to be a valid
 * identifier. It then passes a name and type pair to SetVariable. SetVariable finds a Variables
 * collection among the item's activity ancestors and adds the variable unless that name is already
 * used there, showing a message box otherwise.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class CreateVarButtonVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // value[2] is read before the null check below, so the array must hold at least three
            // entries.
            var modelItem = value[2] as ModelItem;
            RALVIDORActivityBase activity = null;
            if (modelItem != null)
            {
                activity = modelItem.GetCurrentValue() as RALVIDORActivityBase;
            }
            // value[0] is the expression's model item and value[1] its Type; any null entry skips
            // creation.
            if (value.All(x => x != null))
            {
                var item = value[0] as ModelItem;

                if (activity != null && item != null)
                {
                    var vbvalueType = typeof(VisualBasicValue<>).MakeGenericType((value[1] as Type));
                    var vbreferenceType = typeof(VisualBasicReference<>).MakeGenericType((value[1] as Type));
                    var val = item.GetCurrentValue();
                    // The match is on the exact closed generic type, e.g. with value[1] =
                    // typeof(string) a VisualBasicValue<int> collapses without creating anything.
                    var isValidExpression = ((dynamic)val).GetType() == vbvalueType || ((dynamic)val).GetType() == vbreferenceType;

                    if (!isValidExpression)
                    {
                        return System.Windows.Visibility.Collapsed;
                    }

                    dynamic newVar = new ExpandoObject();
                    // The expression text itself becomes the name, so an expression "orderId"
                    // yields a variable "orderId".
                    newVar.Name = ((dynamic)val).ExpressionText;

                    if (CodeGenerator.IsValidLanguageIndependentIdentifier(newVar.Name) == false)
                    {
                        MessageBox.Show("The specified variable name is not valid", "Invalid variable name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return Visibility.Collapsed;
                    }
                    newVar.Type = value[1] as Type;

                    SetVariable(modelItem, newVar);
                }
            }
            return System.Windows.Visibility.Collapsed;
        }

        public void SetVariable(ModelItem mi, dynamic variable)
        {
            ModelProperty collProperty = null;

            // The walk always reaches the root, and each qualifying activity ancestor overwrites
            // collProperty, so the outermost one wins.
            while (mi.Parent != null)
            {
                var parentType = mi.Parent.ItemType;

                if (typeof(Activity).IsAssignableFrom(parentType))
                {
                    ModelProperty prop = mi.Parent.Properties["Variables"];
                    if (null != prop && prop.PropertyType == typeof(Collection<Variable>))
                        collProperty = prop;
                }
                mi = mi.Parent;
            }

            if (collProperty != null)
            {
                var varType = typeof(Variable<>);
                Type[] typeParams = new Type[] { variable.Type as Type };
                var constructed = varType.MakeGenericType(typeParams);
                // Calls the Variable<T>(string name) constructor, giving a variable with no
                // default expression.
                var defaultVariable = Activator.CreateInstance(constructed, variable.Name);

                //check we don't already have a variable with this name
                bool nameAlreadyExists = collProperty.Collection.Any(x => (x.GetCurrentValue() as Variable).Name == variable.Name);
                if (nameAlreadyExists == false)
                {
                    //add variable
                    collProperty.Collection.Add(defaultVariable);
                }
                else
                {
                    MessageBox.Show("There is already a variable named '" + variable.Name + "'  in this scope. Please choose a different name.", "Workflow Designer", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                MessageBox.Show("In order to set a Scope for this variable, the activity must be placed inside a Sequence", "Workflow Designer", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Wraps the value in a single-element array, whatever the number of target types.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }
}
