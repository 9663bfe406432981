/*
 * Defines a workflow activity that sends the command "uid off" through the connection object
 * passed in its Connection argument, and reports success in OutputStatus. In CacheMetadata it uses
 * reflection on workflow runtime internals to copy root property expression values into arguments,
 * and the default values of the parent's runtime variables into variables, both keyed by name. At
 * run time the base class's Enabled, TrackOutputs and StopOnError strings, each compared to the
 * Yes value, decide whether the command runs, whether results are tracked and whether an error is
 * rethrown after it is tracked.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [ActivityTreePath("Flowster Solutions/Communication/ILO")]
    [DisplayName(@"Turn UID Off")]
    [System.ComponentModel.Designer(typeof(TelnetDesigner))]
    [CustomDescription(@"Turns off a UID switch")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class ILOUIDOff : RALVIDORActivityBase
    {
        /// <summary>
        /// Keyed by variable name; the first value seen for a name is kept, and later ones with the
        /// same name are skipped by the ContainsKey check.
        /// </summary>
        Dictionary<string, string> variables = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by property name, with the same first-one-wins rule as variables.
        /// </summary>
        Dictionary<string, string> arguments = new Dictionary<string, string>();

        public ILOUIDOff()
        {

        }

        /// <summary>
        /// Runs the base metadata step first, then fills the two dictionaries; since they are
        /// instance fields that are only added to, repeated metadata passes keep earlier entries.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);


            // Both reflection lookups return null if the member is absent, and the dereference
            // that follows then throws outside any try block.
            PropertyInfo pi = metadata.Environment.Root.GetType().GetProperty("Properties",
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            Activity activity = (Activity)metadata.GetType().GetField("activity",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(metadata);

            // Parent is looked up as a non-public instance property only.
            object parent = activity.GetType().GetProperty("Parent",
                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity, null);





            object propsRoot = pi.GetValue(metadata.Environment.Root, null);
            // Items are dynamic, so Name, Value and Expression are bound at run time; a missing
            // member throws here, outside the try.
            foreach (dynamic d in(System.Collections.IEnumerable) propsRoot)
            {
                
                if (!arguments.ContainsKey(d.Name))
                {
                    // Entries without a literal expression value are skipped; a value that cannot
                    // convert to string throws inside the try and is swallowed.
                    if (d.Value != null && d.Value.Expression != null && d.Value.Expression.Value != null)
                    {
                        try
                        {
                            arguments.Add(d.Name, d.Value.Expression.Value); 
                        }
                        catch
                        {

                        }
                    }
                }
            }
            object runtimeVars = parent.GetType().GetProperty("RuntimeVariables",
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(parent, null);
            foreach (dynamic d in (System.Collections.IEnumerable)runtimeVars)
            {
                if (!variables.ContainsKey(d.Name))
                {
                    // Only variables with a non-null Default are recorded, stored as the string
                    // from ToString.
                    if (d.Default != null)
                    {
                        try
                        {
                            variables.Add(d.Name, d.Default.ToString());
                        }
                        catch
                        {
                            
                        }
                    }
                }
            }
        }
        /// <summary>
        /// At run time the value must cast to TelnetLib; any other type throws an
        /// InvalidCastException that reaches the catch block in Execute.
        /// </summary>
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.Description("ILO Host connection. The Output from Connect to ILO activity should be used as Input here")]
        [System.ComponentModel.DefaultValue("")]
        [System.Activities.RequiredArgument]
        [ShowDropDown(true)]
        [System.ComponentModel.DisplayName(@"Connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public System.Activities.InArgument<object> Connection { get; set; }

        /// <summary>
        /// Set to true only when the command reports success, and to false in the catch block.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [ShowDropDown(true)]
        [System.ComponentModel.DisplayName(@"Status")]
        [System.ComponentModel.Description("Outputs the status of the operation")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public System.Activities.OutArgument<bool> OutputStatus { get; set; }

        #region Activity Core Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string, so it is compared with the enum name Yes; any other value skips
            // the activity without tracking anything.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {


                try
                {
                    // The Get, the cast and the call all run inside the try, so a null or wrongly
                    // typed connection ends up in the catch.
                    if (((RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO.TelnetLib)Connection.Get(context)).RunBolCommand("uid off"))
                    {
                        OutputStatus.Set(context, true);
                        if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                        {
                            // A fixed line of asterisks is tracked under Output, then the literal
                            // string True under Output Status.
                            TrackData("Output", "***************************************", context);
                            TrackData("Output Status", "True", context);

                        }
                    }
                }
                catch (Exception ex)
                {

                    OutputStatus.Set(context, false);

                    // Example: an exception with message timeout and no inner exception yields An
                    // error has occurred. The error is "timeout".
                    string additionalerrinfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        additionalerrinfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked under an empty key whether or not StopOnError is set.
                    TrackData("", "Error : " + additionalerrinfo, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // The new exception carries only the text; the original exception is not
                        // attached as its inner exception.
                        throw new Exception(additionalerrinfo);
                    }

                }
            }
        }
        #endregion
    }
}
