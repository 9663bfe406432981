/*
 * Fetches one DataCore server through PowerShell and exposes its id, state, power state, IP
 * addresses and full property list. Execute appends a server query to the decrypted connection
 * text and the connection's disconnect text, then runs the script once. It picks out the server as
 * the returned object that carries an id. The IP addresses are set as their own output during the
 * property loop, and tracking later reparses the "Name : Value" lines that the loop built. Errors
 * are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Management.Automation;
using System.Management.Automation.Language;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// NativeActivity for getting a server for the specified connection
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get server")]
    [CustomDescription("Gets the server for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetServerDesigner))]
    public sealed class DCGetServer : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the DataCore connection as InArgument<object>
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

        /// <summary>
        /// Holds the server host name as InArgument<string>
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Holds the output as Collection<string> as OutArgument<Collection<string>> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output IpAddresses")]
        [Description("Outputs a collection of IpAddresses for the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> IpAddresses { get; set; }

        /// <summary>
        /// Holds the output as Collection<string> as OutArgument<Collection<string>> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Holds the output state as OutArgument<string> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output State")]
        [Description("Outputs the state of the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputState { get; set; }

        /// <summary>
        /// Holds the output power state as OutArgument<string>
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Power State")]
        [Description("Outputs the power state of the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputPowerState { get; set; }

        /// <summary>
        /// Holds the server id as OutArgument<string>
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        [Description("Outputs the ID of the specified server")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputID { get; set; }

        /// <summary>
        /// Called when the activity is executing. 
        /// </summary>
        /// <param name="context"><c>NativeActivityContext</c> The current context of the NativeActivity.</param>
        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is not "Yes", the activity is skipped entirely, and none of its outputs
            // are set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // These start empty, so the not-found check can tell whether any pipeline
                    // object supplied them.
                    string serverID = string.Empty;
                    string serverPowerState = string.Empty;
                    string serverState = string.Empty;

                    // The cast requires the object produced by the connect activity. Any other
                    // value throws here and is handled by the catch block.
                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection connection = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get<object>(context);

				    // The decrypted connection text opens the script, so the query runs in the
				    // session it creates.
				    string dcString = Decrypt.TripleDES(connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));
				    // The host name is escaped for a single-quoted string. For example, ab'c
				    // becomes 'ab''c'. The script then outputs $Server so that the object reaches
				    // the pipeline.
				    dcString += string.Format("$Server = Get-DcsServer -Server '{0}'; $Server;", EscapeSingleQuoted(specifiedServer.Get<string>(context)));

				    dcString += connection.getDisconnectString();
				
				    PowerShell ps = PowerShell.Create();
				    ps.AddScript(dcString);

				    // Invoke returns all pipeline output from the connect, query and disconnect
				    // parts together, and it blocks until the script finishes.
				    var psOutput = ps.Invoke();

				    ps.Runspace.Close();
				    ps.Dispose();

				    Collection<string> outputCollection = new Collection<string>();
				    
				    foreach(PSObject pipeLineObject in psOutput)
				    {
				        // Only objects with an id property are read, matched after trimming and
				        // ignoring case. Every other pipeline object is ignored. If several
				        // qualify, the last one processed wins.
				        if(pipeLineObject.Properties.Any(x => x.Name.Trim().ToLower().Equals("id"))){
				            serverID = 
					            pipeLineObject.Properties.Where(x => x.Name.Trim().ToLower().Equals("id"))
					            .Select(x => x.Value.ToString())
					            .FirstOrDefault();
					        // PowerState and State are matched exactly, with no trimming and with
					        // case counted. A missing property leaves the value null, which the
					        // not-found check below rejects.
					        serverPowerState = 
					            pipeLineObject.Properties.Where(x => x.Name.Equals("PowerState"))
					            .Select(x => x.Value.ToString())
					            .FirstOrDefault();	
					        serverState =
					            pipeLineObject.Properties.Where(x => x.Name.Equals("State"))
					            .Select(x => x.Value.ToString())
					            .FirstOrDefault();	
					            
					        // Properties whose value is null are left out of Output. Every other
					        // property becomes one "Name : Value" line.
					        foreach(PSPropertyInfo iProp in pipeLineObject.Properties)
					        {
					            if (iProp.Value != null) 
					            {
					                string strValue = iProp.Value.ToString();
					                if (iProp.Name.Equals("IpAddresses"))
					                {
				                        // The value is cast to a string array, and the IpAddresses
				                        // output is set from it right away. This happens before
				                        // the not-found check, so the output stays set even if
				                        // that check later throws.
				                        IpAddresses.Set(context, new Collection<string>((string[])iProp.Value));
				                        strValue = string.Empty;
				                        foreach (string strAddr in IpAddresses.Get<Collection<string>>(context))
				                        {
				                            strValue = strValue + strAddr + " ; ";
				                        }
					                }
				                    outputCollection.Add(iProp.Name + " : " + strValue);
					            }
					        }
				        }
				    }
				
					// A missing id, state or power state throws, and the catch block below wraps
					// and tracks the message. When several are missing, the message is the same in
					// every case.
					if (string.IsNullOrEmpty(serverID) || string.IsNullOrEmpty(serverPowerState) || string.IsNullOrEmpty(serverState))
					{
						throw (new Exception("The specified server could not be found"));
					}

					Output.Set(context, outputCollection);
					OutputID.Set(context, serverID);
					OutputState.Set(context, serverState);
					OutputPowerState.Set(context, serverPowerState);
					
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
					    // Only these five names are tracked, out of the full property list.
					    Collection<string> acceptedProps = new Collection<string>(){
					            "PowerState",
					            "State",
					            "HostName",
					            "Id",
					            "IpAddresses"
					        };
					    foreach(string prop in outputCollection )
					    {
					        // Splitting at the first colon leaves a trailing space on the name,
					        // which the Trim removes for the comparison only. For "State :
					        // Running", strProp is "State ", and Substring(7) yields " Running".
					        // The key is tracked with its trailing space, and the value keeps its
					        // leading space.
					        string strProp = prop.Split(':')[0];
					        if (acceptedProps.Any(x => x.Equals(strProp.Trim())))
					        {
					            TrackData(strProp, prop.Substring(strProp.Length + 1), context);
					        }
					    }
						
					}
				}
				catch (Exception e)
				{
					// The message combines the exception text with the inner exception's full
					// text, when there is one.
					string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
					if (e.InnerException != null && e.InnerException.ToString().Length > 0)
						errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

					TrackData("", errorMessage, context);

					// With StopOnError not set to "Yes", the failure is only tracked, and the
					// workflow carries on.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
						throw (new Exception(errorMessage));
				}

            }
            
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            // A null host name stays null and is rendered as an empty quoted string. Otherwise,
            // single quotes are doubled so the value stays inside its quotes.
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

    }
}
