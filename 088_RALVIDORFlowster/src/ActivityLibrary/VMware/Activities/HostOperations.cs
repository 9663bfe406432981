/*
 * Runs one power or connection operation on a VMware host as a workflow activity. Execute finds
 * the host in one of two ways: it uses an explicit ID directly, or it looks up the host IP through
 * the connection's search index. It then dispatches on the HostOperation text to the matching
 * vSphere task call. When Wait is "true" it polls the returned task until the task reports success
 * or error, and keeps any fault text. Otherwise it starts the task and moves on. Outcomes, a
 * timing figure and caught errors are recorded through TrackData, and StopOnError decides whether
 * a caught failure is rethrown.
 */
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The attributes place the activity under the VMware host tree, hide it from the toolbox and
    /// bind its designer; the behaviour itself is in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Host Operations")]
    [CustomDescriptionAttribute("Performs operations on the specified ESX host")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(HostOperationsDesigner))]
    public sealed class HostOperations : RALVIDORActivityBase
    {
        public HostOperations()
            : base()
        {
            // The defaults are strings because the property editors work with text. Force and
            // EvacuatePoweredOffCynoTec must stay text that Boolean.Parse accepts, such as "True".
            Wait = "true";
            // The default must match one of the case labels in Execute exactly, because the switch
            // compares strings case-sensitively; text that matches no label starts no host task.
            HostOperation = "Shutdown";
            Force = ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            EvacuatePoweredOffCynoTec = ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region Arguments
        /// <summary>
        /// Holds whatever the Connect to host activity produced; Execute passes it to
        /// PersistanceConnectionCheck to get the session and later to CloseConnection together with
        /// that session.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Read only when LocationID is null or empty; the IP is resolved with FindByIp, and a null
        /// result ends the run with the not-found error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// A non-empty value is used directly as the HostSystem managed-object value, with no
        /// lookup, so it is not checked before the operation call is made.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }
   
        /// <summary>
        /// A plain string rather than a workflow argument, so it is fixed at design time and cannot
        /// be bound to a variable.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Host Operation")]
        [Description("Specify the operation to be performed")]
        [Editor(typeof(ParameterEditors.HostOperationsEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string HostOperation { get; set; }

        /// <summary>
        /// Parsed with Boolean.Parse for Shutdown, Reboot and Reconnect (as HostConnectSpec.force);
        /// text other than true or false in any letter case makes the parse throw, and the catch
        /// block handles it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Force")]
        [Description("Specify whether or not the host should be shut down regardless of whether it is in maintenance mode. If true, the host is shut down, even if there are virtual machines running or other operations in progress")]
        [Editor(typeof(ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string Force { get; set; }

        /// <summary>
        /// When this is null or whitespace, the reconnect spec is sent without credentials and
        /// neither password field is read.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username for the host to reconnect to. This parameter is needed only for the 'Reconnect' operation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Held encrypted; it is decrypted with TripleDES only for a Reconnect that has a username
        /// and whose PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When non-null it takes precedence over Password, and it is decrypted with the same key
        /// that Password uses.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Parsed only in the PowerDownToStandby case; true passes true for both boolean flags of
        /// PowerDownHostToStandBy_Task, and false passes false for both.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Evacuate Powered Off CynoTec")]
        [Description("This parameter is only used for the 'PowerDownToStandBy' operation. If true, the activity will not succeed on a non-DRS cluster unless all powered-off virtual machines have been manually reregistered. On a DRS-enabled cluster, vCenter will automatically reregister powered-off virtual machines")]
        [Editor(typeof(ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [Browsable(true)]
        public string EvacuatePoweredOffCynoTec { get; set; }

        /// <summary>
        /// Compared as trimmed lower-case text with "true", so " True " waits; any other text
        /// starts the task without waiting, and with TrackOutputs on it reports success without
        /// checking the task.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }
        #endregion

        /// <summary>
        /// Does nothing unless Enabled is Yes; every failure inside, including parse and lookup
        /// errors, is caught by the single handler at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string exMessage = "";
                    // Start of the benchmark reported at the end; it covers the connection check,
                    // the host lookup and, when waiting, the whole task run.
                    DateTime startTimer = DateTime.Now;
                    // Both svc.service, which issues every vSphere call, and svc.sic, which
                    // supplies the search index, come from this session.
                    VMwareSVC.Connect svc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //  VMware objects.
                    VimApi25.ManagedObjectReference seachInd = new VimApi25.ManagedObjectReference();
                    seachInd = svc.sic.searchIndex;

                    VimApi25.ManagedObjectReference host = new VimApi25.ManagedObjectReference();
                    // An ID wins over an IP: when both are set, Location is never read.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        // Builds the reference by hand from type and value, so the host is
                        // addressed without asking the server first.
                        host.type = "HostSystem";
                        host.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                        host = svc.service.FindByIp(seachInd, null, Location.Get(context), false);
                    else
                        throw new Exception("The specified location is invalid or it was not found.");

                    // FindByIp yields null when no host has that IP; this path tracks one message
                    // before throwing, and the catch block tracks a second one.
                    if (host == null)
                    {
                        this.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }


                    //  Depending on the 'Wait' parameter value the MoRef of 
                    //  a task is returned after a succeful run of the method.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        //  Retrieve a reference to a task from the serivce.
                        VimApi25.ManagedObjectReference task = new VimApi25.ManagedObjectReference();

                        // Each case issues one task call on the resolved host and stores the
                        // returned task reference for the polling loop below.
                        switch (HostOperation)
                        {
                            case "Shutdown":
                                bool force = Boolean.Parse(Force);
                                task = svc.service.ShutdownHost_Task(host, force);
                                break;
                            case "Disconnect":
                                task = svc.service.DisconnectHost_Task(host);
                                break;
                            // Reconnect carries Force inside a HostConnectSpec instead of as a
                            // direct argument.
                            case "Reconnect":
                                bool force2 = Boolean.Parse(Force);

                                VimApi25.HostConnectSpec hostConnectSpec = new VimApi25.HostConnectSpec();
                                hostConnectSpec.force = force2;
                                if (!String.IsNullOrWhiteSpace(username.Get(context)))
                                {
                                    // Credentials are attached only when a username is given, and
                                    // the password source is chosen per run.
                                    string passwd = "";
                                    if (PasswordBinding.Get(context) != null)
                                        passwd = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                                    else
                                        passwd = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));

                                    hostConnectSpec.userName = username.Get(context);
                                    hostConnectSpec.password = passwd;
                                }

                                task = svc.service.ReconnectHost_Task(host, hostConnectSpec);
                                break;
                            case "Reboot":
                                bool force3 = Boolean.Parse(Force);
                                task = svc.service.RebootHost_Task(host, force3);
                                break;
                            case "PowerUpFromStandBy":
                                bool force4 = Boolean.Parse(Force);
                                task = svc.service.PowerUpHostFromStandBy_Task(host, -1);
                                break;
                            case "PowerDownToStandby":
                                // This case reads EvacuatePoweredOffCynoTec instead of Force.
                                bool evacuateCynoTec = Boolean.Parse(EvacuatePoweredOffCynoTec);

                                if (evacuateCynoTec)
                                    task = svc.service.PowerDownHostToStandBy_Task(host, -1, true, true);
                                else
                                    task = svc.service.PowerDownHostToStandBy_Task(host, -1, false, false);

                                break;
                        }

                        //  Wait for the operation to finish.
                        VimApi25.TaskInfo taskinfo = new VimApi25.TaskInfo();
                        // Seeded as running so that the loop body executes at least once and
                        // fetches real task info.
                        taskinfo.state = VimApi25.TaskInfoState.running;

                        // Polls with no delay between calls until the state is success or error; a
                        // task that stays in any other state keeps the loop running.
                        while (taskinfo.state != VimApi25.TaskInfoState.success && taskinfo.state != VimApi25.TaskInfoState.error)
                        {
                            taskinfo = VMwareSVC.getTaskInfo(svc, task);
                        }

                        //  Report that the task has completed and display its results.
                        if (taskinfo.error != null && taskinfo.error.fault != null)
                            exMessage = (taskinfo.error.localizedMessage + Environment.NewLine + taskinfo.error.fault.faultMessage);
                    }
                    else
                    {
                        // Same dispatch as the waiting branch, but the returned task references
                        // are discarded, so a failure that happens after the call returns is not
                        // seen here.
                        switch (HostOperation)
                        {
                            case "Shutdown":
                                bool force = Boolean.Parse(Force);
                                svc.service.ShutdownHost_Task(host, force);
                                break;
                            case "Disconnect":
                                svc.service.DisconnectHost_Task(host);
                                break;
                            case "Reconnect":
                                bool force2 = Boolean.Parse(Force);

                                VimApi25.HostConnectSpec hostConnectSpec = new VimApi25.HostConnectSpec();
                                hostConnectSpec.force = force2;
                                if (!String.IsNullOrWhiteSpace(username.Get(context)))
                                {
                                    string passwd = "";
                                    if (PasswordBinding.Get(context) != null)
                                        passwd = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                                    else
                                        passwd = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));

                                    hostConnectSpec.userName = username.Get(context);
                                    hostConnectSpec.password = passwd;
                                }
                                
                                svc.service.ReconnectHost_Task(host, hostConnectSpec);
                                break;
                            case "Reboot":
                                bool force3 = Boolean.Parse(Force);
                                svc.service.RebootHost_Task(host, force3);
                                break;
                            case "PowerUpFromStandBy":
                                bool force4 = Boolean.Parse(Force);
                                svc.service.PowerUpHostFromStandBy_Task(host, -1);
                                break;
                            case "PowerDownToStandby":
                                bool evacuateCynoTec = Boolean.Parse(EvacuatePoweredOffCynoTec);

                                if (evacuateCynoTec)
                                    svc.service.PowerDownHostToStandBy_Task(host, -1, true, true);
                                else
                                    svc.service.PowerDownHostToStandBy_Task(host, -1, false, false);

                                break;
                        }
                    }

                    // exMessage stays empty on the no-wait path and for a finished task without a
                    // fault, so both cases report success.
                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if(String.IsNullOrWhiteSpace(exMessage))
                            this.TrackData("", "Host operation succeeded", context);
                        else
                            this.TrackData("", exMessage, context);
                    }

                    DateTime endTimer = DateTime.Now;
                    double seconds = (endTimer - startTimer).TotalSeconds;
                    // The benchmark is tracked whether or not TrackOutputs is Yes.
                    this.TrackData("", "benchmark: " + seconds.ToString() + " seconds", context);

                    // Receives both the original connection argument and the session obtained from
                    // it at the start.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended using its full ToString output, which
                    // includes its type and stack trace, not just its message.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", exceptionMessage, context);

                    // With any other StopOnError value the error is only tracked, and the workflow
                    // continues to the next activity.
                    if(StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
