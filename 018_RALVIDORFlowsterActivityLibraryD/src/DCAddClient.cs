/*
 * Adds a client host on a DataCore server through PowerShell, as a workflow activity. Execute
 * builds one script and runs it in a new PowerShell instance. The script is the connection's
 * stored prefix passed through Decrypt.TripleDES, then an Add-DcsClient call with the quoted name
 * and type, then the connection's disconnect text. Only result objects that carry an Id property
 * are flattened into "name : value" lines for Output and optional tracking. Any failure is tracked
 * as text and rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Client")]
    [CustomDescription("Adds a client (host) to a server group configuration on a Datacore server")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCAddClientDesigner))]

    public sealed class DCAddClient : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so the designer can bind any value, but Execute casts it to
        /// DataCoreConnection, so any other value fails the cast and ends in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<System.Object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Client Name")]
        [Description("Enter the Name of the client to add")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; the constructor
        /// sets it to the name of the Esx value, and it is written into the script text as it
        /// stands.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Client Type")]
        [Description("Select the operating system of the client. For example, select 'Esx' if the client host is running VMware ESX")]
        [Editor(typeof(DatacoreClientTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string ClientType { get; set; }

        /// <summary>
        /// Left unset when no row with an Id comes back or when an error is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the new client host")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        public DCAddClient()
        {
            this.ClientType = DatacoreClientTypeEditor.ClientType.Esx.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing and sets no outputs.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    string command = "";
                    Collection<string> output = new Collection<string>();
                    Collection<PSObject> OutObj = new Collection<PSObject>();
                    DataCoreConnection Connection = (DataCoreConnection)session.Get(context);
                    // The cmdlet and the disconnect text are appended to this prefix so that all
                    // three run as one script in the same PowerShell session.
                    command = Decrypt.TripleDES(Connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // A null name becomes empty, and each single quote is doubled so it reads as
                    // one quote inside the PowerShell single-quoted literal, for example O'Brien
                    // becomes 'O''Brien'.
                    command += string.Format(" Add-DcsClient -Name '{0}' -ClientType '{1}';", (Name.Get(context) ?? "").Replace("'", "''"), (ClientType ?? "").Replace("'", "''"));
                    command += Connection.getDisconnectString();

                    // The runspace is closed and the instance disposed straight after Invoke,
                    // before the results are read, so everything later works only on the returned
                    // OutObj collection.
                    PowerShell myPowerShellInstance = PowerShell.Create();
                    myPowerShellInstance.AddScript(command);
                    OutObj = myPowerShellInstance.Invoke();
                    myPowerShellInstance.Runspace.Close();
                    myPowerShellInstance.Dispose();


                    // Each row with an Id contributes every non-null property as one line, for
                    // example a property Id with value abc gives "Id : abc". Rows without an Id
                    // add nothing.
                    foreach (PSObject OutRow in OutObj)
                    {
                        // Make sure there is at lease one item in the output
                        // And make sure the there is an ID element in it meaning it is not an airy message
                        // like The name "Port2:50:1C:04:22:20:05" is already in use
                        // The id element seems to work for all commands to we shouldn't have to worry about null references.
                        if (OutRow.Properties.Any(x => x.Name.Trim().ToLower().Trim().ToLower().Equals("id")))
                        {
                            foreach (PSPropertyInfo OutProp in OutRow.Properties)
                            {
                                if (OutProp.Value != null)
                                {
                                    output.Add(OutProp.Name + " : " + OutProp.Value.ToString());
                                }
                            }
                        }
                    }
                    // When no row qualified, the failed add is turned into an exception so it goes
                    // through the same catch path as PowerShell errors.
                    if (output.Count == 0)
                        throw new Exception("The specified client could not be created");
                    Output.Set(context, output);

                    // The split happens at the first colon only for the name, and the value is the
                    // rest of the string, so values that contain colons stay whole: "Id : abc"
                    // gives name "Id " and value " abc".
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        foreach (string sString in output)
                        {
                            string[] strName = sString.Split(':');
                            TrackData(strName[0], sString.Substring(strName[0].Length + 1), context);
                        }
                }
                catch (Exception x)
                {
                    // The caught message and any inner exception text are always tracked under an
                    // empty name. Without StopOnError the activity completes normally with its
                    // output unset.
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
