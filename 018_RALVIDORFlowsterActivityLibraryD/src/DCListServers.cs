/*
 * Lists the servers reachable through a DataCore connection by running Get-DcsServer in
 * PowerShell, and returns two parallel collections plus a count. Execute builds the script from
 * the decrypted connection text, the cmdlet call and the disconnect text, then filters the
 * returned objects. Only objects that have a property named id (case and surrounding spaces
 * ignored) are kept: the object's string form goes to Output and its id value goes to OutputIDs at
 * the same index. Nothing runs unless Enabled is Yes, and exceptions are tracked and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation.Runspaces;
using System.Security;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;


namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{

    /// <summary>
    /// Class that lists all servers of a DataCore account. 
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png"), 
     DisplayName("List Servers"), CustomDescription("Gets all the Servers from the specified DataCore account"), 
     ActivityTreePath("Flowster Solutions/Storage/DataCore"), ShowInToolbox(true),
     Designer(typeof(DCListServersDesigner))]
    public sealed class DCListServers : RALVIDORActivityBase
    {
        #region Input parameters for activity

        /// <summary>
        /// dataCoreConnection stores the return value from function connect to DCenter.
        /// </summary>
        [Category("Parameters"), DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue(""), RequiredArgument, Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        #endregion

        #region Output parameters

        
        /// <summary>
        /// This variable stores the host name of the servers.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output")]
        [Description("Outputs a collection of HostNames of the existing servers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> Output { get; set; }

        /// <summary>
        /// Parallel to Output: index i in both collections refers to the same server object.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output IDs")]
        [Description("Outputs a collection of IDs of the existing servers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> OutputIDs { get; set; }
        
        /// <summary>
        /// Equal to the number of items in Output, so objects that were filtered out are not
        /// counted.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Row Count")]
        [Description("Outputs the number of servers found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        #endregion

        /// <summary>
        /// Connects to DataCore Storage Server
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled, no script runs and no outputs are set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A connection argument that is not a DataCoreConnection makes the cast throw,
                    // and the catch block handles it.
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);
                    string script = Decrypt.TripleDES((dataCoreConnection.getDataCoreConnection()), Globals.GetString(Globals.lsb));
                    // The server list is assigned and then echoed, so each server object reaches
                    // the pipeline output.
                    script += " $Servers = Get-DcsServer; $Servers; ";
                    script += dataCoreConnection.getDisconnectString();

                    PowerShell PowerShellInstance = PowerShell.Create();
                    PowerShellInstance.AddScript(script);
                    // Only exceptions thrown by Invoke reach the catch block. HadErrors is not
                    // checked here, so whatever objects were returned are still processed.
                    Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                    PowerShellInstance.Runspace.Close();
                    PowerShellInstance.Dispose();

                    Collection<string> result = new Collection<string>();
                    Collection<string> resultIDs = new Collection<string>();
                    foreach (PSObject outputItem in PSOutput)
                    {
                        // Names are trimmed and lowercased before comparing, so Id, ID or id all
                        // match. Outputs without such a property, such as plain strings, are
                        // skipped.
                        if (outputItem.Properties.Any(x => x.Name.Trim().ToLower().Trim().ToLower().Equals("id")))
                        {
                            // The host entry is the string form of the underlying object, so its
                            // text depends on that object's type.
                            result.Add(outputItem.BaseObject.ToString());
                            // FirstOrDefault takes the first property whose normalized name is
                            // "id", keeping one ID per kept server.
                            resultIDs.Add(outputItem.Properties.Where(x => x.Name.Trim().ToLower().Trim().ToLower().Equals("id")).Select(x => x.Value.ToString()).FirstOrDefault());
                        }

                    }

                    // When nothing matched, both collections are empty rather than null and the
                    // count is 0.
                    Output.Set(context, result);
                    OutputIDs.Set(context, resultIDs);
                    OutputCount.Set(context, result.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < result.Count; ++i)
                        {
                            // The same index labels both the server and its ID, so tracked pairs
                            // line up.
                            TrackData(" Server[" + i.ToString() + "]", result[i], context);
                            TrackData("ID[" + i.ToString() + "]", resultIDs[i], context); 
                        }
                        TrackData(" Count ", result.Count.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // Builds the tracked message from the exception text and, if present, the full
                    // inner exception text.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the failure is only tracked and the step
                    // completes.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
