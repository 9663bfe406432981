/*
 * Acts as a WPF multi-value converter that always returns Visible; its real work is a side effect.
 * When the bound button is under the mouse, it takes the typed expression text and checks that it
 * is a valid identifier not already listed as a variable on the hosting custom activity.
 * SetVariable then adds a Variable<T> of the box's expression type to an ancestor activity's
 * Variables collection. Bindings must supply, in order, the expression box, an object with a
 * ModelItem property, and the button.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class CreateVarButtonVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = Visibility.Visible;

            var button = value[2] as Button;

            // Creation only happens on re-evaluations while the pointer is over the button; any
            // null binding value skips everything.
            if (value.All(x => x != null)  && button != null && button.IsMouseOver)
            {
                // ModelItem is read by reflection, so value[1] can be any type with a public
                // ModelItem property.
                var modelItem = value[1].GetType().GetProperty("ModelItem").GetValue(value[1]) as ModelItem;

                var textBox = value[0] as ExpressionTextBox;

                var expression = textBox.Expression;
                // Both closed types use the box's ExpressionType, so an expression of a different
                // result type is not taken as a variable name.
                var visualBasicValueExpressionType = typeof(Microsoft.VisualBasic.Activities.VisualBasicValue<>).MakeGenericType(textBox.ExpressionType);
                var visualBasicReferenceExpressionType = typeof(Microsoft.VisualBasic.Activities.VisualBasicReference<>).MakeGenericType(textBox.ExpressionType);

                dynamic currentValue = expression.GetCurrentValue();

                if (currentValue.GetType() == visualBasicValueExpressionType || currentValue.GetType() == visualBasicReferenceExpressionType)
                {
                    dynamic newVariable = new System.Dynamic.ExpandoObject();
                    newVariable.Name = currentValue.ExpressionText;
                    
                    // For example, "myVar" passes, while "1var" or "my var" shows the warning and
                    // creates nothing.
                    if (CodeGenerator.IsValidLanguageIndependentIdentifier(newVariable.Name) == false)
                    {
                        MessageBox.Show("The specified variable name is not valid", "Invalid variable name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return result;
                    }

                    var activity = modelItem.GetCurrentValue() as CustomActivityBase;

                    if (activity != null)
                    {
                        // Only names listed in dropdownValues as variables count as duplicates,
                        // compared with case-sensitive Equals.
                        if (activity.dropdownValues.Any(x => x.Name.Equals(newVariable.Name) && x.ValueType == QuickBindingValues.ValueTypeEnum.Variable) == false)
                        {
                            newVariable.Type = textBox.ExpressionType;
                            SetVariable(modelItem, newVariable);
                        }
                        else
                        {
                            MessageBox.Show("The variable already exists", "Create new variable", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
            }

            return result;
        }

        public void SetVariable(ModelItem mi, dynamic variable)
        {
            ModelProperty variablesProperty = null;

            // The loop keeps walking to the root, so the outermost qualifying ancestor wins: if
            // Sequence A holds Sequence B, which holds this activity, the variable goes into A.
            for (; mi.Parent != null; mi = mi.Parent)
            {
                Type type = mi.Parent.ItemType;
                if (typeof(Activity).IsAssignableFrom(type))
                {
                    ModelProperty varibales = mi.Parent.Properties["Variables"];
                    if (null != varibales && varibales.PropertyType == typeof(Collection<Variable>))
                    {
                        variablesProperty = varibales;
                    }
                }
            }

            if (variablesProperty != null)
            {
                Type variableType = typeof(Variable<>);
                Type[] typeArgs = { variable.Type as Type };
                Type genericVariableType = variableType.MakeGenericType(typeArgs);

                // Activator passes the name to the Variable<T>(string) constructor.
                object actualVariable = Activator.CreateInstance(genericVariableType, variable.Name);

                variablesProperty.Collection.Add(actualVariable);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }
}
