/*
 * Reverts a virtual machine to a snapshot chosen by its ID, as a workflow activity. Execute gets
 * the live connection, checks the snapshot ID and fetches a VirtualMachineSnapshot view for it. A
 * target host is resolved only when HostID or HostName is given; otherwise a null host goes to the
 * revert call. It then starts RevertToSnapshot_Task on the snapshot itself and, when Wait is
 * "true", polls the task until it reports success or error. Failures are tracked and rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to the given Snapshot")]
    [CustomDescriptionAttribute("Reverts the Virtual Machine to the given Snapshot")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityLibrary.VMware6x.Designers.VMRevertToGivenSnapshotDesigner))]
    public sealed class VMRevertToGivenSnapshot : RALVIDORActivityBase
    {
        #region ConsctructorsAndDestructors

        //Constructors 
        public VMRevertToGivenSnapshot()
        : base()
        {
            // Converted to a constant InArgument. By default Execute blocks until the revert task
            // reaches success or error.
            Wait = "true";
            // The "No" name keeps the power-on suppression flag false unless the designer changes
            // it to "Yes".
            supresPoweron = YesNoEditor.YesNo.No.ToString();
        }
        #endregion //ConsctructorsAndDestructors

        #region Properties
        //Workflow html design editable properties are added here
        #region Connection
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection
        {
            // Passed to Utils.PersistanceConnectionCheck at the start of Execute, and again to
            // Utils.CloseConnection after the task is started.
            get;
            set;
        }

        #endregion
        #region SnapshotID
        /// <summary>
        /// Used unchanged as the VirtualMachineSnapshot managed object ID. No VM input is needed,
        /// because the revert is invoked on the snapshot object.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Snapshot ID")]
        [Description("Specify the snapshot Id which to revert to (Enter the ID of the snapshot or bind this parameter with the output parameter from 'VM List All Snapshots')")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SnapshotID
        {
            get;
            set;
        }
        #endregion

        #region wait
        /// <summary>
        /// Compared with "true" after trimming and lower-casing, so "TRUE" waits but "yes" does
        /// not.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait
        {
            get;
            set;
        }
        #endregion
        #region supresPoweron
        /// <summary>
        /// Passed to the revert as true only when it equals "Yes" exactly.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string supresPoweron { get; set; }
        #endregion
        #region HostName
        /// <summary>
        /// Optional here, unlike the current-snapshot activities. It is read only when HostID is
        /// null or empty, and is resolved with VMwareSVC.findByIp.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the host name. This Parameter is Optional in case this operation causes the virtual machine to power on. \r\nIf a snapshot was taken while a virtual machine was powered on, and this operation is invoked after the virtual machine was powered off, the operation causes the virtual machine to power on to reach the snapshot state. This parameter can be used to specify a choice of host where the virtual machine should power on. If this parameter is not set and the vBalance feature is configured for automatic load balancing, a host is automatically selected. Otherwise, the virtual machine keeps its existing host affiliation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location
        {
            get;
            set;
        }
        #endregion
        #region HostID
        /// <summary>
        /// A non-empty value is used directly as a HostSystem ID and takes priority over HostName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID
        {
            get;
            set;
        }
        #endregion

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Executes the activity 
        /// </summary>	
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled isn't "Yes", Execute returns without touching the connection or
            // tracking anything.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The connection is obtained before the snapshot ID is checked, so connection
                    // errors surface first.
                    VMwareSVC.Connect c = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    //Validate snapshotID 
                    ManagedObjectReference mor = new ManagedObjectReference();
                    // The reference's Value is filled before validation. A null, empty or
                    // whitespace-only ID is rejected right after, before GetView is called.
                    mor.Type = "VirtualMachineSnapshot";
                    mor.Value = SnapshotID.Get(context);
                    if (string.IsNullOrWhiteSpace(SnapshotID.Get(context)))
                    {
                        throw new Exception("The specified Snapshot ID is invalid."); ;
                    }
                    // The view is cast so that RevertToSnapshot_Task can be invoked on the
                    // snapshot object.
                    VirtualMachineSnapshot snapshot = (VirtualMachineSnapshot)c.client.GetView(mor, null);
                    // Left null when no host input is given. The null is then passed to the revert
                    // call as the host argument.
                    ManagedObjectReference hs = null;
                    //Validate Location Name 
                    if (!string.IsNullOrWhiteSpace(Location.Get(context)) || !string.IsNullOrWhiteSpace(LocationID.Get(context)))
                    {
                        // Host resolution runs only when at least one of HostName or HostID has
                        // non-whitespace text.
                        hs = new ManagedObjectReference();
                        // HostID is tested only for null or empty, so it is used whenever it holds
                        // any text.
                        if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                        {
                            hs.Type = "HostSystem";
                            hs.Value = LocationID.Get(context);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(Location.Get(context)))
                            {
                                // findByIp replaces the reference created above with its own
                                // result, which may be null when nothing is found.
                                hs = VMwareSVC.findByIp(c.client, null, Location.Get(context), false);
                            }
                        }
                        // Reached only when a host was requested, so a lookup that found nothing
                        // fails instead of falling back to a null host.
                        if (hs == null)
                        {
                            TrackData("", "The specified location was not found", context);
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                    }
                    // Example: Wait "True " waits for completion; Wait "no" starts the task and
                    // moves on.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The flag is true only when supresPoweron is exactly "Yes". hs may be
                        // null here when no host was requested.
                        ManagedObjectReference task = snapshot.RevertToSnapshot_Task(hs, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                        // The state is seeded as running so getTaskInfo is called at least once.
                        // Polling stops only on error or success.
                        TaskInfo ti = new TaskInfo();
                        ti.State = TaskInfoState.running;
                        while (ti.State != TaskInfoState.error && ti.State != TaskInfoState.success) //Checks whether job is over
                        {
                            ti = VMwareSVC.getTaskInfo(c, task);
                        }
                    }
                    else
                    {
                        // The returned task is dropped, so the revert may still be running when
                        // the activity completes.
                        snapshot.RevertToSnapshot_Task(hs, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()));
                    }

                    // Runs only when no exception was thrown above.
                    Classes.Utils.CloseConnection(connection.Get(context), c);
                }
                catch (Exception ex)
                {
                    // For example, a message "Snapshot not found" becomes: An error has occurred.
                    // The error is "Snapshot not found".
                    string executionDescription = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended as its full ToString text, including the
                    // stack trace, on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        executionDescription += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Always tracked. When StopOnError isn't Yes, this entry is the only trace of
                    // the failure.
                    TrackData("", executionDescription, context);

                    // Rethrows a new Exception built from the combined text only. The original
                    // exception is not attached as its inner exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(executionDescription);
                }
            }
        }
    
        #endregion

    }
}
