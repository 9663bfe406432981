/*
 * Workflow activity that sends a power reset command over a connection object given as input and
 * reports success through a boolean output. While metadata is cached, reflection reaches
 * non-public members of the workflow runtime. It copies the root activity's argument expression
 * values and the parent activity's runtime variable defaults into two name-keyed dictionaries.
 * Execute runs only when Enabled is Yes, and it tracks results when TrackOutputs is Yes. Failures
 * set the status to false and are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [CustomDescription("Resets HP server")]
    [ActivityTreePath("Flowster Solutions/Communication/ILO")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Reset Server")]
    [Designer(typeof(TelnetDesigner))]
    [ShowInToolbox(true)]
    public sealed class ILOPowerReset : RALVIDORActivityBase
    {
        /// <summary>
        /// Filled in CacheMetadata; because of the ContainsKey check, the first value seen for a
        /// name is kept and later ones are ignored.
        /// </summary>
        Dictionary<string, string> variables = new Dictionary<string, string>();
        Dictionary<string, string> arguments = new Dictionary<string, string>();
        public ILOPowerReset() { }
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            var x = metadata.Environment.Root.GetType().GetProperty("Properties", System.Reflection.BindingFlags.Instance
                                   | System.Reflection.BindingFlags.Public
                                   | System.Reflection.BindingFlags.NonPublic);
            // Reads the metadata's non-public "activity" field to get the activity whose metadata
            // is being cached.
            var activity = (Activity)metadata.GetType().GetField("activity", System.Reflection.BindingFlags.Instance
                                   | System.Reflection.BindingFlags.Public
                                   | System.Reflection.BindingFlags.NonPublic).GetValue(metadata);
            // Parent is non-public, so only Instance and NonPublic flags are passed here.
            var parent = activity.GetType().GetProperty("Parent", System.Reflection.BindingFlags.Instance
                                   | System.Reflection.BindingFlags.NonPublic).GetValue(activity, null);
            // Held as dynamic, so Name, Value and Expression below are bound at runtime.
            dynamic props = x.GetValue(metadata.Environment.Root, null);

            foreach (dynamic argument in props)
            {
                // Entries with no value, expression or literal are skipped instead of stored as
                // null.
                if (!arguments.ContainsKey(argument.Name) && argument.Value != null && argument.Value.Expression != null && argument.Value.Expression.Value != null)
                {
                    // Dynamic binding of Add fails when the expression value is not a string; the
                    // catch drops that entry and the loop continues.
                    try
                    {
                        arguments.Add(argument.Name, argument.Value.Expression.Value);
                    }
                    catch { }
                }
            }

            dynamic y = parent.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.Instance
                       | System.Reflection.BindingFlags.Public
                       | System.Reflection.BindingFlags.NonPublic).GetValue(parent, null);

            foreach (dynamic variable in y)
            {
                // Variables without a Default are skipped; the text form of the default is stored.
                if (!variables.ContainsKey(variable.Name) && variable.Default != null)
                {
                    try
                    {
                        variables.Add(variable.Name, variable.Default.ToString());
                    }
                    catch { }
                }
            }

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("ILO Host connection. The Output from Connect to ILO activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<System.Object> Connection { get; set; }



        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {

            // The enum setting and Yes are compared as strings.
            if (base.Enabled.ToString() == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // If the input is not a TelnetLib, the cast throws and the catch block handles
                    // it.
                    TelnetLib telnet = (TelnetLib)Connection.Get(context);
                    if (telnet.RunBolCommand("power reset"))
                    {
                        OutputStatus.Set(context, true);
                        if (base.TrackOutputs.ToString() == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Writes a separator line ahead of the status entry.
                            base.TrackData("Output", "***************************************", context);
                            base.TrackData("Output Status", true.ToString(), context);
                        }
                    }
                }
                catch (Exception ex)
                {

                    OutputStatus.Set(context, false);
                    // For example, a message of timeout gives: An error has occurred. The error is
                    // "timeout".
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString text, including any stack trace,
                        // goes on a new line.
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Tracked under an empty name.
                    base.TrackData("", "Error : " + errorMessage, context);
                    if (base.StopOnError.ToString() == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing faults the workflow, and only the composed message carries
                        // over to the new exception.
                        throw new Exception(errorMessage);
                    }
                }
            }

        }

    }
}
