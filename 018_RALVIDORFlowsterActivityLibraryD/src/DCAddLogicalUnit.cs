/*
 * Adds a virtual logical unit (a LUN path) for a logical disk by building and running a PowerShell
 * script in a workflow activity. The script has four parts, in this order: a command prefix
 * decrypted from the connection object, an Add-DcsVirtualLogicalUnit call built from the
 * activity's arguments, a line that emits the result, and the connection's disconnect string. Each
 * property of each returned object that has an "id" property becomes one "Name : Value" line in
 * Output. Failures are logged through TrackData and are rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Logical Unit")]
    [CustomDescription("Adds a mirror path for the specified logical disk on a server")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCAddLogicalUnitDesigner))]
    public sealed class DCAddLogicalUnit : RALVIDORActivityBase
    {
        /// <summary>
        /// The default for Mapping Type is the text of the Mirror value of
        /// DatacoreMappingTypeEditor's MappingType enum. The string is turned into a literal
        /// InArgument&lt;string&gt;.
        /// </summary>
        public DCAddLogicalUnit() : base()
        {
            MappingType = DatacoreMappingTypeEditor.MappingType.Mirror.ToString();
        }

        /// <summary>
        /// The value must be the connection object from the Connect To DataCore activity. Execute
        /// casts it to DataCoreConnection, so any other type fails the cast and the failure goes
        /// into the catch block.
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
        [DisplayName("Initiator Port")]
        [Description("Enter the Name, ID, or address of the Initiator Port. To uniquely identify a port by name, the initiator host must be specified")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InitiatorPort { get; set; }

        [Category("Parameters")]
        [DisplayName("Target Port")]
        [Description("Enter the Name, ID, or address of the target port. To resolve by name, it must be unique to the server group")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetPort { get; set; }

        /// <summary>
        /// This is the only parameter without RequiredArgument. When it is null or empty, Execute
        /// leaves the -TargetHost switch out of the script.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Target Machine")]
        [Description("Enter the Name or ID of the target machine. To resolve by name, it must be unique to the server group")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TargetMachine { get; set; }

        [Category("Parameters")]
        [DisplayName("Mapping Type")]
        [Description("Select the mapping type")]
        [Editor(typeof(DatacoreMappingTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        public InArgument<string> MappingType { get; set; }

        [Category("Parameters")]
        [DisplayName("Initiator Machine")]
        [Description("Enter the Name or ID of the Initiator Machine")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> InitiatorMachine { get; set; }

        [Category("Parameters")]
        [DisplayName("Logical Disk")]
        [Description("Enter the ID or caption that identifies the logical disk of the virtual disk on a server, or use the 'Output Logical Disk IDs' parameter from List Logical units activity to obtain the ID of the Logical Unit")]
        [RequiredArgument()]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LogicalDisk { get; set; }

        /// <summary>
        /// Each entry has the form "Name : Value". The entries come from the properties of every
        /// returned object that has an "id" property.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection containing information about the new LUN path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Escapes quote characters in a value so that it stays inside the single-quoted PowerShell
        /// literal it is placed in. A null or empty value is returned unchanged.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return string.IsNullOrEmpty(value) ? value : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        /// <summary>
        /// When Enabled is anything other than Yes, nothing runs and Output stays unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // For TargetMachine "SRV1" this gives "-TargetHost 'SRV1'". For an empty value
                    // it gives an empty string, so nothing is added to the command.
                    string targetMachine = string.IsNullOrEmpty(TargetMachine.Get(context)) ? string.Empty : string.Format("-TargetHost '{0}'", EscapeQuoted(TargetMachine.Get(context)));

                    RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection connection = (RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter.DataCoreConnection)session.Get(context);
                    // Decrypts the connection's stored script prefix with TripleDES. The key comes
                    // from Globals.
                    string commandString = Decrypt.TripleDES(connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Each argument is escaped and wrapped in single quotes. The trailing space
                    // keeps the optional -TargetHost switch, appended next, apart from the
                    // InitiatorHost value.
                    commandString += string.Format(" $vDisk = Add-DcsVirtualLogicalUnit -InitiatorPort '{0}' -TargetPort '{1}' -LogicalDisk '{2}' -MappingType '{3}' -InitiatorHost '{4}' ", EscapeQuoted(InitiatorPort.Get(context)), EscapeQuoted(TargetPort.Get(context)), EscapeQuoted(LogicalDisk.Get(context)), EscapeQuoted(MappingType.Get(context)), EscapeQuoted(InitiatorMachine.Get(context)));
                    commandString += targetMachine;
                    // "$vDisk;" writes the new unit to the pipeline before the disconnect string
                    // runs, so it appears in the results returned by Invoke.
                    commandString += "; $vDisk; " + connection.getDisconnectString();

                    PowerShell psEngine = PowerShell.Create();
                    psEngine.AddScript(commandString);

                    var result = psEngine.Invoke();
                    Collection<string> lValuesToReturn = new Collection<string>();

                    // The error flag is read before the runspace is closed and the engine is
                    // disposed.
                    bool errorsReturned = psEngine.HadErrors;
                    psEngine.Runspace.Close();
                    psEngine.Dispose();

                    if (errorsReturned)
                    {
                        // This exception is caught by the catch block below, which adds it to the
                        // log and may rethrow it.
                        throw new Exception("The Logical Unit could not be added");
                    }

                    foreach (PSObject PSObj in result)
                    {
                        // The property name is trimmed and lower-cased before the check, so "Id",
                        // "ID" or " id " also match. Objects without such a property are skipped.
                        if (PSObj.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            foreach (PSPropertyInfo info in PSObj.Properties)
                            {
                                // Properties whose value is null are left out, so the number of
                                // lines can differ from one object to the next.
                                if (info.Value != null)
                                {
                                    lValuesToReturn.Add(info.Name + " : " + info.Value.ToString());
                                }
                            }
                        }
                    }
                    Output.Set(context, lValuesToReturn);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string s in lValuesToReturn)
                        {
                            // For "Caption : Disk1", Property is "Caption " and the tracked value
                            // is " Disk1". The split is at the first colon only, so any later
                            // colons stay in the value.
                            string Property = s.Split(':')[0];
                            TrackData(Property, s.Substring(Property.Length + 1), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception, if present, is added in full, including its type and
                    // stack trace.
                    string StringError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        StringError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is logged under an empty key whether or not it is rethrown.
                    TrackData("", StringError, context);
                    // When StopOnError is not Yes, the activity ends normally and Output is left
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(StringError);
                    }
                }
            }
        }
    }
}
