using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Activities.Presentation.Model;
using System.Windows.Data;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Converters
{
    /// <summary>
    /// This is a value converter that will convert the various properties of an activity indicating what "InArgument"
    ///  parameters it has, whether it should be visible or not, and whether it is filled with an input already
    /// </summary>
    public class InArgumentsWithVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// By default, returns all the QuickBindingValues from the value.DropdownValues that have a ValueType of Argument and
        /// are not OutArguments, and returns them as an enumerable of ParameterEditors.Classes.ArgWithVisibility classes which are easier to work with
        /// in the Wizard's XAML
        /// </summary>
        /// <param name="value">The ModelItem for the activity -- which can be casted to a type of RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase </param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>An enumerable of ParameterEditors.Classes.ArgWithVisibility classes for all the InArguments on the activity</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //make the new list that we will return
            List<ParameterEditors.Classes.ArgWithVisibility> argsWithVisibilityArray = new List<ParameterEditors.Classes.ArgWithVisibility>();

            //Do a few type checks and cast it as far as we can when the function is called
            if (value != null && value is ModelItem)
            {
                ModelItem mi = value as ModelItem;
                if (mi != null)
                {
                    // Only activities derived from RALVIDORActivityBase contribute entries. Any
                    // other ModelItem yields an empty list.
                    RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorActivity = mi.GetCurrentValue() as RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase;
                    if (ralvidorActivity != null)
                    {
                        //now that we've checked to make sure we've got a valid input parameter type, 
                        // create the visibility logic for the template logic
                        argsWithVisibilityArray.AddRange(ralvidorActivity.DropdownValues
                            .Where(x => x.Value != null
                            && !x.Value.Type.FullName.Contains("System.Activities.OutArgument")
                            && x.ValueType == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument)
                            .OrderBy(x => x.Name)
                            .Select(x => new ParameterEditors.Classes.ArgWithVisibility
                            {
                                Name = x.Name,
                                Visible = true
                            }).ToList());
                    }
                }
            }
            // This is never null. When there is no usable activity, an empty list is returned so
            // the template always has something to bind to.
            return argsWithVisibilityArray;
        }

        /// <summary>
        /// By default, returns the value.
        /// </summary>
        /// <param name="value">not used. should be set to value:DataContext on the binding</param>
        /// <param name="targetType">not used.</param>
        /// <param name="parameter">not used.</param>
        /// <param name="culture">not used.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// This is a value converter that will convert the various properties of an activity indicating what "InArgument"
    ///  parameters it has
    /// </summary>
    public class InArgumentsConverter : IValueConverter
    {
        /// <summary>
        /// By default, returns all the QuickBindingValues from the value.DropdownValues that have a ValueType of Argument and
        /// returns them as an enumerable of string with only the names
        /// </summary>
        /// <param name="value">The ModelItem for the activity -- which can be casted to a type of RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase </param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>An enumerable of string with the names of all the InArguments on the activity</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //make the new list that we will return
            List<string> args = new List<string>();

            //Do a few type checks and cast it as far as we can when the function is called
            if (value != null && value is ModelItem)
            {
                ModelItem mi = value as ModelItem;
                if (mi != null)
                {
                    // Unlike the visibility converter, this keeps every entry of ValueType
                    // Argument, including OutArguments and entries with a null Value.
                    RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase ralvidorActivity = mi.GetCurrentValue() as RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase;
                    if (ralvidorActivity != null)
                    {
                                               
                        //now that we've checked to make sure we've got a valid input parameter type, 
                        args.AddRange(ralvidorActivity.DropdownValues
                            .Where(x => x.ValueType == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes.QuickBindingValues.ValueTypeEnum.Argument)
                            .OrderBy(x => x.Name)
                            .Select(x => x.Name).ToList());
                    }
                }
            }
            // This is never null. It is empty when value is not a ModelItem wrapping a
            // RALVIDORActivityBase.
            return args;
        }

        /// <summary>
        /// By default, returns the value.
        /// </summary>
        /// <param name="value">not used. should be set to value:DataContext on the binding</param>
        /// <param name="targetType">not used.</param>
        /// <param name="parameter">not used.</param>
        /// <param name="culture">not used.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class ParamGroupToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-string value is treated as an empty group name.
            string paramGroupValue = value as string ?? "";
            // This returns the matching entry from ParameterGroups, or null when no group matches.
            return RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase.ParameterGroups.FirstOrDefault(x => x == paramGroupValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class ParamGroupItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value is ignored, and the shared ParameterGroups list is always returned.
            return RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase.ParameterGroups;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class EditExternalConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isExternalEditor = false;
            // value[1] counts only if its string form parses as a bool, such as "True" or "false".
            // A null or any other value leaves isExternalEditor false, and nothing is launched.
            bool.TryParse(System.Convert.ToString(value[1]), out isExternalEditor);
            // value[0] must be the edited PropertyValue. If it is anything else, the converter
            // does nothing and still returns true.
            System.Activities.Presentation.PropertyEditing.PropertyValue valueIn = value[0] as System.Activities.Presentation.PropertyEditing.PropertyValue;
            string path = "";
            try
            {
                if (valueIn != null && isExternalEditor)
                {
                    string picker = "";
                    string scriptType = GetScriptType(valueIn.ParentProperty);
                    // The script type is matched by enum name, so the attribute's ScriptType must
                    // stringify to a ScriptTypes name. An empty or unknown type falls through to
                    // the "Other" setting.
                    if (scriptType == RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ScriptTypeAttribute.ScriptTypes.Powershell.ToString())
                    {
                        picker = new RALVIDOR.Flowster.ActivityLibrary.Classes.ConfigManagerValueSetting()["PowershellDefaultApp"];
                        path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ExternalFlowsterScriptEditor.ps1");
                    }
                    else if (scriptType == RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ScriptTypeAttribute.ScriptTypes.SSH.ToString())
                    {
                        picker = new RALVIDOR.Flowster.ActivityLibrary.Classes.ConfigManagerValueSetting()["SSHDefaultApp"];
                        path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ExternalFlowsterScriptEditor.sh");
                    }
                    else if (scriptType == RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ScriptTypeAttribute.ScriptTypes.Cmd.ToString())
                    {
                        picker = new RALVIDOR.Flowster.ActivityLibrary.Classes.ConfigManagerValueSetting()["CMDDefaultApp"];
                        path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ExternalFlowsterScriptEditor.txt");
                    }
                    else
                    {
                        picker = new RALVIDOR.Flowster.ActivityLibrary.Classes.ConfigManagerValueSetting()["Other"];
                        path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ExternalFlowsterScriptEditor.txt");
                    }

                    // The script text in value[2] is written to a fixed file name in the common
                    // application data folder. Each call overwrites it, and the Cmd and fallback
                    // branches share the same .txt file.
                    System.IO.File.WriteAllText(path, value[2] as string);

                    using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                    {
                        // With UseShellExecute off, the configured setting must name an
                        // executable, and the temp file path is its only argument.
                        p.StartInfo.FileName = picker;
                        p.StartInfo.Arguments = path;
                        p.EnableRaisingEvents = true;
                        p.StartInfo.CreateNoWindow = true;
                        p.StartInfo.UseShellExecute = false;
                        p.Exited += delegate (object sender, System.EventArgs args)
                        {

                        };
                        p.Start();

                        // Convert does not return until the editor process exits. The edited text
                        // is only read back after that.
                        while (!p.HasExited)
                        {
                            //do nothing but wait
                            p.Refresh();
                        }

                        // Reading the file back, assigning StringValue and deleting the file
                        // happen only after the editor closes. If any of these steps throws, the
                        // failure is swallowed and the property keeps its old value.
                        try
                        {
                            string updatedScript = System.IO.File.ReadAllText(path);
                            valueIn.StringValue = updatedScript;
                            System.IO.File.Delete(path);
                            p.Close();
                            p.Dispose();
                        }
                        catch 
                        {
                        }
                    }
                }
            }
            catch
            { }

            // This is always true, whatever happened above. Any exception from config lookup, file
            // access or process start is swallowed by the outer catch.
            return true;
        }

        /// <summary>
        /// Finds the activity that owns the property, then reads ScriptType by reflection from that
        /// property's ScriptTypeAttribute.
        /// </summary>
        private string GetScriptType(System.Activities.Presentation.PropertyEditing.PropertyEntry property)
        {
            object scriptType = null;
            
            try
            {
                //This section is used for finding the CustomAttribute for a property
                System.Activities.Presentation.Converters.ModelPropertyEntryToOwnerActivityConverter converter2 =
                    new System.Activities.Presentation.Converters.ModelPropertyEntryToOwnerActivityConverter();
                System.Activities.Presentation.Model.ModelItem modelItem2 =
                    (System.Activities.Presentation.Model.ModelItem)converter2.Convert(property, typeof(System.Activities.Presentation.Model.ModelItem), false, null);
                // If the property or attribute cannot be found, the exception is caught below,
                // scriptType stays null and the method returns an empty string.
                System.Attribute scriptTypeAttribute = modelItem2.Properties[property.PropertyName].Attributes[typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ScriptTypeAttribute)];
                scriptType = scriptTypeAttribute.GetType().GetProperty("ScriptType").GetValue(scriptTypeAttribute);
            }
            catch
            { }
            // Convert.ToString turns a null into an empty string, so callers never receive null.
            return System.Convert.ToString(scriptType);
        }

        
        

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The edited value is returned as a single element, however many target types the
            // binding asks for.
            return new object[] {value};
        }
    }

    public class CustomArgumentToExpressionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object returnObj = null;

            if (value != null)
            {
                System.Activities.Presentation.Model.ModelItem model = value as System.Activities.Presentation.Model.ModelItem;
                // This returns null when the value is not a ModelItem or has no Expression value,
                // so the binding target gets null rather than an exception.
                if (model != null &&
                    model.Properties["Expression"] != null &&
                    model.Properties["Expression"].Value != null)
                {
                    returnObj = model.Properties["Expression"].Value;
                }
            }
            return returnObj;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Activities.Presentation.Converters.ArgumentToExpressionConverter argReverseConverter = new System.Activities.Presentation.Converters.ArgumentToExpressionConverter();

            // The binding's ConverterParameter is passed through unchanged to the designer's
            // ArgumentToExpressionConverter, which builds the argument from the edited expression.
            return argReverseConverter.ConvertBack(value, targetTypes, parameter, culture);
        }
    }


}
