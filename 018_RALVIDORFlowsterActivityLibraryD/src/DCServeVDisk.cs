/*
 * Serves a DataCore virtual disk to a client, host group or server by building and running a
 * PowerShell script, and reports success as a boolean. The script is built in a fixed order: the
 * decrypted connection text from the connection object passed in as session, then the
 * Serve-DcsVirtualDisk call with the escaped machine and disk names, then the connection's
 * disconnect text. Success is judged from the objects the script returns. Any exception is tracked
 * and is rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Serve vDisk")]
    [CustomDescription("Serves a virtual disk to a client, host group, or server")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(DCServeVDiskDesigner))]

    public sealed class DCServeVDisk : RALVIDORActivityBase
    {
        public DCServeVDisk()
        {

        }

        /// <summary>
        /// The value must be a DataCoreConnection at run time, because Execute casts it to that
        /// type. Any other object raises an InvalidCastException, which the catch block turns into
        /// a tracked error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Machine")]
        [Description("Enter the Computer name or ID that identifies a server or client host that will be served the virtual disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }

        [Category("Parameters")]
        [DisplayName("Virtual Disk Name")]
        [Description("Enter the name of the Virtual Disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }

        /// <summary>
        /// This is set to true only when at least one returned object has an id property. Otherwise
        /// it is false.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than the Yes text, the activity does nothing and
            // leaves OutputStatus unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool ret = false;
                    DataCoreConnection conn = (DataCoreConnection)session.Get(context);
                                      // The decrypted connection text must come first so that the
                                      // cmdlet added after it runs inside that connected session.
                                      string script = Decrypt.TripleDES(conn.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // EscapeSingleQuotedStringContent doubles single quotes, so a name such as a'b
                    // becomes 'a''b' and stays one literal argument. A null input becomes ''.
                    script += " Serve-DcsVirtualDisk -Machine '" + CodeGeneration.EscapeSingleQuotedStringContent(Machine.Get(context) ?? string.Empty) + "' -VirtualDisk '" + CodeGeneration.EscapeSingleQuotedStringContent(specifiedVDisk.Get(context) ?? string.Empty) + "';";
                    // The disconnect text goes last so the session closes only after the cmdlet
                    // has run.
                    script += conn.getDisconnectString();
                    PowerShell powerShellInstance = PowerShell.Create();

                    powerShellInstance.AddScript(script);

                    // Invoke blocks until the whole script ends. It returns only pipeline output
                    // objects, not error-stream records.
                    Collection<PSObject> output = powerShellInstance.Invoke();
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();


                    foreach (var item in output)
                    {

                        // The name is trimmed and lowercased before the comparison, so Id and " ID
                        // " both match. An empty output leaves ret false.
                        if (item.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            ret = true;
                        }

                    }


                    OutputStatus.Set(context, ret);


                    // The tracked value is the text True or False under the key Status.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", ret.ToString(), context);

                    }
                }
                catch (Exception ex)
                {
                    // The inner exception adds its full ToString text, which includes its type and
                    // stack trace, not just its message.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked with an empty key whatever StopOnError is set to. When
                    // no exception is rethrown, the activity completes normally with OutputStatus
                    // unset.
                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new plain Exception is thrown, so callers see only the combined text
                        // and not the original exception type.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
