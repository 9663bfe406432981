/*
 * Gets the monitors of one server and returns their states by running a PowerShell script in a
 * workflow activity. The script is the connection's decrypted prefix, then Get-DcsServer piped
 * into Get-DcsMonitor, then a line that emits the result, then the disconnect string. Every
 * returned object with an "id" property adds one "Caption:State" line to States and one list of
 * "Name : Value" lines to Output, at the same index. An empty result is treated as an error, which
 * is logged and rethrown only when StopOnError is Yes.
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
    [DisplayName("Get Server State")]
    [CustomDescription("Returns data for system monitors")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetServerStateDesigner))]
    public sealed class DCGetServerState : RALVIDORActivityBase
    {
        public DCGetServerState() : base()
        {
        }

        /// <summary>
        /// The value is cast to DataCoreConnection in Execute. Any other object fails the cast and
        /// goes into the catch block.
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
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Each entry has the form "Caption:State", with no spaces, and matches the Output entry at
        /// the same index.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output States")]
        [Description("Outputs a collection of monitors for the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> States { get; set; }

        /// <summary>
        /// Each inner collection holds one monitor's non-null properties as "Name : Value" lines.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections containing all the monitoring information for the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Escapes quote characters so that the server name stays inside its single-quoted literal.
        /// Null or empty values are returned as they are.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return string.IsNullOrEmpty(value) ? value : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        /// <summary>
        /// When Enabled is not Yes, nothing runs and both outputs stay unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection connection = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    string commandString = Decrypt.TripleDES(connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // The server found by -Server is piped into Get-DcsMonitor, so the result is
                    // that server's monitors. "$ServerState;" emits them before the disconnect
                    // string runs.
                    commandString += string.Format("$ServerState = Get-DcsServer -Server '{0}' | Get-DcsMonitor; $ServerState;", EscapeQuoted(specifiedServer.Get(context)));
                    commandString += connection.getDisconnectString();

                    PowerShell psEngine = PowerShell.Create();
                    psEngine.AddScript(commandString);

                    var result = psEngine.Invoke();
                    psEngine.Runspace.Close();
                    psEngine.Dispose();

                    Collection<string> states = new Collection<string>();
                    Collection<Collection<string>> lValuesToReturn = new Collection<Collection<string>>();

                    foreach (PSObject PSObj in result)
                    {
                        // The match on the "id" property name ignores case and surrounding spaces.
                        // Objects without it are left out of both outputs.
                        if (PSObj.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            // "State" and "Caption" are looked up by exact name. A missing one
                            // becomes null, which shows as empty text in the line.
                            string stateID = PSObj.Properties.Where(x => x.Name.Equals("State")).Select(x => x.Value.ToString()).FirstOrDefault();
                            string stateCation = PSObj.Properties.Where(x => x.Name.Equals("Caption")).Select(x => x.Value.ToString()).FirstOrDefault();
                            states.Add(stateCation + ":" + stateID);

                            Collection<string> currentState = new Collection<string>();
                            foreach (PSPropertyInfo info in PSObj.Properties)
                            {
                                if (info.Value != null)
                                {
                                    string value = info.Value.ToString();
                                    currentState.Add(info.Name + " : " + value);
                                }
                            }
                            // Each monitor is added to both collections at the same step, which
                            // keeps index i of States and of Output pointing at the same monitor.
                            lValuesToReturn.Add(currentState);
                        }
                    }

                    // No monitors counts as a failure. The exception is handled by the catch block
                    // below, so the outputs are never set to empty collections.
                    if (states.Count == 0)
                    {
                        throw new Exception("The monitoring information for the specified server could not be retrived");
                    }

                    // Both outputs are set only after at least one monitor was found.
                    Output.Set(context, lValuesToReturn);
                    States.Set(context, states);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string s in states)
                        {
                            // The split is at the first colon. For "Disk Health:Healthy" the key
                            // is "Disk Health" and the value is "Healthy". A caption that contains
                            // a colon would move part of itself into the value.
                            string Property = s.Split(':')[0];
                            TrackData(Property, s.Substring(Property.Length + 1), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's full text is added when present.
                    string StringError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        StringError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is logged under an empty key in every case.
                    TrackData("", StringError, context);
                    // When StopOnError is not Yes, the workflow continues and States and Output
                    // remain unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(StringError);
                    }
                }
            }
        }
    }
}
