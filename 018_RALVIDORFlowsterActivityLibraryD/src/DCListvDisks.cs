/*
 * Lists the storage names of DataCore logical disks through a stored connection, optionally
 * filtered by server and by pool. Execute adds -Server and -Pool clauses only for non-empty
 * inputs, escaping them for single quotes. It appends Get-DcsLogicalDisk and the disconnect text
 * to the decrypted connection script, runs it, and collects the non-empty StorageName values.
 * Recorded PowerShell errors and an empty result both fail the step; the catch block tracks the
 * message and rethrows only when StopOnError is Yes. Nothing runs unless Enabled is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Language;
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
    /// Class that lists all vDisks for a server in a given DataCore account. 
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png"),DisplayName("List vDisks"), 
    CustomDescription("Gets all the vDisks from a server for the specified DataCore account"),
    ActivityTreePath("Flowster Solutions/Storage/DataCore"), ShowInToolbox(true),
    Designer(typeof(DCListvDisksDesigner))]
    public sealed class DCListvDisks : RALVIDORActivityBase
    {
        public DCListvDisks()
        {

        }

        #region Input parameters for activity

        /// <summary>
        /// dataCoreConnection stores the return value from function connect to DCenter.
        /// </summary>
        [Category("Parameters"), DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue(""), RequiredArgument, Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Optional filter: empty or null adds no -Pool clause, so disks are not limited by pool.
        /// </summary>
        [Category("Parameters"), DisplayName("Disk Pool")]
        [Description("Enter the name or ID that identifies a disk pool")]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedDiskPool { get; set; }

        /// <summary>
        /// Optional filter: empty or null adds no -Server clause.
        /// </summary>
        [Category("Parameters"), DisplayName("Server")]
        [Description("Enter the name or ID that identifies the server")]
        [DefaultValue("")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> specifiedServer { get; set; }

        #endregion

        #region Output parameters
        /// <summary>
        /// This variable stores the StorageName of the vDisks.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output StorageNames")]
        [Description("Outputs a collection of StorageNames of the existing vDisks")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> Output { get; set; }

        /// <summary>
        /// Counts only the non-empty storage names that were collected, not every object returned.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Row Count")]
        [Description("Outputs the number of vDisks found")]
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
            // When the activity is disabled, no script runs and the outputs stay unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For example, server SSV1 gives " -Server 'SSV1'", and an empty value gives
                    // nothing. The leading space separates the clause from the cmdlet name.
                    string server = string.IsNullOrEmpty(specifiedServer.Get(context)) ? string.Empty : string.Format(" -Server '{0}'", CodeGeneration.EscapeSingleQuotedStringContent(specifiedServer.Get(context)));
                    // Built the same way as the server clause, so either filter, both or neither
                    // can be present.
                    string pool = string.IsNullOrEmpty(specifiedDiskPool.Get(context)) ? string.Empty : string.Format(" -Pool '{0}'", CodeGeneration.EscapeSingleQuotedStringContent(specifiedDiskPool.Get(context)));
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);
                    string script = Decrypt.TripleDES((dataCoreConnection.getDataCoreConnection()), Globals.GetString(Globals.lsb));

                    // With both filters this yields " $GetvDisks = Get-DcsLogicalDisk -Server
                    // 'SSV1' -Pool 'P1'; $GetvDisks; ", and the echo sends each disk object to the
                    // output.
                    script += " $GetvDisks = Get-DcsLogicalDisk" + server + pool + "; $GetvDisks; ";
                    script += dataCoreConnection.getDisconnectString();

                    PowerShell PowerShellInstance = PowerShell.Create();
                    PowerShellInstance.AddScript(script);
                    Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                    // HadErrors is read before the instance is disposed on the following lines.
                    bool hadErrors = PowerShellInstance.HadErrors;
                    PowerShellInstance.Runspace.Close();
                    PowerShellInstance.Dispose();

                    // Any recorded error, not only an empty listing, is reported with this fixed
                    // message.
                    if (hadErrors)
                        throw new Exception("No virtual disks were found");
                   
                    Collection<string> result = new Collection<string>();
                    foreach (PSObject outputItem in PSOutput)
                    {
                        // Unlike the server listing, the property name must match "StorageName"
                        // exactly, including case.
                        if (outputItem.Properties.Any(x => x.Name.Equals("StorageName")))
                        {
                            string storageName = outputItem.Properties.Where(x => x.Name.Equals("StorageName")).Select(x => x.Value.ToString()).FirstOrDefault();
                            // Disks whose storage name is empty are left out of both the output
                            // and the count.
                            if (!string.IsNullOrEmpty(storageName))
                                result.Add(storageName);
                        }
                            
                    }

                    // An empty list is treated as a failure, so a filter that matches no disks
                    // ends in the catch block instead of returning an empty collection.
                    if(result.Count == 0)
                        throw new Exception("The storage name parameter is not set for the virtual disks found");

                    // Reached only with at least one name, so Output is never empty when it is
                    // set.
                    Output.Set(context, result);
                    OutputCount.Set(context, result.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < result.Count; ++i)
                        {
                            // Each name is tracked under its index, followed by the total count.
                            TrackData(" vDisk[" + i.ToString() + "]", result[i], context);
                        }
                        TrackData(" Count ", result.Count.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // Combines the exception text with the full inner exception text when one
                    // exists.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // Otherwise the failure is only tracked, and Output and OutputCount stay
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
