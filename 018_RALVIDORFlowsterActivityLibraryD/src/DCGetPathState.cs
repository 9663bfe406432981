/*
 * Reads the state of a logical disk's paths for one initiator server by running a PowerShell
 * script in a workflow activity. The script is the connection's decrypted prefix, then
 * Get-DcsDiskPath for the given disk and server, then a line that emits the result, then the
 * disconnect string. For each returned object with an "id" property, Output gets one "Caption is:
 * Active" line. When no paths are found, Output holds a single message line instead of being
 * empty. Errors are logged through TrackData and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Language;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Paths State")]
    [CustomDescription("Gets the state of the paths from the specified logical disk")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetPathStateDesigner))]
    public sealed class DCGetPathState : RALVIDORActivityBase
    {
        public DCGetPathState() : base()
        {
        }

        /// <summary>
        /// Execute casts this value to DataCoreConnection, so the value must be the output of
        /// Connect To DataCore.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Logical Disk")]
        [Description("Enter the ID or caption that identifies the logical disk of the virtual disk on a server. Bind this to the output LogicalDiskID parameter from the List Logical Units activity")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LogicalDisk { get; set; }

        [Category("Parameters")]
        [DisplayName("Initiator Machine")]
        [Description("Enter the Initiator Machine name or ID for the paths")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InitiatorMachine { get; set; }

        /// <summary>
        /// Each entry has the form "&lt;Caption&gt; is: &lt;Active&gt;", for example "Path1 is:
        /// True". When no path objects are returned, it holds only the "not connected" message.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output states")]
        [Description("Outputs the states of the paths")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Escapes quote characters so that the value stays inside its single-quoted literal in the
        /// script. Null or empty values pass through unchanged.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return string.IsNullOrEmpty(value) ? value : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        /// <summary>
        /// When Enabled is not Yes, the activity does nothing and Output is not set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection connection = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    // The decrypted prefix, with the key taken from Globals, starts the script.
                    // The cmdlet text is appended after it with a leading space.
                    string commandString = Decrypt.TripleDES(connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // "$vDiskPath;" emits the path objects so that Invoke returns them before the
                    // disconnect string runs.
                    commandString += string.Format(" $vDiskPath =  Get-DcsDiskPath -Disk '{0}' -Server '{1}'; $vDiskPath; ", EscapeQuoted(LogicalDisk.Get(context)), EscapeQuoted(InitiatorMachine.Get(context)));
                    commandString += connection.getDisconnectString();

                    PowerShell psEngine = PowerShell.Create();
                    psEngine.AddScript(commandString);

                    var result = psEngine.Invoke();

                    Collection<string> lStateCollection = new Collection<string>();

                    // The error flag is taken before the runspace is closed and the engine is
                    // disposed. When it is set, the thrown message goes through the catch block
                    // below.
                    bool errorsReturned = psEngine.HadErrors;

                    psEngine.Runspace.Close();
                    psEngine.Dispose();

                    if (errorsReturned)
                    {
                        throw new Exception("Could not retrieve path state information");
                    }

                    foreach (PSObject PSObj in result)
                    {
                        // Only objects with a property named "id" count as paths. The name check
                        // ignores case and surrounding spaces.
                        if (PSObj.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            // Unlike the "id" check, "Caption" and "Active" must match exactly. A
                            // missing property yields null, which becomes empty text in the line.
                            string State = PSObj.Properties.Where(x => x.Name.Equals("Caption")).Select(x => x.Value.ToString()).FirstOrDefault();
                            string Active = PSObj.Properties.Where(x => x.Name.Equals("Active")).Select(x => x.Value.ToString()).FirstOrDefault();

                            lStateCollection.Add(State + " is: " + Active);
                        }
                    }

                    // An empty result is reported as a message rather than as an empty collection,
                    // so Output always has at least one entry when it is set.
                    if (lStateCollection.Count == 0)
                    {
                        lStateCollection.Add("The paths are not connected");
                    }

                    Output.Set(context, lStateCollection);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Keys are numbered from zero in collection order. With two paths, the
                        // tracked keys are "State [0]" and "State [1]", each holding its full
                        // line.
                        int i = 0;

                        foreach (string s in lStateCollection)
                        {

                            TrackData("State [" + i.ToString() + "]", s, context);
                            i += 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full text when there is one.
                    string StringError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        StringError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is logged under an empty key before the StopOnError choice is
                    // made.
                    TrackData("", StringError, context);
                    // When StopOnError is not Yes, the error is only logged and the workflow goes
                    // on with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(StringError);
                    }
                }
            }
        }
    }
}
