namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using RALVIDOR.Flowster.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Activities.Presentation.Model;
    using System.Windows.Data;

    /// <summary>
    /// Expects values[0] as a ModelItem wrapping a RALVIDORActivityBase and values[1] as the
    /// expected Type. Each conversion rebuilds the activity's dropdown list: sorted, global
    /// variable entries dropped, then the current ones re-added.
    /// </summary>
    public class ComboBoxItemConverter : IMultiValueConverter
    {
        // Multibinding with both the ModelItem (of RALVIDOR Activity) and the expected type to get the 
        // ralvidor activity entry and get the dropdown values
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            List<QuickBindingValues> lst = new List<QuickBindingValues>();
            if (values != null && values.Count() == 2 && values[0] is ModelItem)
            {
                var z = values[0] as ModelItem;
                if (z != null)
                {
                    var val = z.GetCurrentValue() as RALVIDORActivityBase;
                    if (val != null)
                    {
                        // OrderBy is stable, so sorting by Name first and then by ValueType keeps
                        // names alphabetical within each value type.
                        lock (val.DropdownValues)
                        {
                            // Pushed Secondary orderby out of anonymous type to ensure the ordering is working.
                            val.DropdownValues = val.DropdownValues.OrderBy(x => x.Name)
                                                    .OrderBy(x => x.ValueType.ToString()).ToList();

                            // Prevent mistakes with the name mangling we use for GV and GVA!
                            val.DropdownValues.RemoveAll(x => x.Name.StartsWith("GV_") || x.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariable);
                            val.DropdownValues.RemoveAll(x => x.Name.StartsWith("GVA_") || x.ValueType == QuickBindingValues.ValueTypeEnum.GlobalVariableAttribute);

                            // And merge the fresh dynamic QuickBinding with the existing one
                            List<QuickBindingValues> dynamicGVValues = GlobalVariableHandling.GetGVsForDropdownList(RALVIDORActivityBase.GlobalVariables);

                            // QuickBindingValues
                            val.DropdownValues.AddRange(dynamicGVValues);
                        }
                        // Filtering applies only when enabled globally and an expected type other
                        // than object is given; object accepts every entry.
                        if (RALVIDORActivityBase.QBFilterByType && ( values[1] != null && (Type)values[1] != typeof(Object)))
                        {

                            return val.DropdownValues
                                .Where(x =>
                                {
                                    // Arguments compare by their first generic type argument, so
                                    // InArgument<string> matches typeof(string); non-generic types
                                    // compare as they are.
                                    if (x.ValueType == QuickBindingValues.ValueTypeEnum.Argument)
                                    {
                                        return (bool)((x.Value.Type.GetGenericArguments().Length > 0
                                                ? x.Value.Type.GetGenericArguments()[0]
                                                : x.Value.Type) == (Type)values[1]);
                                    }
                                    if (x.Value != null)
                                    {
                                        return (bool)(x.Value.Type == (Type)values[1]);
                                    }
                                    // Entries without a Value are always kept.
                                    return true;
                                }).ToList();
                        }
                        else
                        {

                            return val.DropdownValues;

                        }
                    }
                }
            }

            // An empty list comes back unless there are exactly two values and the first is a
            // ModelItem of an activity.
            return lst;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return new object[] { value };
        }
    }
}
