/*
 * Looks up one physical disk on a named server through DataCore PowerShell and exposes the disk's
 * properties, size and free space as workflow outputs. Execute builds a single script in a fixed
 * order: the decrypted connection text from the session object, then the Get-DcsPhysicalDisk query
 * with escaped server and disk names, then the connection's disconnect text. It runs the script in
 * a new PowerShell instance. Result objects that carry a Size property are flattened into "Name :
 * Value" lines, and byte counts are converted to gigabytes. Errors are tracked, and they are
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Workflow activity whose designer, icon and toolbox path come from these attributes; all
    /// run-time work happens in Execute.
    /// </summary>
    [Designer(typeof(DCGetPhysicalDiskDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Physical Disk")]
    [CustomDescription("Gets the data for the physical disk from the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    public sealed class DCGetPhysicalDisk : RALVIDORActivityBase
    {
        public DCGetPhysicalDisk()
            : base()
        {
        }

        /// <summary>
        /// Must hold a DataCoreConnection at run time, because Execute casts it directly; any other
        /// object type ends in an InvalidCastException that the catch block handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Server HostName")]
        [Description("Enter the server HostName from the specified DataCore account")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Physical Disk Name")]
        [Description("Enter the name of the Physical Disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedDisk
        {
            get;
            set;
        }

        /// <summary>
        /// Receives one line per non-null property of every result object that has a Size property.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the specified physical disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Size")]
        [Description("Outputs the size of the specified physical disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Size
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("FreeSpace")]
        [Description("Outputs the free space for the specified physical disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> FreeSpace
        {
            get;
            set;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a PowerShell single-quoted literal, for
        /// example O'Neil becomes O''Neil; null becomes the empty string, so the script gets ''.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return value == null ? string.Empty : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing runs and every output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Both start empty so that the check after the loop can tell whether any disk
                    // object was matched.
                    String size = String.Empty;
                    String freeSpace = String.Empty;
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);

                    // The decrypted connection text opens the script, so the query that follows
                    // runs in the session it sets up.
                    string script = Decrypt.TripleDES(dataCoreConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The trailing $PhysicalDisk writes the object to the pipeline, which is what
                    // makes Invoke return it.
                    script += string.Format("$PhysicalDisk = Get-DcsPhysicalDisk -Server '{0}' -Disk '{1}' ; $PhysicalDisk;", EscapeQuoted(specifiedServer.Get(context)), EscapeQuoted(specifiedDisk.Get(context)));

                    // The disconnect text goes last so the session closes within the same script
                    // run, after the query.
                    script += dataCoreConnection.getDisconnectString();

                    // Each execution uses a fresh instance; the returned PSObjects are already in
                    // the collection before the runspace is closed and disposed.
                    PowerShell powerShellInstance = PowerShell.Create();
                    powerShellInstance.AddScript(script);
                    Collection<PSObject> result = powerShellInstance.Invoke();
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();

                    Collection<String> resultAsString = new Collection<string>();
                    foreach (PSObject obj in result)
                    {
                        // Pipeline output without a Size property is ignored. If several objects
                        // match, size and freeSpace keep the last one's values, while Output
                        // collects lines from all of them.
                        if (obj.Properties.Any(x => x.Name.Equals("Size")))
                        {
                            size = obj.Properties.Where(x => x.Name.Equals("Size")).Select(x => x.Value.ToString()).FirstOrDefault();
                            freeSpace = obj.Properties.Where(x => x.Name.Equals("FreeSpace")).Select(x => x.Value.ToString()).FirstOrDefault();

                            // A " B" suffix marks a byte count. For example, "2147483648 B" splits
                            // to 2147483648, which divided by 1073741824 (1024³) gives 2, so the
                            // value becomes "2 GB"; "1610612736 B" becomes "1.5 GB". Values
                            // without the suffix pass through unchanged.
                            if (size.Contains(" B"))
                            {
                                double tempValue = Convert.ToDouble(size.Split(' ')[0]) / 1073741824;
                                tempValue = Math.Round(tempValue, 2);
                                size = (tempValue).ToString() + " GB";
                            }

                            // Free space gets the same byte-to-gigabyte conversion, rounded to two
                            // decimals.
                            if (freeSpace.Contains(" B"))
                            {
                                double tempValue = Convert.ToDouble(freeSpace.Split(' ')[0]) / 1073741824;
                                tempValue = Math.Round(tempValue, 2);
                                freeSpace = (tempValue).ToString() + " GB";
                            }

                            foreach (PSPropertyInfo info in obj.Properties)
                            {
                                if (info.Value != null)
                                {
                                    resultAsString.Add(info.Name + " : " + info.Value.ToString());
                                }
                            }
                        }
                    }

                    // An empty value means no matching object was found, or it lacked FreeSpace.
                    // Throwing routes this case through the same catch block as any other failure.
                    if (String.IsNullOrEmpty(size) || String.IsNullOrEmpty(freeSpace))
                    {
                        throw new Exception("The specified physical disk could not be found");
                    }

                    // Outputs are set only after a disk was found, so on any failure they stay
                    // unset.
                    Output.Set(context, resultAsString);
                    Size.Set(context, size);
                    FreeSpace.Set(context, freeSpace);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Size", size, context);
                        TrackData("FreeSpace", freeSpace, context);
                    }
                }
                catch (Exception ex)
                {
                    // The original message is wrapped, and the inner exception's full ToString
                    // text (message plus stack trace) is appended when present.
                    String tmpErrorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        tmpErrorMsg = tmpErrorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked even when the workflow continues.
                    TrackData("", tmpErrorMsg, context);

                    // With StopOnError set to Yes, a new exception carrying the combined text
                    // faults the workflow; otherwise the activity completes with its outputs
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(tmpErrorMsg);
                    }
                }
            }
        }
    }
}
