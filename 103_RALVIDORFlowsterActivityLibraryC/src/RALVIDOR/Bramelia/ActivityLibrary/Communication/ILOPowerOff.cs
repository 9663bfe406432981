/*
 * Defines a workflow activity that sends the "power off" command through a TelnetLib connection
 * read from its Connection argument, and reports the result in OutputStatus. During CacheMetadata
 * it uses reflection to read the root's Properties and the parent's RuntimeVariables, and copies
 * names that have non-null values into the arguments and variables maps. Execute does nothing
 * unless Enabled is Yes. Failures are always tracked, but they are rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Linq;
using System.ComponentModel.Design;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [DisplayName("Power Off Server")]
    [ActivityTreePath("Flowster Solutions/Communication/ILO")]
    [CustomDescription("Powers off HP server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(TelnetDesigner))]
    public sealed class ILOPowerOff : RALVIDORActivityBase
    {
        /// <summary>
        /// Both maps are keyed by name and filled only in CacheMetadata. Keys that already exist
        /// are skipped, so the first value recorded for a name stays even if metadata is cached
        /// again.
        /// </summary>
        Dictionary<string, string> variables = new Dictionary<string, string>();
        Dictionary<string, string> arguments = new Dictionary<string, string>();

        public ILOPowerOff()
            : base()
        {

        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            var type = metadata.Environment.Root.GetType();
            // The result is dynamic, so members used later, such as Name and
            // Value.Expression.Value, are bound at runtime rather than checked at compile time.
            dynamic Properties = type.GetProperty("Properties", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(metadata.Environment.Root, null);
            var type2 = metadata.GetType();
            var fieldInfo = type2.GetField("activity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            // Reads the non-public "activity" field of the metadata object. Its Parent property is
            // then read, also through reflection, to find the enclosing activity's runtime
            // variables.
            Activity ac = (Activity)fieldInfo.GetValue(metadata);
            //This looks for the Parent property in activity class.
            var parent = ac.GetType().GetProperty("Parent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ac, null);
            // work out the items declared in the Sequence's Properties (.Variables for a sequence).
            foreach (dynamic Property in Properties)
            {
                if (!arguments.ContainsKey(Property.Name))
                {
                    // Only properties whose expression has a value are recorded. The try block
                    // swallows any runtime binding failure, such as a value that is not a string,
                    // so one unusual property does not stop metadata caching.
                    if (Property.Value != null && Property.Value.Expression != null && Property.Value.Expression.Value != null)
                    {
                        try
                        {
                            arguments.Add(Property.Name, Property.Value.Expression.Value);
                        }
                        catch { }
                    }
                }
            }
            dynamic runtimevariables = parent.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(parent, null);
            // work out the items declared in the Flowchart's Runtimevariables (set in expression variables).
            foreach (dynamic varItem in runtimevariables)
            {
                if (!variables.ContainsKey(varItem.Name))
                {
                    // Default is converted with ToString, so a variable of any type fits into the
                    // string map.
                    if (varItem.Default != null)
                    {
                        try
                        {
                            variables.Add(varItem.Name, varItem.Default.ToString());
                        }
                        catch { }
                    }
                }
            }
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("ILO Host connection. The Output from Connect to ILO activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<Object> Connection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Boolean> OutputStatus { get; set; }
        
       
        protected override void Execute(NativeActivityContext context)
        {
            // Compares against the enum's string form. Any other value, including null, returns at
            // once and leaves OutputStatus unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                
                // Starts at false, so the output stays false if the cast fails, the command
                // throws, or the command returns false.
                OutputStatus.Set(context, false);
                
                // If Connection holds anything other than a TelnetLib, this cast throws, and the
                // catch block below handles it.
                TelnetLib tl = (TelnetLib)Connection.Get(context);
                // A true result from the command is the only way OutputStatus becomes true.
                if (tl.RunBolCommand("power off"))
                {
                    OutputStatus.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "***************************************", context);
                        TrackData("Output Status", "True", context);
                    }
                }
            }
            catch (Exception e)
            {
                OutputStatus.Set(context, false);
                // For example, an exception with message timeout produces: An error has occurred.
                // The error is "timeout".
                string Error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    Error = Error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                TrackData("", "Error : " + Error, context);
                // When StopOnError is not Yes, the error is only tracked and the workflow
                // continues with OutputStatus false.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(Error);
                }
            }
        }
    }
}
