/*
 * Reads one client host from a DataCore server and exposes it as workflow outputs. Execute builds
 * a single script and runs it in a new PowerShell instance. The script is the connection's
 * decrypted prefix, a Get-DcsClient call whose result is stored and echoed, and the disconnect
 * text. Rows with an Id are flattened into "name : value" lines, and two flags are also taken out
 * of them and converted to booleans. When either flag is missing, the client is reported as not
 * found. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.IO;
using System.Activities;
using System.ComponentModel;
using System.Activities.Validation;
using System.Activities.Statements;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Toolbox;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Collections.ObjectModel;
using System.Linq;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Client")]
    [CustomDescription("Gets the data for a specific client from the specified DataCore account")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCGetClientDesigner))]

    public sealed class DCGetClient : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<System.Object> session { get; set; }

        /// <summary>
        /// Passed as a quoted string, so a name or an ID given as text reaches the cmdlet as a
        /// literal.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Client")]
        [Description("Enter the ClientHostData object, name, or ID that identifies a client")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> Client { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the client host")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        /// Set only when the client's MpioCapable property is present and parses as a boolean.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("MpioCapable")]
        [Description("Outputs the MpioCapable value of the specified client")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> MpioCapable { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("AluaSupport")]
        [Description("Outputs the AluaSupport value of the specified client")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> AluaSupport { get; set; }

        public DCGetClient()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs and no outputs are set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
		            string strMpioCapable =  string.Empty;
		            string strAluaSupport = string.Empty;
                    Collection<string> output = new Collection<string>();
                    Collection<PSObject> OutObj = new Collection<PSObject>();
                    DataCoreConnection Connection = (DataCoreConnection)session.Get(context);
                    string command = Decrypt.TripleDES(Connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // Storing the result in $GetClient and then writing $GetClient on its own
                    // makes the client object part of the script's output, which Invoke returns.
                    // Quotes in the input are doubled for the single-quoted literal.
                    command += string.Format(" $GetClient =  Get-DcsClient -Client '{0}'; $GetClient; ", (Client.Get(context) ?? "").Replace("'", "''"));
                    command += Connection.getDisconnectString();

                    // The instance is disposed before the rows are read; OutObj already holds all
                    // returned objects.
                    PowerShell myPowerShellInstance = PowerShell.Create();
                    myPowerShellInstance.AddScript(command);
                    OutObj = myPowerShellInstance.Invoke();
                    myPowerShellInstance.Runspace.Close();
                    myPowerShellInstance.Dispose();


                    foreach (PSObject OutRow in OutObj)
                    {
                        // Make sure there is at lease one item in the output
                        // And make sure the there is an ID element in it meaning it is not an airy message
                        // like The name "Port2:50:1C:04:22:20:05" is already in use
                        // The id element seems to work for all commands to we shouldn't have to worry about null references.
                        if (OutRow.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
			                // These lookups use exact, case-sensitive names, unlike the
			                // case-insensitive Id test. If several rows have an Id, later rows
			                // overwrite both strings, while output keeps lines from all of them.
			                strMpioCapable = OutRow.Properties.Where(x => x.Name.Equals("MpioCapable")).Select(x => x.Value.ToString()).FirstOrDefault();
			                strAluaSupport = OutRow.Properties.Where(x => x.Name.Equals("AluaSupport")).Select(x => x.Value.ToString()).FirstOrDefault();
                            foreach (PSPropertyInfo OutProp in OutRow.Properties)
                            {
                                if (OutProp.Value != null)
                                {
                                    output.Add(OutProp.Name + " : " + OutProp.Value.ToString());
                                }
                            }
                        }
                    }
		            // This covers both an empty result and rows that lack either property; an
		            // empty property string counts as missing too.
		            if (string.IsNullOrEmpty(strMpioCapable) || string.IsNullOrEmpty(strAluaSupport))
                        throw new Exception("The specified client could not be found");
                    Output.Set(context, output); // the whole thing
		            // Convert.ToBoolean accepts "True" or "False" in any case. Any other text
		            // throws into the catch block, after Output has already been set.
		            MpioCapable.Set(context, Convert.ToBoolean(strMpioCapable)); // MpioCapable
		            AluaSupport.Set(context, Convert.ToBoolean(strAluaSupport)); // AluaSupport

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each line splits at its first colon into name and remainder, for example
                        // "MpioCapable : True" gives "MpioCapable " and " True".
                        foreach (string sString in output)
                        {
                            string[] strName = sString.Split(':');
                            TrackData(strName[0], sString.Substring(strName[0].Length + 1), context);
                        }
                        // A marker entry with an empty value separates the flattened lines from
                        // the two flag values that follow it.
                        TrackData("Separate output ", "", context);
                        TrackData("MpioCapable", strMpioCapable, context);
                        TrackData("AluaSupport", strAluaSupport, context);
                    }
                }
                catch (Exception x)
                {
                    // The exception text, plus the inner exception when present, is tracked under
                    // an empty name. Without StopOnError the activity ends normally, and outputs
                    // may be partly set or not set at all.
                    string s = "An error has occurred. The error is \"" + x.Message.ToString() + "\"";
                    if (x.InnerException != null && x.InnerException.ToString().Length > 0)
                        s += "\nAdditional error info: \"" + x.InnerException.ToString() + "\"";
                    TrackData("", s, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(s);
                }
        }
    }
}
