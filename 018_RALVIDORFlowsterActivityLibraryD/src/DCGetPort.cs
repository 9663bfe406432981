/*
 * Wraps one port lookup as a workflow activity. It decrypts the stored connection script, appends
 * a Get-DcsPort call and a script that reads the role and first portal address, and then appends
 * the disconnect script, running all of it in one PowerShell pipeline. The returned objects are
 * sorted into port records, whose non-empty properties become "Name : Value" lines and supply
 * Alias and ServerId, and into "Role:" or "IpAddress:" text lines that are split at the colon. The
 * outputs are set only when at least one line contains "Id". Failures are tracked and rethrown
 * only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using System.Collections.ObjectModel;
using System.Linq;
using DatacorePortTypeEditor = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DatacorePortTypeEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Activity that returns the full property list of one SCSI port plus four single values picked
    /// from it. Execute does all the work and leaves every output unset unless Enabled is "Yes".
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Port")]
    [CustomDescriptionAttribute("Gets the port data for SCSI ports from the specified DataCore account")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DCGetPortDesigner))]

    public sealed class DCGetPort : RALVIDORActivityBase
    {
        #region Argument Definitions


        //-------------Inputs---------------//

        /// <summary>
        /// DataCore Connection  Argument
        /// </summary>

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<object> session { get; set; }
        /// <summary>
        /// Port  Argument
        /// </summary>

        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the ScsiPortData name or ID that identifies a port. To resolve by name, it must be unique to the server group")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> Port { get; set; }

        /// <summary>
        /// Port Type DropdownList Argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port Type")]
        [Description("Specify the type of SCSI port. Valid values are 'iSCSI' or 'FibreChannel'. If one or more types are specified, only data for those port types will be returned. If not specified, data for all types will be returned")]
        [Editor(typeof(DatacorePortTypeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]

        public string PortType { get; set; }

        ///----------------------Output------------------------///
        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the ScsiPort")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }


        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Role")]
        [Description("Outputs the role of the specified Port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Role { get; set; }

        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output IpAddress")]
        [Description("Outputs the IP address of the specified Port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> IpAddress { get; set; }

        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Alias")]
        [Description("Outputs the alias name of the specified Port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Alias { get; set; }

        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ServerId")]
        [Description("Outputs the server id for the specified Port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ServerId { get; set; }
        #endregion

        /// <summary>
        /// Sets a FibreChannel type filter by default, so a new activity sends -Type unless the
        /// designer switches it to None.
        /// </summary>
        public DCGetPort()
        {
            PortType = DatacorePortTypeEditor.PortType.FibreChannel.ToString();

        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Null passes through unchanged, and string.Format then inserts it as empty text.
            // Other values have their single quotes doubled by the PowerShell code-generation
            // helper, so a name such as O'Brien stays inside the quoted argument.
            return value == null ? null : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        /// <summary>
        /// When implemented in a derived class, executes the activity logic.
        /// </summary>
        /// <param name="context">The execution context in which the activity executes.</param>
        /// <exception cref="System.ArgumentNullException">The <paramref name="context" /> parameter is null.</exception>
        protected override void Execute(NativeActivityContext context)
        {
           
            // Check the Enabled variable
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Every failure below, including the not-found case thrown on purpose, ends in the
                // catch block, where StopOnError decides whether the workflow fails.
                try
                { 
                    // These start empty so that fields the script never reports still give empty
                    // outputs, not null ones.
                    string role = string.Empty;
                    string alias = string.Empty;
                    string ipAddress = string.Empty;
                    string serverId = string.Empty;
                    // The input is typed as object, so anything other than a connection object
                    // fails this cast and goes to the catch block.
                    var dcConnection = (DataCoreConnection)session.Get(context);
                    // The connection object holds the connect script only in encrypted form, and
                    // decrypting it gives the start of the script that the commands below are
                    // appended to.
                    var passphrase1 = Decrypt.TripleDES(@dcConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The comparison is exact and case-sensitive, so only the editor's "None" text
                    // removes the type filter.
                    if (PortType.Equals(DatacorePortTypeEditor.PortType.None.ToString()))
                    {
                        // Without a type filter, Get-DcsPort matches the port by name or ID alone,
                        // and $GetPort is echoed so that its objects reach psOutput.
                        passphrase1 += string.Format(" $GetPort = Get-DcsPort  -Port '{0}' ; $GetPort; ", EscapeQuotes(Port.Get(context)));
                    }
                    else
                    {
                        // Both values are quoted and escaped, for example -Type 'iSCSI' -Port
                        // 'Port 1'.
                        passphrase1 += string.Format(" $GetPort = Get-DcsPort -Type '{0}' -Port '{1}' ; $GetPort;  ", EscapeQuotes(PortType), EscapeQuotes(Port.Get(context)));
                    }
                    passphrase1 += " $Role= $GetPort.ServerPortProperties.Role.ToString() ; \"Role:\"+$Role; $IpAdd =  $GetPort.PortConfigInfo.PortalsConfig[0].Address.ToString(); \"IpAddress:\" + $IpAdd;";
                    // The disconnect script goes last, so the session is closed within the same
                    // invocation that used it.
                    passphrase1 += @dcConnection.getDisconnectString();
                    var resultps = PowerShell.Create();
                    resultps.AddScript(passphrase1);

                    // A terminating script error makes Invoke throw, which leads to the catch
                    // block. Everything the combined script writes, including the connect and
                    // disconnect parts, ends up in this collection.
                    Collection<PSObject> psOutput = resultps.Invoke();
                    // The runspace that PowerShell.Create made is closed before the instance is
                    // disposed, and this is skipped if Invoke throws.
                    resultps.Runspace.Close();
                    resultps.Dispose();
                    var result = new Collection<string>();
                    foreach (var item in psOutput)
                    {
                        // A property named "id" in any case, after trimming, marks the item as a
                        // port record and not one of the text lines. When several records come
                        // back, later ones overwrite alias and serverId, while result gathers
                        // lines from all of them.
                        if (item.Properties.Any(psPropertyInfo => psPropertyInfo.Name.Trim().ToLower().Equals("id")))
                        {
                            // These lookups match "Alias" and "HostId" case-sensitively, and
                            // FirstOrDefault gives null when a property is absent.
                            alias = item.Properties.Where(x => x.Name.Equals("Alias")).Select(x => x.Value.ToString()).FirstOrDefault();
                            serverId = item.Properties.Where(x => x.Name.Equals("HostId")).Select(x => x.Value.ToString()).FirstOrDefault();
                            // A missing Alias or HostId becomes empty text.
                            alias = alias == null ? string.Empty : alias;
                            serverId = serverId == null ? string.Empty : serverId;
                            foreach (var prop in item.Properties)
                            {
                                // Null or empty property values are left out, so the Output lines
                                // hold only populated fields, each in the form "Name : Value".
                                if (prop.Value != null && !string.IsNullOrEmpty(prop.Value.ToString()))
                                {
                                    result.Add(prop.Name + " : " + prop.Value);
                                }
                            }
                        }
                        else if (item.BaseObject.ToString().Contains("Role"))
                        {
                            // The local array is scoped to this block, so Role.Set further down
                            // still refers to the output argument. Splitting "Role:Frontend" at
                            // ':' gives ["Role", "Frontend"].
                            string[] Role = item.BaseObject.ToString().Split(':');

                            // A line with no colon gives a single-element array, and role then
                            // becomes empty.
                            role =  Role.Count() > 1 ? Role[1] : String.Empty;
                        }
                        // This second test is separate from the if/else above and runs again for
                        // every item, so it also checks the Role line. Only items without an id
                        // property and with "IpAddress" in their text are split here, and
                        // ipAddress gets the part after the first colon.
                        if (!item.Properties.Any(psPropertyInfo => psPropertyInfo.Name.Trim().ToLower().Equals("id")) && item.BaseObject.ToString().Contains("IpAddress"))
                        {
                            string[] IpAdd = item.BaseObject.ToString().Split(':');
                            ipAddress = IpAdd.Count() > 1 ? IpAdd[1] : String.Empty;
                        }
                    }
                    // The check is a case-sensitive substring test on the result lines, so "Id :
                    // …" or "HostId : …" counts as found. With no port records, result is empty
                    // and the throw fires.
                    if (!result.Any(x => x.Contains("Id")))
                    {
                        throw new Exception("The specified Port could not be found");
                    }
                    // The outputs are set only after the not-found check passes, so a failed
                    // lookup leaves them all unassigned.
                    Output.Set(context, result);
                    Role.Set(context, role);
                    Alias.Set(context, alias);
                    IpAddress.Set(context, ipAddress);
                    ServerId.Set(context, serverId);

                    // Tracking happens only after every output is set. For example, the line
                    // "Alias : Disk1" gives the key "Alias " and the value " Disk1".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var trackedVariable in result)
                        {
                            // Only the text before the first colon is the key, and Substring keeps
                            // the rest of the line, so values that contain colons come through
                            // whole.
                            var trackedKey = trackedVariable.Split(':')[0];
                            TrackData(trackedKey, trackedVariable.Substring(trackedKey.Length + 1), context);
                        }
                        // The four single outputs are tracked under fixed keys after the
                        // per-property lines.
                        TrackData("OutputRole", role, context);
                        TrackData("OutputAlias", alias, context);
                        TrackData("OutputIpAddress", ipAddress, context);
                        TrackData("OutputServerID", serverId, context);

                    }
                }
                catch (Exception e)
                {
                    // Builds one message for tracking and rethrowing that includes the inner
                    // exception's full text when there is one.
                    var error = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException + "\"";
                    }
                    // An empty key records the error as a general entry, not under a named output.
                    TrackData("", error, context);
                    // When StopOnError is not "Yes", the error is only tracked and the activity
                    // completes with its outputs unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
