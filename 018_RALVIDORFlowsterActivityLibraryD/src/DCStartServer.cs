/*
 * Brings a DataCore server online through PowerShell and outputs the server's State value as text.
 * The script is the decrypted connection text, then a Start-DcsServer call stored in $Server, then
 * the disconnect text. The error flag is read before the PowerShell instance is disposed, and any
 * error stops the run. The state is taken from the returned objects that carry an id property.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start server")]
    [CustomDescription("Sets a server online")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(DCStartServerDesigner))]

    public sealed class DCStartServer : RALVIDORActivityBase
    {
        public DCStartServer()
        {

        }

        /// <summary>
        /// The value must be a DataCoreConnection at run time, because Execute casts it to that
        /// type. Any other type ends up in the catch block.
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
        [DisplayName("Server")]
        [Description("Enter the Name or the ID that identifies the server from the specified DataCore account")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output State")]
        [Description("Outputs the state of the server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputState { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes text, nothing runs and OutputState stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The empty string is the result when no returned object has an id property.
                    string ret = string.Empty;
                    DataCoreConnection conn = (DataCoreConnection)session.Get(context);
                                        string script = Decrypt.TripleDES(conn.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Assigning the cmdlet result to $Server and then writing $Server on its own
                    // puts the server object into the output that Invoke returns. The name is
                    // single-quote escaped, and a null name becomes ''.
                    script += "$Server = Start-DcsServer -Server '" + CodeGeneration.EscapeSingleQuotedStringContent(specifiedServer.Get(context) ?? string.Empty) + "'; $Server;";
                    script += conn.getDisconnectString();
                    PowerShell powerShellInstance = PowerShell.Create();

                    powerShellInstance.AddScript(script);

                    var output = powerShellInstance.Invoke();
                    // HadErrors must be read before Dispose. It covers the whole script, so an
                    // error in the connect or disconnect text also leads to the "could not be
                    // found" message below.
                    bool hasErrors = powerShellInstance.HadErrors;
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();
                    if (hasErrors)
                    {
                        throw new Exception("The specified server could not be found");
                    }

                    foreach (var item in output)
                    {
                        // The id match ignores case and surrounding spaces. If several objects
                        // match, the last one wins.
                        if (item.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            // Unlike the id check, State must match exactly, including case.
                            // FirstOrDefault gives null when a matching object has no State
                            // property.
                            ret = item.Properties
                                .Where(x => x.Name.Equals("State"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();
                        }
                    }


                    OutputState.Set(context, ret);


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The state is tracked under the key Output State. A null state is passed
                        // through to the tracker as null.
                        TrackData("Output State", ret, context);

                    }
                }
                catch (Exception ex)
                {
                    // The inner exception adds its full ToString text, including its type and
                    // stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked with an empty key. It is rethrown as a new plain
                    // Exception only when StopOnError is Yes; otherwise the run ends quietly with
                    // OutputState unset.
                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
