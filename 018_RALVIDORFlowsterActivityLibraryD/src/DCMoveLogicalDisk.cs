/*
 * Wraps storage cmdlets as workflow activities. Each Execute reads a connection object produced by
 * a prior connect activity and decrypts its stored text with a key from Globals. It appends one or
 * more Dcs cmdlet calls and the connection's disconnect string, then runs the whole script in a
 * fresh PowerShell instance. Each activity reduces the returned PSObjects to a bool, a list of
 * names or a count, writes its OutArguments and, when TrackOutputs is "Yes", tracks them. Every
 * user value placed in the script goes through ScriptArgument.Escape because each sits inside
 * single quotes, and failures are caught, tracked as one message and rethrown only when
 * StopOnError is "Yes".
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Activity that moves a virtual disk's logical disk to a pool on a server. It reports success
    /// only when the cmdlet output contains an object exposing an id property.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("Move Logical Disk")]
    [CustomDescription("Moves a logical disk (storage source) used in a mirrored or dual virtual disk")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCMoveLogicalDiskDesigner))]
    public sealed class DCMoveLogicalDisk : RALVIDORActivityBase
    {
        #region Constructor
        public DCMoveLogicalDisk()
        {
        }
        
        #endregion

        #region Properties

        #region Inputs - Mandatory

        /// <summary>
        /// Specifies the DataCore connection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Specifies the name or ID of the Virtual Disk.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk")]
        [Description("Enter the name or ID of the Virtual Disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }

        /// <summary>
        /// Specifies the Disk Pool.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Pool")]
        [Description("Enter the name or ID of the Disk Pool")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedDiskPool { get; set; }

        /// <summary>
        /// Specifies the Server.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the Name or the ID that identifies the server from the specified DataCore account")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Returns the state of the moving
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output State")]
        [Description("Outputs the state of the moving operation. True if succeeded, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputState { get; set; }

        #endregion

        #endregion

        #region Protected Functions
        /// <summary>
        /// Runs only when Enabled equals the text of YesNo.Yes; otherwise it returns without
        /// setting OutputState or tracking anything.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Starts false so that any run that finds no id-bearing object, including one
                    // with empty output, reports failure.
                    bool retVal = false;

                    // Casting a null session value gives null, so the next line throws a
                    // NullReferenceException; a value of another type throws InvalidCastException
                    // here. The catch below handles both.
                    var con = (DataCoreConnection)session.Get(context);
                    // The decrypted connection text is the head of the script, so the cmdlets
                    // appended after it run later within the same script and the same Invoke.
                    string cmd = Decrypt.TripleDES(con.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // Each value is escaped and then wrapped in single quotes, so a pool named
                    // dp'1 becomes 'dp''1' and cannot end the quoted argument early. The trailing
                    // semicolon separates this statement from the disconnect string appended next.
                    cmd += string.Format("Move-DcsLogicalDisk -VirtualDisk '{0}' -Pool '{1}' -Server '{2}' ;",
                        ScriptArgument.Escape(specifiedVDisk.Get(context)), ScriptArgument.Escape(specifiedDiskPool.Get(context)), ScriptArgument.Escape(specifiedServer.Get(context)));

                    // Appended last so that the teardown runs after the move, within the same
                    // Invoke.
                    cmd += con.getDisconnectString();

                    // A new PowerShell instance per execution means no runspace state carries over
                    // between runs of the activity.
                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.AddScript(cmd);
                        Collection<PSObject> PSOutput = powerShell.Invoke();
                        // Captured right after Invoke because non-terminating errors do not throw
                        // and only show up through HadErrors.
                        var hasErrors = powerShell.HadErrors;
                        powerShell.Runspace.Close();
                        powerShell.Dispose();

                        // On errors the output is set to false here, but the scan below still
                        // runs. The Set after the using block writes the final value, so an
                        // id-bearing object in the output still yields true.
                        if (hasErrors)
                        {
                            OutputState.Set(context, retVal);
                        }

                        foreach (var item in PSOutput)
                        {
                            // Each property name is trimmed and lower-cased before matching, so
                            // "Id", " ID " and "id" all count. The first matching object ends the
                            // scan.
                            if (item.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                            {
                                retVal = true;
                                break;
                            }
                        }

                    }//end using PS

                    OutputState.Set(context, retVal);

                    // Tracking happens only after OutputState is set and records one of two fixed
                    // messages depending on retVal.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (retVal)
                            TrackData("Output State", "Logical disk has been moved", context);
                        else
                            TrackData("Output State", "Logical disk could not be moved", context);
                    }

                }
                catch (Exception e)
                {
                    // Builds one message from the exception text. The inner exception is appended
                    // with its full ToString, which includes its type and stack trace, only when
                    // it exists and renders non-empty.
                    string msgDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        msgDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // Tracked with an empty key, and regardless of TrackOutputs, so the error is
                    // always recorded.
                    TrackData("", msgDetails, context);

                    // The rethrown exception carries only the msgDetails text; the original
                    // exception is not attached as its inner exception. When StopOnError is not
                    // "Yes" the workflow continues and the outputs keep whatever was set before
                    // the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msgDetails);
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Activity that lists shared disk pools, for one server when a name is given or for all
    /// servers when the name is empty.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Shared Pools")]
    [CustomDescription("Gets all the shared Disk Pools from a server for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetSharedPoolsDesigner))]
    public sealed class DCGetSharedPools : RALVIDORActivityBase
    {
        #region Constructor
        public DCGetSharedPools()
        {
        }


        #endregion

        #region Properties

        #region Inputs

        /// <summary>
        /// Specifies the DataCore connection.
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
        /// Specifies the Server Name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account. If left blank it will list all the shared Disk Pools found")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }


        #endregion

        #region Outputs

        /// <summary>
        /// Returns a collection of names of the shared Disk Pools
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of names of the shared Disk Pools")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Returns the row count
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of shared Disk Pools found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion

        #endregion

        #region Protected Functions
        /// <summary>
        /// Unlike the other three activities, this one never checks HadErrors. A failing cmdlet
        /// that does not throw yields whatever objects came back, possibly an empty collection with
        /// a count of 0.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    var con = (DataCoreConnection)session.Get(context);
                    string cmd = Decrypt.TripleDES(con.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The test is IsNullOrEmpty, so a whitespace-only name still takes the -Server
                    // branch and is passed on as quoted spaces.
                    if (string.IsNullOrEmpty(specifiedServer.Get(context)))
                    {
                        // The assignment alone would emit nothing. Naming $GetDiskPools again
                        // afterwards writes the pools to the pipeline output that Invoke returns.
                        cmd += "$GetDiskPools= Get-DcsPool -Shared ; $GetDiskPools; ";
                    }
                    else
                    {
                        cmd += string.Format("$GetDiskPools= Get-DcsPool -Server '{0}' -Shared ; $GetDiskPools; ", ScriptArgument.Escape(specifiedServer.Get(context)));
                    }


                    cmd += con.getDisconnectString();


                    // Declared outside the using block so it stays in scope for setting the
                    // outputs after the PowerShell instance is gone.
                    Collection<string> retVal = new Collection<string>();
                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.AddScript(cmd);
                        Collection<PSObject> PSOutput = powerShell.Invoke();
                        powerShell.Runspace.Close();
                        powerShell.Dispose();

                        foreach (var item in PSOutput)
                        {
                            // Each result is reduced to its base object's ToString text, one entry
                            // per returned object, in output order.
                            retVal.Add(item.BaseObject.ToString());
                        }

                    }//end using PS


                    
                    // Both outputs are set even when nothing was found, giving an empty collection
                    // and 0.
                    Output.Set(context, retVal);
                    OutputCount.Set(context, retVal.Count);


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracking keys are zero-based with a leading space. For example, three
                        // pools are tracked as " DiskPool[0]" through " DiskPool[2]", followed by
                        // a " Count " entry of 3.
                        for (int j = 0; j < retVal.Count; j = j + 1)
                        {
                            TrackData(" DiskPool[" + j.ToString() + "]", retVal[j], context);
                        }
                        TrackData(" Count ", retVal.Count.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    string msgDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        msgDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msgDetails, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msgDetails);
                }

            }
        }
        #endregion


    }

    /// <summary>
    /// Activity that builds a distribution plan for the logical disks of one server and starts it.
    /// The plan can be narrowed to one virtual disk and aimed at one destination server.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Start Distribution Plan")]
    [CustomDescription("Creates and starts a distribution plan in order to perform the 'Evacuate DataCore Server' or 'Redistribute to DataCore Server' operations")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(StartDistributionPlanDesigner))]
    public sealed class StartDistributionPlan : RALVIDORActivityBase
    {
        #region Constructor
        public StartDistributionPlan()
        {
        }


        #endregion

        #region Properties

        /// <summary>
        /// Specifies the DataCore connection.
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
        /// Specifies the server HostName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the name or the ID that identifies the Server")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Specifies the Virtual Disk.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk Name")]
        [Description("Enter the name of the Virtual Disk")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }

        /// <summary>
        /// Specifies the Destination Server.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Destination Server")]
        [Description("Enter the server HostName that identifies the destination server where the storage sources should be moved. If the DestinationServer parameter is not specified, the software will determine the best server based on balancing the load and the number of available paths and behaves in the same way as the 'Evacuate DataCore Server' operation")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> destinationServer { get; set; }

        /// <summary>
        /// Returns the status of the distribution plan.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the distribution plan status. 'True' if started, otherwise 'False'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        #region Protected Functions
        /// <summary>
        /// OutputStatus is true only when the script runs with no recorded errors; every failure
        /// path goes through the catch, which sets it to false.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var con = (DataCoreConnection)session.Get(context);

                    //non required arguments
                    string destinationServer = string.IsNullOrWhiteSpace(this.destinationServer.Get(context)) ? string.Empty : string.Format(" -DestinationServer '{0}'", ScriptArgument.Escape(this.destinationServer.Get(context)));
                    // Optional arguments become whole parameter fragments with a leading space, or
                    // vanish entirely. For example, a virtual disk vd1 yields " -VirtualDisk
                    // 'vd1'", while blank or whitespace-only input yields an empty string. These
                    // locals shadow the properties, hence the this. qualifier when reading the
                    // arguments.
                    string specifiedVDisk = string.IsNullOrWhiteSpace(this.specifiedVDisk.Get(context)) ? string.Empty : string.Format(" -VirtualDisk '{0}'", ScriptArgument.Escape(this.specifiedVDisk.Get(context)));

                    string cmd = Decrypt.TripleDES(con.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The script chains three steps: fetch the server's logical disks, turn them
                    // into a plan, then start the plan. Start-Sleep 4 pauses four seconds after
                    // each of the first two steps.
                    cmd += string.Format(" $GetLogicalDisks = Get-DcsLogicalDisk -Server '{0}' {1}; Start-Sleep 4; ", ScriptArgument.Escape(specifiedServer.Get(context)), specifiedVDisk);
                    // $getLogicalDisks reads the $GetLogicalDisks assigned above because
                    // PowerShell variable names are case-insensitive. With no destination given,
                    // the plan cmdlet receives no destination parameter at all.
                    cmd += string.Format(" $plan = $getLogicalDisks | Get-DcsDistributionPlan {0}; Start-Sleep 4; ", destinationServer);
                    // The start result is stored in a variable, so this step adds nothing to the
                    // output; success is judged only by HadErrors.
                    cmd += " $startDistribution = $plan | Start-DcsDistributionPlan ; ";
                    cmd += con.getDisconnectString();

                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.AddScript(cmd);
                        // The returned objects are not used; only the error flag read next
                        // matters.
                        powerShell.Invoke();
                        var hasErrors = powerShell.HadErrors;
                        powerShell.Runspace.Close();
                        powerShell.Dispose();

                        // Throwing here sends control to the catch, which sets OutputStatus to
                        // false and tracks the message "Could not execute command".
                        if (hasErrors)
                            throw new Exception("Could not execute command");
                    }

                    OutputStatus.Set(context, true);
                  

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("StartDistributionPlan", "Distribution plan started", context);
                    }
                }
                catch (Exception e)
                {
                    // Set before the message is built so the output is false even when StopOnError
                    // rethrows below.
                    OutputStatus.Set(context, false);
                    
                    string msgDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        msgDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msgDetails, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msgDetails);
                }

            }//end if

        }
        #endregion


     }

    /// <summary>
    /// Activity that returns the HostName of every server object the cmdlet yields, and fails when
    /// none has a usable host name.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Servers")]
    [CustomDescription("Gets all the Servers for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetServersDesigner))]
    public sealed class DCGetServers : RALVIDORActivityBase
    {
        #region Constructor
        public DCGetServers()
        {
        }


        #endregion

        #region Properties

        #region Inputs

        /// <summary>
        /// Specifies the DataCore connection.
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

        #endregion

        #region Outputs

        /// <summary>
        /// Returns a collection of the servers found
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection containing all the available Servers")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Returns the number of servers found
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Servers Count")]
        [Description("Outputs the number of servers found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Count { get; set; }

        #endregion

        #endregion

        #region Protected Functions
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var con = (DataCoreConnection)session.Get(context);

                    string cmd = Decrypt.TripleDES(con.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    
                    // Same assign-then-emit pattern as the pool query, so the server objects reach
                    // the Invoke output.
                    cmd += " $Servers = Get-DcsServer;";
                    cmd += " $Servers;";

                    cmd += con.getDisconnectString();

                    using (PowerShell powerShell = PowerShell.Create())
                    {
                        powerShell.AddScript(cmd);
                        Collection<PSObject> PSOutput = powerShell.Invoke();
                        var hasErrors = powerShell.HadErrors;
                        
                        powerShell.Runspace.Close();
                        powerShell.Dispose();

                        // An error from any statement, including the decrypted prefix and the
                        // disconnect string, fails the activity even if servers were returned.
                        if (hasErrors)
                            throw new Exception("Could not execute command");

                        Collection<string> servers = new Collection<string>();
                        foreach (var item in PSOutput)
                        {
                            // Property names are compared case-sensitively here, unlike the id
                            // check in DCMoveLogicalDisk. Objects without an exact HostName
                            // property are skipped.
                            if (item.Properties.Any(x => x.Name.Equals("HostName")))
                            {
                                string host = item.Properties.Where(x => x.Name.Equals("HostName")).Select(x => x.Value.ToString()).FirstOrDefault();
                                // Blank or whitespace-only host names are dropped, so the count
                                // covers only usable names; duplicates are kept.
                                if (!string.IsNullOrWhiteSpace(host))
                                {
                                    servers.Add(host);
                                }
                            }
                        }
                        // An empty result is treated as a failure rather than an empty output.
                        // Output and Count stay unset, and the catch decides whether to stop the
                        // workflow.
                        if (servers.Count == 0)
                        {
                            throw new Exception("No servers were found");
                        }

                        Output.Set(context, servers);
                        Count.Set(context, servers.Count);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int j = 0; j < servers.Count; j = j + 1)
                            {
                                // Keys are one-based here. For example, two servers are tracked as
                                // Server[1] and Server[2], followed by a Servers count of 2.
                                TrackData("Server[" + (j + 1).ToString() + "]", servers[j], context);
                            }
                            TrackData("Servers count", servers.Count.ToString(), context);
                        }

                    }//end using PS  



                }
                catch (Exception e)
                {
                    string msgDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        msgDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msgDetails, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msgDetails);
                }

            }
        }
        #endregion


    }

    /// <summary>
    /// Doubles each single quote, which is how a single-quoted PowerShell string holds a literal
    /// quote. A value a'b becomes a''b, and inside '...' it reads back as a'b.
    /// </summary>
    internal static class ScriptArgument
    {
        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        public static string Escape(string value)
        {
            // Null passes through as null, and string.Format renders it as an empty string, so the
            // argument becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
