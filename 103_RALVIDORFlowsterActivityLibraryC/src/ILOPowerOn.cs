/*
 * Powers on a server as a workflow step by sending a power-on command through an ILO connection
 * object that an earlier activity produced. During metadata caching it uses reflection on workflow
 * runtime internals to collect root argument expression values and the parent's runtime variable
 * defaults into two name-keyed dictionaries. At run time, if the activity is enabled, it runs the
 * command, sets OutputStatus and tracks the result. Failures are logged and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Reflection;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Power On Server")]
    [CustomDescription("Powers on HP server")]
    [ActivityTreePath("Flowster Solutions/Communication/ILO")]
    [Designer(typeof(TelnetDesigner))]
    [ShowInToolbox(true)]
    public sealed class ILOPowerOn : RALVIDORActivityBase
    {
        /// <summary>
        /// Filled in CacheMetadata from the parent's runtime variables, mapping each name to its
        /// default value's ToString(); the first value for a name is kept.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> variables = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Filled in CacheMetadata from the root's properties, mapping each name to its expression
        /// value; the first value for a name is kept.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> arguments = new System.Collections.Generic.Dictionary<string, string>();

        public ILOPowerOn()
        {
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // Reaches non-public members by reflection: the root's Properties, the private
            // activity field of the metadata, and that activity's Parent.
            PropertyInfo info = metadata.Environment.Root.GetType().GetProperty("Properties", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Activity activity = (Activity)metadata.GetType().GetField("activity", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(metadata);
            object parent = activity.GetType().GetProperty("Parent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity, null);
            var newProperties = info.GetValue(metadata.Environment.Root, null);

            // Entries are dynamic, so members resolve at run time; only properties whose
            // Value.Expression.Value is non-null are added.
            foreach (dynamic prop in (dynamic)newProperties)
            {
                if (!arguments.ContainsKey(prop.Name))
                {
                    if (prop.Value != null && prop.Value.Expression != null && prop.Value.Expression.Value != null)
                    {
                        try
                        {
                            // Any exception from Add is swallowed, so that property is simply
                            // skipped.
                            arguments.Add(prop.Name, prop.Value.Expression.Value);
                        }
                        catch { }
                    }
                }
            }

            // Only variables with a non-null Default are recorded, and their defaults are stored
            // as text.
            var runtimeVariables = parent.GetType().GetProperty("RuntimeVariables", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(parent, null);

            foreach (dynamic var in (dynamic)runtimeVariables)
            {
                if (!variables.ContainsKey(var.Name) && var.Default != null)
                {
                    try
                    {
                        // Any exception here is swallowed, so that variable is skipped.
                        variables.Add(var.Name, var.Default.ToString());
                    }
                    catch { }
                }
            }
        }

        //                      ***** PARAMETERS *****

        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("ILO Host connection. The Output from Connect to ILO activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }


        //          ***** READ-ONLY OUTPUT VARIABLES *****

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        //##########################################################################################################


        protected override void Execute(NativeActivityContext context)
        {
            // Do System Activity Base checks
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A value that is not a TelnetLib throws InvalidCastException. A null
                    // connection casts to null and fails on the next call. Both are handled by the
                    // catch below.
                    var telnetLib = (TelnetLib)this.Connection.Get(context);

                    // If the command returns false, OutputStatus is not set and nothing is
                    // tracked.
                    if (telnetLib.RunBolCommand("power on"))
                    {
                        //return success
                        OutputStatus.Set(context, true);

                        // Tracking happens only when TrackOutputs equals the string form of
                        // YesNo.Yes.
                        if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", "***************************************", context);
                            TrackData("Output Status", "True", context);
                        }
                    }
                }
                catch (Exception err)
                {
                    // Every exception from the connection or command reports false before logging.
                    OutputStatus.Set(context, false);

                    // For example, a message "timeout" with no inner exception gives: An error has
                    // occurred. The error is "timeout".
                    string ErrMsg = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        ErrMsg = ErrMsg + "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + ErrMsg, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with OutputStatus false.
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrMsg);
                }
            }


        }
    }
}
