/*
 * Looks up one DataCore virtual disk through PowerShell and exposes its details as workflow
 * outputs. Execute decrypts the script carried by the incoming DataCoreConnection and appends a
 * Get-DcsLogicalDisk call. That call is built from the server and vDisk arguments, each passed
 * through EscapeSingleQuotes, and the connection's disconnect script follows it, so the whole text
 * runs as one script. Returned objects that have an id property supply the storage name, the size
 * and a list of "name : value" lines. Any failure becomes a tracked message and is rethrown only
 * when StopOnError is Yes.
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
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get vDisk")]
    [CustomDescription("Gets the vDisk from a Disk Pool for the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetvDiskDesigner))]
    public sealed class DCGetvDisk : RALVIDORActivityBase
    {
        public DCGetvDisk()
            : base()
        { }

        #region Activity Parameters
        //REQUIRED PARAMETERS START//
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session
        { get; set; }

        /// <summary>
        /// Sent as the -Server argument inside single quotes after escaping; a null value
        /// concatenates as an empty string, giving -Server ''.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the name or the ID that identifies the Server for the vDisk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedServer
        { get; set; }

        /// <summary>
        /// Sent as the -VirtualDisk argument with the same quoting and escaping as the server.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk Name")]
        [Description("Enter the name of the Virtual Disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk
        { get; set; }

        /// <summary>
        /// Holds one "Name : Value" line per non-null property of every result object that has an
        /// id, in the order PowerShell returns them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection containing the vDisk details")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output
        { get; set; }

        /// <summary>
        /// Taken from the storagename property of the last result object with an id; it must be
        /// non-empty or Execute fails before any output is set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("StorageName")]
        [Description("Outputs the storage name for the specified Virtual Disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> StorageName
        { get; set; }

        /// <summary>
        /// Taken from the size property of the last result object with an id; like StorageName, it
        /// must be non-empty for any output to be set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Size")]
        [Description("Outputs the size of the specified Virtual Disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Size
        { get; set; }
        #endregion

        /// <summary>
        /// The execute function is where the C# activity is ran.
        /// NativeActivityContext context - Is the context used to get all the variable values when the activity is executed
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", the activity does nothing and leaves
            // every output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string storageName = string.Empty;
                    string size = string.Empty;
                    // The cast throws if the bound value is not a DataCoreConnection, and that
                    // exception is handled by the catch below like any other.
                    DataCoreConnection input = (DataCoreConnection)session.Get(context);
                    // The stored connection script is decrypted with TripleDES using the key from
                    // Globals, and it becomes the start of the script, so the connect commands run
                    // before the lookup.
                    string decrypted = Decrypt.TripleDES(input.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Example: server SSV1 and disk Disk 1 append " $GetvDisk = Get-DcsLogicalDisk
                    // -Server 'SSV1' -VirtualDisk 'Disk 1'; $GetvDisk; ". The second statement
                    // writes the result to the pipeline output.
                    decrypted += " $GetvDisk = Get-DcsLogicalDisk -Server '" + EscapeSingleQuotes(specifiedServer.Get(context)) + "' -VirtualDisk '" + EscapeSingleQuotes(specifiedVDisk.Get(context)) + "'; $GetvDisk; ";
                    // The disconnect commands go last, so the session is closed within the same
                    // script run.
                    decrypted += input.getDisconnectString();
                    PowerShell ps = PowerShell.Create();
                    ps.AddScript(decrypted);
                    Collection<PSObject> PSOutput = ps.Invoke();
                    // HadErrors is read before the runspace is closed and the instance disposed.
                    // Any error flagged during the run, including one from the connect or
                    // disconnect commands, is reported as a missing disk.
                    bool errorFound = ps.HadErrors;
                    ps.Runspace.Close();
                    ps.Dispose();
                    if (errorFound)
                    {
                        throw new Exception("The specified Virtual Disk could not be found");
                    }
                    else
                    {
                        Collection<string> finalOutput = new Collection<string>();
                        foreach (PSObject item in PSOutput)
                        {
                            // Only objects with a property named id, matched case-insensitively
                            // after trimming, are taken as disk entries; other pipeline output is
                            // skipped.
                            if ((item.Properties.Any<PSPropertyInfo>(x => x.Name.Trim().ToLower().Equals("id"))))
                            {
                                // FirstOrDefault yields null when the property is absent. Each
                                // matching object overwrites the earlier values, so with several
                                // matches the last one wins.
                                storageName = item.Properties.Where(x => x.Name.Trim().ToLower().Equals("storagename")).Select(x => x.Value.ToString()).FirstOrDefault();
                                size = item.Properties.Where(x => x.Name.Trim().ToLower().Equals("size")).Select(x => x.Value.ToString()).FirstOrDefault();
                                foreach (PSPropertyInfo property in item.Properties)
                                {
                                    // Null-valued properties are left out of the list rather than
                                    // written as empty lines.
                                    if ((property.Value != null))
                                    {
                                        finalOutput.Add(property.Name + " : " + property.Value.ToString());
                                    }
                                }
                            }
                        }
                        // This also fires when no returned object had an id, because both values
                        // then stay empty.
                        if (string.IsNullOrEmpty(storageName) || string.IsNullOrEmpty(size))
                        {
                            throw new Exception("The StorageName or Size parameter is not set for the specified virtual disk");
                        }
                        Output.Set(context, finalOutput);
                        StorageName.Set(context, storageName);
                        Size.Set(context, size);
                        // Tracking runs only after all three outputs have been set.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StorageName", storageName, context);
                            TrackData("Size", size, context);
                        }
                    }
                }
                catch (Exception ex)
               {
                   // The message includes the full ToString of any inner exception, not just its
                   // message.
                   string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                   if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                   {
                       errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                   }
                   // The message is tracked under an empty key; when StopOnError is not Yes, the
                   // exception ends here and the outputs stay unset.
                   TrackData("", errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Doubles every single-quote character so the value stays one literal inside a PowerShell
        /// single-quoted string. PowerShell also treats the typographic quotes U+2018, U+2019,
        /// U+201A and U+201B as single quotes, so each of those is doubled too. Example: O'Brien
        /// becomes O''Brien.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            // Null passes through unchanged; concatenated into the script, it then becomes an
            // empty string.
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''").Replace("\u2018", "\u2018\u2018").Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
        }
    }
}
