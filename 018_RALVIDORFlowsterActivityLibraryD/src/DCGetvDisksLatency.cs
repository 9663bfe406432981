/*
 * Defines a workflow activity that lists the virtual disks of one storage server, with a latency
 * value for each taken from its performance counters. Execute decrypts a connection script held by
 * the incoming connection object, then appends a generated PowerShell script and that object's
 * disconnect text, and runs it all in one new PowerShell instance. The script returns an object
 * whose dict property holds name-to-latency pairs. Execute copies these pairs into a list, sorts
 * it by the latency text, and writes the list and its size to the two outputs. Failures are
 * recorded through TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using System.Management.Automation.Runspaces;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get vDisks Latency")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Gets all the vDisks with the Latencies for the specified DataCore account")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(DCGetvDisksLatencyDesigner))]
    public sealed class DCGetvDisksLatency : RALVIDORActivityBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DCGetvDisksLatency()
        {
            // New activities default to ascending order and shared mode. Both are stored as the
            // enum names "Ascending" and "True", which are the exact strings Execute compares
            // against later.
            orderByDirection = Common.ActivityLibrary.ParameterEditors.SortDirectionEditor.SortDirection.Ascending.ToString();
            InSharedMode = Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Must hold a DataCoreConnection at run time. Execute casts it directly, so any other
        /// object makes the cast throw and ends in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Used in every -Server argument of the script. A null value is sent as an empty string.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the name or the ID that identifies the Server")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer { get; set; }

        /// <summary>
        /// Read at run time. Execute sorts ascending only when this is exactly "Ascending".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.SortDirectionEditor), typeof(ExtendedPropertyValueEditor))]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        public InArgument<string> orderByDirection { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time. Only the exact
        /// text "True" turns on the pool loop in the generated script.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("InSharedMode")]
        [Description("Specify whether the InSharedMode attribute should be only true")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string InSharedMode { get; set; }

        /// <summary>
        /// Pairs of storage name and latency text in sorted order. This is set only when Execute
        /// gets through the try block.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the vDisk names and latency values")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Number of pairs in Output after blank names are dropped, which can be lower than the
        /// number of disks the script saw.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("vDisks Count")]
        [Description("Outputs the number of vDisks found for the specified server")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Count { get; set; }

        /// <summary>
        /// Main functionality
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // When the activity is disabled it does nothing, and both outputs stay unset.
            if (base.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection connDC = (DataCoreConnection)session.Get(context);
                    bool usePool = InSharedMode == Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? true : false;
                    // In shared mode each Get-DcsLogicalDisk call is limited to the pool at index
                    // $i of the outer loop built below. Otherwise the -Pool argument is left out
                    // and the disk query runs once.
                    string usePoolAdd = usePool == true ? "-Pool $GetDiskPools[$i]" : "";

                    // The connection object supplies an encrypted script prefix, which is
                    // decrypted with a key from Globals. Everything appended below runs after it
                    // in the same PowerShell session.
                    string script = Decrypt.TripleDES(connDC.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    script += "$hash = @{}; ";

                    if (usePool == true)
                    {
                        // Single quotes in the server value are doubled so it stays one PowerShell
                        // literal: O'Brien becomes 'O''Brien'. The pool loop opened on the next
                        // line is closed only after the disk loop.
                        script += string.Format("$GetDiskPools = Get-DcsPool -Server '{0}' -Shared; Start-Sleep 4; ", (specifiedServer.Get(context) ?? string.Empty).Replace("'", "''"));
                        script += "$NrPools=$GetDiskPools.Count; for ($i=0; $i-lt $NrPools; $i++){ ";
                    }

                    script += string.Format("$GetVDisks = Get-DcsLogicalDisk -Server '{0}' {1}; Start-Sleep 4;", (specifiedServer.Get(context) ?? string.Empty).Replace("'", "''"), usePoolAdd);
                    // The [String[]] cast turns even a single returned name into a one-element
                    // array, so $GetvDisksNames[$j] lines up by index with $GetVDisks[$j].
                    script += "[String[]] $GetvDisksNames = $GetVDisks.StorageName; Start-Sleep 4;  $NrDisks = $GetVDisks.Count;";
                    // A generic dictionary keyed by storage name. Its Add method raises an error
                    // on a repeated name, and that error sets HadErrors.
                    script += "$drivers = New-Object 'System.Collections.Generic.Dictionary[String,String]';";
                    script += "for ($j=0; $j-lt $NrDisks; $j++)";
                    script += "{";

                    // Each disk is piped on its own to Get-DcsPerformanceCounter, and the
                    // counter's MaxReadTime becomes the latency value stored for that disk.
                    script += "$PerformanceDisk = $GetVDisks[$j]| Get-DcsPerformanceCounter; Start-Sleep 4;";
                    script += "$Latency = $PerformanceDisk.MaxReadTime;";
                    script += "$drivers.Add( $GetVDisksNames[$j], $Latency) ; ";

                    script += "}";


                    if (usePool == true)
                    {
                        script += "}";
                    }

                    // The dictionary is exposed as the dict property of one PSObject. The C# loop
                    // below looks for exactly that property name.
                    script += "$hash[\"dict\"] = $drivers;";
                    script += "$ReturnObj = New-Object PSObject -Property $hash; Start-Sleep 10;";
                    script += "$ReturnObj; ";
                    // The disconnect text runs after $ReturnObj has been emitted, so the result
                    // object is already in the output collection.
                    script += connDC.getDisconnectString();
                    // A new PowerShell instance is created for each run. HadErrors is read before
                    // the runspace is closed and the instance is disposed.
                    PowerShell psh = PowerShell.Create();
                    psh.AddScript(script);
                    Collection<PSObject> result = psh.Invoke();
                    var err = psh.HadErrors;
                    psh.Runspace.Close();
                    psh.Dispose();
                    // Any error record, including a non-terminating one, sets HadErrors. The
                    // thrown message always names the server, whatever the actual cause, and the
                    // collected results are not used.
                    if (err)
                    {
                        throw new Exception("The specified Server could not be found");
                    }

                    List<KeyValuePair<string, string>> arrayKvp = new List<KeyValuePair<string, string>> { };
                    foreach (PSObject item in result)
                    {
                        // The dictionary arrives wrapped in a PSObject, so its Count, Keys and
                        // Values are read as properties of that wrapper.
                        PSObject p1 = (PSObject)item.Properties["dict"].Value;
                        // A missing Count falls back to a boxed int 0, which unboxes cleanly in
                        // the loop condition and gives zero iterations.
                        object obj = p1.Properties["Count"].Value ?? 0;
                        Dictionary<string, string>.KeyCollection keyColl = (Dictionary<string, string>.KeyCollection)p1.Properties["Keys"].Value;
                        Dictionary<string, string>.ValueCollection valueColl = (Dictionary<string, string>.ValueCollection)p1.Properties["Values"].Value;
                        // The Keys and Values of one Dictionary enumerate in the same order, so
                        // index a pairs each name with its latency. ElementAt walks the collection
                        // again on every call.
                        for (int a = 0; a < (int)obj; a++)
                        {
                            // Entries whose name is null, empty or whitespace are skipped.
                            if (!string.IsNullOrWhiteSpace(keyColl.ElementAt(a)))
                            {
                                arrayKvp.Add(new KeyValuePair<string, string>(keyColl.ElementAt(a), valueColl.ElementAt(a)));
                            }
                        }
                    }

                    if (arrayKvp.Count != 0)
                    {
                        // Only the exact text "Ascending" sorts ascending; any other value, including
                        // null, sorts descending. Latencies are compared as text, not as numbers,
                        // so ascending puts "10" before "9".
                        if (orderByDirection.Get(context) == Flowster.Common.ActivityLibrary.ParameterEditors.SortDirectionEditor.SortDirection.Ascending.ToString())
                        {
                            arrayKvp = arrayKvp.OrderBy(x => x.Value).ToList();
                        }
                        else
                        {
                            arrayKvp = arrayKvp.OrderByDescending(x => x.Value).ToList();
                        }
                    }

                    // Both outputs are set even when the list is empty, giving an empty list and
                    // 0.
                    Output.Set(context, arrayKvp);
                    Count.Set(context, arrayKvp.Count);

                    if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < arrayKvp.Count; i++)
                        {
                            // Tracked entries are numbered from 1 in sorted order, as in vDisk[1],
                            // followed by one total entry.
                            base.TrackData("vDisk[" + (i + 1).ToString() + "]", string.Format("Name: {0}  Latency: {1}", arrayKvp[i].Key, arrayKvp[i].Value), context);
                        }
                        base.TrackData("vDisks count", arrayKvp.Count.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // Builds one message from the exception and, when present, the full text of
                    // its inner exception.
                    string s1 = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        s1 += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked. It is rethrown only when StopOnError is Yes.
                    // Otherwise the workflow continues, and Output and Count stay unset.
                    base.TrackData("", s1, context);
                    if (base.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(s1);
                    }
                }
            }
        }
    }
}
