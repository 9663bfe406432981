/*
 * Lists the SCSI ports on a DataCore server and returns their text forms plus a count. Execute
 * builds the filter fragments and picks the unassigned or the machine-filtered form of
 * Get-DcsPort. It wraps that call between the connection's decrypted prefix and its disconnect
 * text, then runs the script in a new PowerShell instance. Any PowerShell error fails the whole
 * run. Otherwise each returned object's BaseObject text becomes one output entry. Failures are
 * tracked, and rethrown only when StopOnError is Yes.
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
using System.Collections.Generic;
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
    [DisplayName("List Ports")]
    [CustomDescription("Gets all the Ports for the specified DataCore account")]
    [ShowInToolbox(true)]
    [Designer(typeof(DCListPortsDesigner))]

    public sealed class DCListPorts : RALVIDORActivityBase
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
        /// Stored as text and read with Convert.ToBoolean, so null gives false, "True" gives true,
        /// and any other text throws into the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Unassigned")]
        [Description("Use this parameter to only return ports that are not assigned to a client host.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string Unassigned { get; set; }

        /// <summary>
        /// Used only on the assigned branch; the -Unassigned query ignores it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the server name. If left blank all the ports will be listed")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServerName { get; set; }

        /// <summary>
        /// The constructor sets it to the Wwn value. The None value adds no -Type argument, and any
        /// other value is passed as a quoted -Type.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port Type")]
        [Description("Specify the type of SCSI port. Valid values are 'iSCSI' or 'FibreChannel'. If one or more types are specified, only data for those port types will be returned. If not specified, data for all types will be returned")]
        [Editor(typeof(DatacorePortTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string PortType { get; set; }

        /// <summary>
        /// Each entry is the ToString of one returned object's BaseObject, not a list of its
        /// properties.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of names of all the ports found")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Row Count")]
        [Description("Outputs the number of found ports")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Int32> OutputCount { get; set; }

        public DCListPorts()
        {
            this.PortType = DatacorePortTypeEditor.PortType.Wwn.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs and the outputs stay unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    // PowerShell Command Initialization
                    var portType = PortType.Equals(DatacorePortTypeEditor.PortType.None.ToString()) ? "" : "-Type '" + PortType.Replace("'", "''") + "'";
                    // ServerName is read twice; null or empty adds nothing, otherwise the fragment
                    // starts with its own space and a doubled-quote literal such as " -Machine
                    // 'SRV1'".
                    var name = string.IsNullOrEmpty(ServerName.Get(context)) ? "" : " -Machine '" + ServerName.Get(context).Replace("'", "''") + "'";
                    Collection<string> output = new Collection<string>();
                    Collection<PSObject> OutObj = new Collection<PSObject>();
                    DataCoreConnection Connection = (DataCoreConnection)session.Get(context);
                    string command = Decrypt.TripleDES(Connection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The portType fragment has no leading space and relies on the trailing space
                    // after the cmdlet text. For example, with PortType iSCSI, ServerName SRV1 and
                    // Unassigned false, the branch adds " $GetPorts = Get-DcsPort -Type 'iSCSI'
                    // -Machine 'SRV1'; $GetPorts; ".
                    if (Convert.ToBoolean(Unassigned))
                    {
                        command += " $GetPorts = Get-DcsPort -Unassigned " + portType + " ; $GetPorts; ";
                    }
                    else
                    {
                        command += " $GetPorts = Get-DcsPort " + portType + name + "; $GetPorts; ";
                    }
                    command += Connection.getDisconnectString();
					
                    // Create the Power Shell and Run the commends
                    PowerShell myPowerShellInstance = PowerShell.Create();
                    myPowerShellInstance.AddScript(command);
                    OutObj = myPowerShellInstance.Invoke();
                    // HadErrors is captured before the instance is disposed. Any error record
                    // makes the run fail with the "no ports" message, even if some objects were
                    // also returned.
                    bool hadErrors = myPowerShellInstance.HadErrors;
                    myPowerShellInstance.Runspace.Close();
                    myPowerShellInstance.Dispose();

                    if (hadErrors)
                        throw new Exception("No ports were found with the given parameters");

                    // No Id filter is applied here, unlike the client activities, so every
                    // returned object becomes an entry.
                    foreach (PSObject OutRow in OutObj)
                    {
                        output.Add(OutRow.BaseObject.ToString());
                    }

                    // Set the aguments
                    Output.Set(context, output);
                    // A run without errors that returns nothing gives an empty collection and a
                    // count of zero, with no exception.
                    OutputCount.Set(context, output.Count);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each entry is tracked as " Port[i]" starting from zero, with a leading
                        // space in the name, and the count entry comes last.
                        for (int index = 0; index < output.Count; index++)
                        {
                            TrackData(" Port[" + index.ToString() + "]", output[index], context);
                        }
                        TrackData(" Count ", output.Count.ToString(), context);
                    }
                }
				catch (Exception x)
                {
                    // The message and any inner exception are tracked under an empty name. Without
                    // StopOnError the activity completes with the outputs unset.
                    string s = $"An error has occurred. The error is \"{x.Message}\"";
                    if (x.InnerException != null && x.InnerException.ToString().Length > 0)
                        s += $"\nAdditional error info: \"{x.InnerException}\"";
                    TrackData("", s, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(s);
                }
        }
    }
}
