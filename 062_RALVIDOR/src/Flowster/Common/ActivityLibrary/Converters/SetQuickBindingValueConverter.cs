/*
 * Turns a quick-binding choice into a Visual Basic expression and writes it straight into a
 * workflow designer property, for a multi-binding whose first value is the bound ModelItem and
 * whose second is a QuickBindingValues. The target is either the property named by the converter
 * parameter on that item or, with no parameter, the parent's property that holds the item. The
 * property's type decides whether an InArgument, an OutArgument, or a bare VisualBasicValue or
 * VisualBasicReference is built. The result is stored through ModelProperty.SetValue, and a model
 * item is returned for display.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.ViewState;
using System.Activities.Presentation.Services;
using System.Activities.Expressions;
using System.Activities.XamlIntegration;
using System.Activities.Statements;

using System.Windows.Data;
using System.Globalization;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    public class SetQuickBindingValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            System.Object retVal = null;

            // Anything other than a ModelItem in the first slot makes the converter return null
            // and change nothing.
            ModelItem modelItem = values[0] as ModelItem;

            if (modelItem != null)
            {
                ModelItem itemToAlter;
                ModelProperty modelProperty = null;

                if (parameter != null)
                {
                    // Use the Parameter according to the editor requirements

                    itemToAlter = modelItem;

                    // Each recognised parameter also seeds retVal with an empty placeholder of the
                    // editor's expected type, which is returned when no quick-binding value is
                    // supplied; an unrecognised parameter leaves modelProperty null, so nothing is
                    // altered.
                    if (parameter.ToString() == "Condition")
                    {
                        retVal = new Microsoft.VisualBasic.Activities.VisualBasicValue<bool>();
                        modelProperty = itemToAlter.Properties["Condition"];
                    }
                    else if (parameter.ToString() == "Values")
                    {
                        retVal = new InArgument<System.Collections.IEnumerable>();
                        modelProperty = itemToAlter.Properties["Values"];
                    }
                    else if (parameter.ToString() == "To")
                    {
                        retVal = new OutArgument<object>();
                        modelProperty = itemToAlter.Properties["To"];
                    }
                    else if (parameter.ToString() == "Value")
                    {
                        retVal = new InArgument<object>();
                        modelProperty = itemToAlter.Properties["Value"];
                    }
                }
                else
                {
                    // Try to Get Property from parent
                  
                    itemToAlter = modelItem.Parent;

                    modelProperty = itemToAlter.Properties[modelItem.Source.Name];
                }

                // A null quick-binding value skips the rewrite, so the placeholder or null is
                // returned.
                if (itemToAlter != null && modelProperty != null && values[1] != null)
                {


                    QuickBindingValues qb = (values[1] as QuickBindingValues);

                    string ExpressionString = qb.Name;

                    // The expression text used below is whatever SetGlobalVariable returns for
                    // this quick-binding entry and the item being altered, replacing qb.Name.
                    ExpressionString =   Common.Utils.GlobalVariableHandling.SetGlobalVariable(qb, itemToAlter);

                    

                    // Create A VB Expression as if we were using VB Editor
                    try
                    {
                         // Generic property types are reduced to their first type argument, so
                         // InArgument<bool> becomes bool and reaches the final branch, while a
                         // non-generic InArgument or OutArgument keeps its own type.
                         var PropertyType = modelProperty.PropertyType;
                        if (PropertyType != null && PropertyType.GetGenericArguments().Length > 0)
                        {
                            PropertyType = PropertyType.GetGenericArguments()[0];
                        }


                        dynamic ExpType = null;
                        dynamic NewArgument = null;


                        if (PropertyType == typeof(InArgument))
                        {
                            Type PropType = null;

                            // The argument's element type comes from the chosen value's Type,
                            // itself unwrapped when generic, e.g. InArgument<int> gives int; with
                            // no value it falls back to object.
                            if (qb.Value != null)
                            {
                                PropType = (Type)qb.Value.Type;


                                if (PropType != null && PropType.GetGenericArguments().Length > 0)
                                    {
                                        PropType = PropType.GetGenericArguments()[0];
                                    }
                               
                            }

                            Type T = PropType ?? typeof(object);


                            ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicValue<>).MakeGenericType(T), new object[] { ExpressionString });
                            NewArgument = Activator.CreateInstance(typeof(InArgument<>).MakeGenericType(T)) as InArgument;


                            NewArgument.Expression = ExpType;
                        }
                        else if (PropertyType == typeof(System.Collections.IEnumerable))
                        {
                            Type T = typeof(System.Collections.IEnumerable);

                            ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicValue<>).MakeGenericType(T), new object[] { ExpressionString });
                            NewArgument = new InArgument<System.Collections.IEnumerable>();

                            NewArgument.Expression = ExpType;
                        }
                        else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(PropertyType))
                        {

                            Type T = PropertyType;

                            ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicValue<>).MakeGenericType(T), new object[] { ExpressionString });
                            NewArgument = Activator.CreateInstance(typeof(InArgument<>).MakeGenericType(T)) as InArgument;

                            NewArgument.Expression = ExpType;
                        }
                        else if (PropertyType == typeof(OutArgument))
                        {
                            Type PropType = null;

                            if (qb.Value != null)
                            {
                                PropType = (Type)qb.Value.Type;
                                if (PropType != null && PropType.GetGenericArguments().Length > 0)
                                {
                                    PropType = PropType.GetGenericArguments()[0];
                                }
                            }

                            Type T = PropType ?? typeof(object);


                            // An OutArgument needs an assignable location, so a
                            // VisualBasicReference is used here instead of a VisualBasicValue.
                            ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicReference<>).MakeGenericType(T), new object[] { ExpressionString });
                            NewArgument = Activator.CreateInstance(typeof(OutArgument<>).MakeGenericType(T)) as OutArgument;

                            NewArgument.Expression = ExpType;
                        }
                        else
                        {
                            // Only bool keeps the typed VisualBasicValue, which is stored bare
                            // rather than wrapped in an argument; any other type, e.g. int from
                            // InArgument<int>, swaps it for an untyped
                            // VisualBasicReference<object> over the same text.
                            ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicValue<>).MakeGenericType(PropertyType), new object[] { ExpressionString });
                            if (PropertyType == typeof(bool))
                            {
                                NewArgument = ExpType;
                            }
                            else
                            {
                                ExpType = Activator.CreateInstance(typeof(Microsoft.VisualBasic.Activities.VisualBasicReference<>).MakeGenericType(typeof(object)), new object[] { ExpressionString });
                                NewArgument = ExpType;
                            }
                        }


                        // The new object is wrapped in a ModelItem of the bound item's editing
                        // context before SetValue writes it into the designer model.
                        ModelItem returnModelitem = ModelFactory.CreateItem(modelItem.GetEditingContext(), NewArgument);
                        values[0] = NewArgument;

                        modelProperty.SetValue(returnModelitem);

                        // Arguments expose an Expression property, so that expression's model item
                        // is returned; bare VB values and references have ExpressionText instead
                        // and are returned themselves.
                        if (returnModelitem.Properties.Any(x => x.Name == "Expression"))
                        {
                            retVal = returnModelitem.Properties["Expression"].Value;
                        }
                        else if (returnModelitem.Properties.Any(x => x.Name == "ExpressionText"))
                        {
                            retVal = returnModelitem;
                       
                        }

                    }
                    catch (Exception e)
                    {

                        // Any failure while building or assigning is rethrown as a general
                        // Exception whose message prefixes the original one, with the original's
                        // inner exception attached.
                        throw new Exception("Error creating instance of Argument type. " + e.Message, e.InnerException);
                    }

                }
            }

            return retVal;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
        {
            // Converting back is left entirely to ArgumentToExpressionModelItemConverter.
            var converter = new ArgumentToExpressionModelItemConverter();

            return converter.ConvertBack(value, targetTypes, parameter, culture);
        }
    }
}
