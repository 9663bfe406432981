/*
 * Registers a port with a client through the Register-DcsClientPort cmdlet, appended to the
 * decrypted connect script and followed by the disconnect script in one PowerShell invocation.
 * Returned objects that have an "id" property are turned into tracked "Name : Value" lines, and
 * the last such id becomes OutputId. If no id appears, OutputStatus is set to false and an error
 * is raised. Otherwise the status, lines and id are set together.
 */
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Language;
using ADMDatacorePortTypeEditor = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DatacorePortTypeEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Activity with required client and port inputs, an optional port type, and three outputs: the
    /// registered port's properties, a success flag and the port id.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Register Host")]
    [CustomDescriptionAttribute("Registers a port to a client")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DCRegisterHostDesigner))]
    public sealed class DCRegisterHost : RALVIDORActivityBase
    {
        #region Argument Definitions


        //------------Inputs----------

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
        /// Client variable
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Client")]
        [Description("Enter the Name or ID of the client. The client must be registered and exist in the configuration")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Client { get; set; }


        /// <summary>
        /// Port  Argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the ScsiPortData object, name (IQN or WWN), ID, or address that identifies the port to register. If the port is not known to the server, it will be added. If providing an IQN as the value, all letters must be lowercase")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Port { get; set; }

        /// <summary>
        /// port  PortType Argument
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port Type")]
        [Description("Select the port type")]
        [Editor(typeof(ADMDatacorePortTypeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string PortType { get; set; }


        ///----------------------Output------------------------///
        /// <summary>
        /// Output  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the ScsiPortData, object that describes a SCSI port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// OutputStatus  Read-Only Variable if pass True else False
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the register status")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Output Id  Read-Only Variable
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        [Description("Outputs the ID of the registered port")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputId { get; set; }

        #endregion

        /// <summary>
        /// Defaults to FibreChannel, so -PortType is passed unless the designer picks None.
        /// </summary>
        public DCRegisterHost()
        {
            PortType = ADMDatacorePortTypeEditor.PortType.FibreChannel.ToString();
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Used for Port and Client, which are placed inside single quotes. Doubling embedded
            // quotes keeps each value a single argument.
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
                // A failure at any step, including the deliberate not-found throw, is handled by
                // the catch block and StopOnError.
                try
                {
                    // Starts as false, so the failure path can report false before throwing.
                    bool status = false;
                    string id = string.Empty;
                    // The session input must be a connection object, or the cast throws into the
                    // catch block.
                    var dcConnection = (DataCoreConnection) session.Get(context);
                    // Decrypts the stored connect script so the registration command can be
                    // appended to it.
                    var passphrase = Decrypt.TripleDES(@dcConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // A case-sensitive match on the literal "None" drops the -PortType argument
                    // and leaves the cmdlet to resolve the type itself.
                    if (PortType == "None")
                    {
                        passphrase +=string.Format("Register-DcsClientPort -Port '{0}' -Client '{1}' ;",EscapeQuotes(Port.Get(context)),EscapeQuotes(Client.Get(context)));
                    }
                    else
                    {
                        // Unlike Port and Client, PortType goes in as a bare unquoted token, for
                        // example -PortType FibreChannel.
                        passphrase += string.Format("Register-DcsClientPort -Port '{0}' -PortType {1} -Client '{2}' ;", EscapeQuotes(Port.Get(context)), PortType, EscapeQuotes(Client.Get(context)));
                    }
                    // The disconnect script runs last, in the same invocation as the registration.
                    passphrase += @dcConnection.getDisconnectString();
                    var resultPowershell = PowerShell.Create();
                    resultPowershell.AddScript(passphrase);

                    // Terminating errors from the cmdlet or the connection scripts make Invoke
                    // throw, which leads to the catch block.
                    Collection<PSObject> psOutput = resultPowershell.Invoke();
                    // The PowerShell instance and its runspace are released before the results are
                    // read, which is possible because psOutput is already fully collected.
                    resultPowershell.Runspace.Close();
                    resultPowershell.Dispose();
                    var result = new Collection<string>();
                    foreach (var item in psOutput)
                    {
                        // Only objects with an "id" property in any case contribute, so plain text
                        // written by the connect or disconnect script is ignored.
                        if (item.Properties.Any(psPropertyInfo => psPropertyInfo.Name.Trim().ToLower().Equals("id")))
                        {
                            // Reads the same case-insensitive "id" property, and a later matching
                            // object overwrites the id from an earlier one.
                            id = item.Properties.Where(x => x.Name.Trim().ToLower().Equals("id")).Select(x => x.Value.ToString()).FirstOrDefault();
                            foreach (var prop in item.Properties)
                            {
                                if (prop.Value != null && !string.IsNullOrEmpty(prop.Value.ToString()))
                                {
                                    // Each property is tracked here whether or not TrackOutputs is
                                    // "Yes". With "Yes", the same pairs are tracked again below
                                    // from the result lines.
                                    TrackData(prop.Name, prop.Value.ToString(), context);
                                    result.Add(prop.Name + " : " + prop.Value);
                                }
                            }
                        }
                    }
                    // An empty id means no registered port object came back, either because
                    // nothing matched or because the id value was empty.
                    if (string.IsNullOrEmpty(id))
                    {
                        // Only OutputStatus is set on this path. Output and OutputId stay
                        // unassigned, and status is false.
                        OutputStatus.Set(context, status);
                        // Caught just below, where it is tracked and rethrown only if StopOnError
                        // is "Yes".
                        throw new Exception("The specified client could not be found");
                    }
                    // Reaching this point means an id was found, so the status flips to true
                    // before all three outputs are set together.
                    status = true;

                    OutputStatus.Set(context, status);
                    Output.Set(context, result);
                    OutputId.Set(context, id);

                    // For the line "Id : 12", the key becomes "Id " and the value " 12".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var trackedVariable in result)
                        {
                            // Only the text before the first colon is used as the key. Substring
                            // keeps the rest, so a value containing colons is tracked whole.
                            var trackedKey = trackedVariable.Split(':')[0];
                            TrackData(trackedKey, trackedVariable.Substring(trackedKey.Length + 1), context);
                        }
                        // The id and the status are tracked under fixed display names after the
                        // per-property lines.
                        TrackData("Output ID", id, context);
                        TrackData("Output Status", status.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // Builds the message from the exception and adds the inner exception's full
                    // text when it has any.
                    var error = "An error has occurred. The error is \"" + e.Message + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException + "\"";
                    }
                    // The error is always recorded, under an empty key, before the StopOnError
                    // decision.
                    TrackData("", error, context);
                    // When StopOnError is not "Yes", the error is swallowed. The workflow then
                    // continues with at most OutputStatus set to false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
