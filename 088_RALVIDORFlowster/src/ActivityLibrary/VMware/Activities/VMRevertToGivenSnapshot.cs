/*
 * Reverts a virtual machine to a chosen snapshot through the VMware API. Execute wraps the
 * snapshot ID in a VirtualMachineSnapshot reference and optionally resolves a host on which the
 * machine may power on. It then issues RevertToSnapshot_Task with the Suppress PowerOn choice.
 * When Wait is true it polls the task until it ends; otherwise it returns right after starting it.
 * Failures are tracked, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Revert to the given Snapshot")]
    [CustomDescriptionAttribute("Reverts the Virtual Machine to the given Snapshot")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRevertToGivenSnapshotDesigner))]
    public sealed class VMRevertToGivenSnapshot : RALVIDORActivityBase
    {
        /// <summary>
        /// The default Wait is lower-case 'true', which matches the trimmed, lower-cased test in
        /// Execute; Suppress PowerOn starts as No.
        /// </summary>
        public VMRevertToGivenSnapshot()
        {
            Wait = "true";
            supresPoweron = YesNoEditor.YesNo.No.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Snapshot ID")]
        [Description("Specify the snapshot Id which to revert to (Enter the ID of the snapshot or bind this parameter with the output parameter from 'VM List All Snapshots')")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SnapshotID { get; set; }

        /// <summary>
        /// Unlike VMMigrate's Wait, this is an InArgument and can be bound at run time; Execute
        /// trims it and compares it without regard to case.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }


        /// <summary>
        /// Only the exact, case-sensitive text of YesNo.Yes suppresses power-on; any other value
        /// passes false to the revert call.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Suppress PowerOn")]
        [Description("If set to Yes, the virtual machine will not be powered on regardless of the power state when the current snapshot was created. Default to No")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public String supresPoweron { get; set; }

        /// <summary>
        /// Used only when LocationID is null or empty; its text is looked up as an IP address
        /// through FindByIp.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the host name. This Parameter is Optional in case this operation causes the virtual machine to power on. \r\nIf a snapshot was taken while a virtual machine was powered on, and this operation is invoked after the virtual machine was powered off, the operation causes the virtual machine to power on to reach the snapshot state. This parameter can be used to specify a choice of host where the virtual machine should power on. If this parameter is not set and the vBalance feature is configured for automatic load balancing, a host is automatically selected. Otherwise, the virtual machine keeps its existing host affiliation")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location: any non-empty value becomes a HostSystem reference as it
        /// is, without a lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'HostName' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Runs only when Enabled is Yes, and wraps every call in one try block so all failures
        /// reach the shared error handling below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect cn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference si = new ManagedObjectReference();
                    // The search index is needed only to resolve Location through FindByIp.
                    si = cn.sic.searchIndex;
                    
                    ManagedObjectReference snapMor = new ManagedObjectReference();
                    snapMor.type = "VirtualMachineSnapshot";
                    snapMor.Value = SnapshotID.Get(context);
                    // Checked after the reference is built; a null, empty or whitespace ID throws
                    // before any VMware call.
                    if (String.IsNullOrWhiteSpace(SnapshotID.Get(context)))
                    {
                        throw new Exception("The specified Snapshot ID is invalid.");
                    }
                    
                    ManagedObjectReference hostMor = null;
                    // Host resolution happens only when either host input has text; with both
                    // blank, hostMor stays null and is passed as null to the revert call.
                    if (!String.IsNullOrWhiteSpace(Location.Get(context)) || !String.IsNullOrWhiteSpace(LocationID.Get(context)))
                    {
                        hostMor = new ManagedObjectReference();
                        if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                        {
                            hostMor.type = "HostSystem";
                            hostMor.Value = LocationID.Get(context);
                        }
                        else if (!String.IsNullOrWhiteSpace(Location.Get(context)))
                        {
                            // Searches hosts rather than virtual machines (vmSearch false) with no
                            // datacenter given; when no host matches, the result is null.
                            hostMor = cn.service.FindByIp(si, null, Location.Get(context), false);
                        }

                        // Only the FindByIp path can leave hostMor null here, since the LocationID
                        // path always fills in a fresh reference.
                        if (hostMor == null)
                        {
                            base.TrackData("", "The specified location was not found", context);
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                    }

                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The third argument turns the Suppress PowerOn text into the boolean the
                        // API expects.
                        ManagedObjectReference task = cn.service.RevertToSnapshot_Task(snapMor, hostMor,supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()), true);
                        TaskInfo ts = new TaskInfo();

                        ts.state = TaskInfoState.running;
                        // Starting from running guarantees at least one poll; getTaskInfo is then
                        // called repeatedly until the state is success or error.
                        while (ts.state!=TaskInfoState.success && ts.state != TaskInfoState.error)
                        {
                            ts = VMwareSVC.getTaskInfo(cn, task);
                        }
                    }
                    else
                    {
                        // The same call as the waiting branch, but the returned task is not
                        // polled, so the activity can finish while the revert is still running.
                        ManagedObjectReference task = cn.service.RevertToSnapshot_Task(snapMor, hostMor, supresPoweron.Equals(YesNoEditor.YesNo.Yes.ToString()), true);
                    }

                    // Reached only after a run that threw nothing; the catch block does not
                    // release the connection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), cn);
                }
                catch (Exception ex)
                {
                    // The same message format as the other activities: the exception message in
                    // quotes, plus the inner exception's text on a second line when there is one.
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", errorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
