/*
 * Runs one power or connection operation on an ESX host: shutdown, disconnect, reconnect, reboot,
 * or moving into or out of standby. Execute finds the host the same way GetHostState does, by ID
 * first and by IP search otherwise, then branches on Wait. On the waiting path it starts a vSphere
 * task and polls its TaskInfo until the task ends, keeping any fault text in res; on the other
 * path it issues the call and moves on. HostOperation, Force, Password and
 * EvacuatePoweredOffCynoTec are plain strings fixed at design time, unlike the InArgument
 * properties bound at run time. The result is tracked only when TrackOutputs is Yes, and failures
 * follow the StopOnError policy.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

using VMware.Vim;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [DisplayName("Host Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [CustomDescriptionAttribute("Performs operations on the specified ESX host")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers.HostOperationsDesigner))]
    public sealed class HostOperations : RALVIDORActivityBase
    {
        public HostOperations()
            : base()
        {
            // These defaults make a new activity a forced shutdown that waits for its task. Force
            // and EvacuatePoweredOffCynoTec hold the text True, which bool.Parse accepts.
            Wait = "true";
            HostOperation = "Shutdown";
            Force = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            EvacuatePoweredOffCynoTec = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }
        [RequiredArgument]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        public InArgument<Object> connection { get; set; }
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        public InArgument<string> Location { get; set; }
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Matched case-sensitively against the switch labels in Execute; a value that matches no
        /// label calls no host method.
        /// </summary>
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.HostOperationsEditor),typeof(PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [DisplayName("Host Operation")]
        [Description("Specify the operation to be performed")]
        public string HostOperation { get; set; }
        /// <summary>
        /// Parsed with bool.Parse for Shutdown, Reconnect, Reboot and PowerUpFromStandBy. Any text
        /// other than true or false (in any casing) raises a FormatException, which Execute's catch
        /// block handles.
        /// </summary>
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [DisplayName("Force")]
        [Description("Specify whether or not the host should be shut down regardless of whether it is in maintenance mode. If true, the host is shut down, even if there are virtual machines running or other operations in progress")]
        public string Force { get; set; }

        /// <summary>
        /// A blank or whitespace value means Reconnect sends no credentials, and neither password
        /// source is decrypted.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [DisplayName("Username")]
        [Description("Enter the Username for the host to reconnect. This parameter is needed only for the 'Reconnect' operation")]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Holds ciphertext; Execute decrypts it with TripleDES only when PasswordBinding yields
        /// null.
        /// </summary>
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the password for the user")]
        public string Password { get; set; }
        /// <summary>
        /// Any non-null value, even an empty string, replaces Password and is decrypted with the
        /// same key.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        public InArgument<string> PasswordBinding { get; set; }
        /// <summary>
        /// Becomes the second argument of the standby power-down call and is read only by the
        /// PowerDownToStandby case.
        /// </summary>
        [Category("Parameters")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [DisplayName("Evacuate Powered Off CynoTec")]
        [Description("This parameter is only used for the 'PowerDownToStandBy' operation. If true, the activity will not succeed on a non-DRS cluster unless all powered-off virtual machines have been manually reregistered. On a DRS-enabled cluster, vCenter will automatically reregister powered-off virtual machines")]
        public string EvacuatePoweredOffCynoTec { get; set; }

        /// <summary>
        /// Compared after Trim and ToLower, so " TRUE " waits; every other value, such as "yes",
        /// takes the non-waiting branch.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Does nothing unless Enabled equals the Yes text.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Stays empty unless a waited-for task ends with a fault; its content later
                    // decides which message is tracked.
                    String res = "";
                    DateTime start = DateTime.Now;
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.Connect vmplainCon = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference SIC = vmplainCon.sic.SearchIndex;
                    VMware.Vim.ManagedObjectReference hostRef = new ManagedObjectReference();
                    // A non-empty HostID is used as the reference value as it stands, and the IP
                    // is never looked up. Only the search path can leave hostRef null for the
                    // check below.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostRef.Type = "HostSystem";
                        hostRef.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) == null || Location.Get(context) == String.Empty)
                            throw new Exception("The specified location is invalid or it was not found.");
                        hostRef = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.findByIp(vmplainCon.client, null, Location.Get(context), false);
                    }
                    if (hostRef == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Every operation below is a method on this HostSystem view, so the cast must
                    // succeed before any branch runs.
                    VMware.Vim.HostSystem host = (HostSystem)vmplainCon.client.GetView(hostRef, null);

                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Receives the task reference returned by the chosen _Task call; the
                        // polling loop asks vSphere about this reference.
                        ManagedObjectReference taskMoRef = new ManagedObjectReference();
                        switch (HostOperation)
                        {
                            case "Shutdown":
                                taskMoRef = host.ShutdownHost_Task(bool.Parse(Force));
                                break;
                            case "Disconnect":
                                taskMoRef = host.DisconnectHost_Task();
                                break;
                            case "Reconnect":
                                // Force is copied into the connect spec, and a
                                // HostSystemReconnectSpec with no fields set is passed alongside
                                // it.
                                HostConnectSpec hcs = new HostConnectSpec();
                                hcs.Force = bool.Parse(Force);
                                // User name and decrypted password are added together, and only
                                // when a user name is given; otherwise the spec carries only
                                // Force.
                                if (String.IsNullOrWhiteSpace(username.Get(context)) == false)
                                {
                                    string decryptPassword = "";
                                    if(PasswordBinding.Get(context) == null)
                                        decryptPassword = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
                                    else
                                        decryptPassword = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
                                    hcs.UserName = username.Get(context);
                                    hcs.Password = decryptPassword;
                                }

                                taskMoRef = host.ReconnectHost_Task(hcs, new HostSystemReconnectSpec());
                                break;
                            case "Reboot":
                                taskMoRef = host.RebootHost_Task(bool.Parse(Force));
                                break;
                            case "PowerUpFromStandBy":
                                bool.Parse(Force);
                                // Passes -1 as the timeout argument, as the power-down call does
                                // too.
                                taskMoRef = host.PowerUpHostFromStandBy_Task(-1);
                                break;
                            case "PowerDownToStandby":
                                // The evacuation flag comes from EvacuatePoweredOffCynoTec, not
                                // from Force.
                                bool evac = bool.Parse(EvacuatePoweredOffCynoTec);
                                taskMoRef = host.PowerDownHostToStandBy_Task(-1, evac);
                                break;
                        }
                        // The placeholder starts as running only so that the loop condition is
                        // true on entry; the first real state comes from getTaskInfo.
                        TaskInfo tinfo = new TaskInfo();
                        tinfo.State = TaskInfoState.running;
                        // Keeps calling getTaskInfo once per pass until the task reports success
                        // or error; queued or running states keep the loop going.
                        while (tinfo.State != TaskInfoState.success && tinfo.State != TaskInfoState.error)
                        {
                            tinfo = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC.getTaskInfo(vmplainCon, taskMoRef);
                        }
                        // A failed task does not throw. Its localized message and, when present,
                        // the fault message are joined with a newline into res and only tracked,
                        // so StopOnError has no effect on it.
                        if (tinfo.Error != null && tinfo.Error.Fault != null)
                            res = tinfo.Error.LocalizedMessage + System.Environment.NewLine + tinfo.Error.Fault.FaultMessage?.ToString();

                    }
                    else
                    {
                        // Without Wait, any task references the calls return are discarded and no
                        // TaskInfo is read, so res stays empty and only exceptions thrown by the
                        // calls themselves reach the catch block.
                        switch (HostOperation)
                        {
                            case "Shutdown":
                                host.ShutdownHost(bool.Parse(Force));
                                break;
                            case "Disconnect":
                                host.DisconnectHost();
                                break;
                            case "Reconnect":
                                HostConnectSpec hcs = new HostConnectSpec();
                                hcs.Force = bool.Parse(Force);
                                if (String.IsNullOrWhiteSpace(username.Get(context)) == false)
                                {
                                    string decryptPassword = "";
                                    if (PasswordBinding.Get(context) == null)
                                        decryptPassword = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
                                    else
                                        decryptPassword = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
                                    hcs.UserName = username.Get(context);
                                    hcs.Password = decryptPassword;
                                }
                                host.ReconnectHost_Task(hcs, new HostSystemReconnectSpec());
                                break;
                            case "Reboot":
                                host.RebootHost_Task(bool.Parse(Force));
                                break;
                            case "PowerUpFromStandBy":
                                bool.Parse(Force);
                                host.PowerUpHostFromStandBy_Task(-1);
                                break;
                            case "PowerDownToStandby":
                                bool evac = bool.Parse(EvacuatePoweredOffCynoTec);
                                host.PowerDownHostToStandBy(-1, evac);
                                break;
                        }
                    }

                    // With TrackOutputs set to Yes, an empty res is reported as success; otherwise
                    // the fault text from the polled task is tracked.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (String.IsNullOrWhiteSpace(res))
                            TrackData("", "Host operation succeeded", context);
                        else
                            TrackData("", res, context);
                    }
                    // The timing covers the lookup, the call and any polling. For example, 12.3
                    // elapsed seconds logs "benchmark: 12.3 seconds".
                    DateTime stop = DateTime.Now;
                    double time = (stop - start).TotalSeconds;
                    TrackData("", "benchmark: " + time.ToString() + " seconds", context);
                    RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Utils.CloseConnection(connection.Get(context), vmplainCon);
                }
                catch (Exception ex)
                {
                    // Errors from the lookup, bool.Parse, decryption or the vSphere calls all
                    // arrive here. The inner exception's full text is appended when it has any.
                    String msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", msg, context);
                    // With StopOnError set to Yes, the message is rethrown out of Execute as a new
                    // Exception; otherwise the activity finishes with only the tracked error.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }

            }
        }
    }
}
