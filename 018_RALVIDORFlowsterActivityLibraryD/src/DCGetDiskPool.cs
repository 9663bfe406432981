/*
 * Reads one DataCore disk pool and its performance counters through PowerShell, then publishes
 * them as workflow outputs. Execute builds a single script from three parts: the decrypted
 * connection text held by the incoming connection object, a pool query followed by a
 * performance-counter query, and the connection's disconnect text. It runs the script once and
 * sorts the returned pipeline objects. An object that has an id property is taken as the pool, and
 * any other object is taken as a counter set. The values gathered that way are checked and then
 * written to the out arguments, and optionally tracked. Any failure goes to a shared catch, which
 * tracks the error and rethrows it only when StopOnError is Yes.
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
    /// NativeActivity for getting a Disk Pool for the specified connection
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Disk Pool")]
    [CustomDescription("Gets the Disk Pool from a server for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetDiskPoolDesigner))]
    public sealed class DCGetDiskPool : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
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
        /// Holds the name of the disk pool as InArgument<string>
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Pool Name")]
        [Description("Enter the name of the Disk Pool")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedDiskPool { get; set; }

        /// <summary>
        /// Holds the output as Collection<string> as OutArgument<Collection<string>> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection containing information about the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Holds the output id as OutArgument<string> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Id")]
        [Description("Outputs the Id of the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputId { get; set; }

        /// <summary>
        /// Holds the output bytes available as OutArgument<string> (Read-Only)
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Perf-Monitor BytesAvailable")]
        [Description("Outputs the available bytes value from the performance information of the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> BytesAvailable { get; set; }

        /// <summary>
        /// Holds the output bytes total as OutArgument<string>
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Perf-Monitor BytesTotal")]
        [Description("Outputs the total bytes value from the performance information of the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> BytesTotal { get; set; }

        /// <summary>
        /// Holds the output maximum read write time as OutArgument<string>
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Perf-Monitor MaxReadWriteTime")]
        [Description("Outputs the maximum read-write time value from the performance information of the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> MaxReadWriteTime { get; set; }

        /// <summary>
        /// Holds the output percent allocated as OutArgument<string>
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Perf-Monitor PercentAllocated")]
        [Description("Outputs the allocated percent value from the performance information of the specified Disk Pool")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> PercentAllocated { get; set; }


        /// <summary>
        /// Called when the activity is executing. 
        /// </summary>
        /// <param name="context"><c>NativeActivityContext</c> The current context of the NativeActivity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", the activity does nothing at all, and
            // every out argument keeps whatever value the workflow already had.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // These five values start empty so that the not-found check further down can
                    // detect any value that no pipeline object supplied.
                    string poolId = string.Empty;
                    string bytesAvailable = string.Empty;
                    string mrwt = string.Empty;
                    string percentAllocated = string.Empty;
                    string bytesTotal = string.Empty;

                    // The connection argument is typed as object and is cast here. A value that is
                    // not a DataCoreConnection fails at this cast, and that failure is routed into
                    // the catch block like any other error.
                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection connection = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get<object>(context);

                    // The connection object holds its connection text encrypted. Once decrypted,
                    // it becomes the head of the script, so the query lines appended after it run
                    // in the same session that the connect step opens.
                    string dcString = Decrypt.TripleDES(connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // Both inputs are placed inside single-quoted PowerShell strings after
                    // escaping. For example, a pool named O'Neil becomes 'O''Neil' in the script.
                    // The script pauses 10 seconds after the pool query and outputs $GetDiskPool,
                    // which puts the pool object on the pipeline.
                    dcString += string.Format("$GetDiskPool= Get-DcsPool -Server '{0}' -Pool '{1}' ; Start-Sleep 10; $GetDiskPool; ", EscapeSingleQuoted(specifiedServer.Get<string>(context)), EscapeSingleQuoted(specifiedDiskPool.Get<string>(context)));
                    // The pool object is piped into the counter cmdlet, and the counter object is
                    // written out as well. With both pauses, each run takes at least 20 seconds.
                    dcString += "$PerformanceDiskPools = $GetDiskPool | Get-DcsPerformanceCounter; Start-Sleep 10; $PerformanceDiskPools; ";

                    // Appending the disconnect text closes the session inside the same script run,
                    // after both queries.
                    dcString += connection.getDisconnectString();

                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(dcString);

                    // Invoke runs the whole script synchronously. It returns every object written
                    // to the pipeline by the connect, query and disconnect parts alike, and the
                    // loop below must sort through all of them.
                    var psOutput = ps.Invoke();

                    ps.Runspace.Close();
                    ps.Dispose();

                    Collection<string> outputCollection = new Collection<string>();

                    // Objects are handled in pipeline order. If several objects match the same
                    // branch, later ones overwrite the values taken from earlier ones.
                    foreach (PSObject pipeLineObject in psOutput)
                    {
                        // The id test trims the property name and ignores case. An object with an
                        // Id property is treated as the pool, and every object without one is sent
                        // to the counter branch.
                        if (pipeLineObject.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            // FirstOrDefault gives null when no match exists. The Any test above
                            // guarantees one, so poolId holds the pool's id as text.
                            poolId = pipeLineObject.Properties.Where(x => x.Name.Trim().ToLower().Equals("id"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();
                            
                            // Each pool property with a non-null value is added as a "Name :
                            // Value" line, for example "Alias : Pool1". Properties whose value is
                            // null are left out of Output.
                            foreach (PSPropertyInfo iProp in pipeLineObject.Properties) {
                                if (iProp.Value != null)
                                {
                                    outputCollection.Add(iProp.Name + " : " + iProp.Value.ToString());
                                }
                            }
                        }
                        else 
                        {
                            // The counter names are matched exactly after trimming, with case
                            // counted. Any property that is missing yields null for its value, and
                            // null fails the IsNullOrEmpty check below.
                            bytesAvailable = pipeLineObject.Properties.Where(x => x.Name.Trim().Equals("BytesAvailable"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();
                            mrwt = pipeLineObject.Properties.Where(x => x.Name.Trim().Equals("MaxReadWriteTime"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();   
                            percentAllocated = pipeLineObject.Properties.Where(x => x.Name.Trim().Equals("PercentAllocated"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();     
                            bytesTotal = pipeLineObject.Properties.Where(x => x.Name.Trim().Equals("BytesTotal"))
                                .Select(x => x.Value.ToString())
                                .FirstOrDefault();     
                        }
                    }

                    // When the pool or its counters were not returned, this throws. The exception
                    // is caught by the handler below, so its message reaches tracking wrapped in
                    // the standard error text. BytesTotal is not part of this check and can be
                    // output empty.
                    if (string.IsNullOrEmpty(poolId) || string.IsNullOrEmpty(bytesAvailable) || string.IsNullOrEmpty(mrwt) || string.IsNullOrEmpty(percentAllocated))
                    {
                        throw (new Exception("The specified Disk Pool could not be found"));
                    }

                    // The outputs are set only after the check passes. After a failure that does
                    // not rethrow, none of them are written.
                    Output.Set(context, outputCollection);
                    OutputId.Set(context, poolId);
                    BytesAvailable.Set(context, bytesAvailable);
                    PercentAllocated.Set(context, percentAllocated);
                    MaxReadWriteTime.Set(context, mrwt);
                    BytesTotal.Set(context, bytesTotal);

                    // Tracking records each scalar output under a fixed key. The full property
                    // list in Output is not tracked.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Id", poolId, context);
                        TrackData("BytesAvailable", bytesAvailable, context);
                        TrackData("MaxReadWriteTime", mrwt, context);
                        TrackData("PercentAllocated", percentAllocated, context);
                        TrackData("BytesTotal", bytesTotal, context);
                    }
                }
                catch (Exception e)
                {
                    // The message carries the exception text and, when one exists, the full text
                    // of the inner exception. An example is: An error has occurred. The error is
                    // "The specified Disk Pool could not be found".
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // track the error
                    TrackData("", errorMessage, context);

                    // With StopOnError set to anything but "Yes", the error is only tracked, and
                    // the workflow continues as though the activity had completed.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(errorMessage));
                    }
                }
            }
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            // Null passes through unchanged, and string.Format renders it as nothing, so the
            // script receives ''. Any other value has its single quotes doubled, so it cannot end
            // the quoted string early.
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }
    }
}
