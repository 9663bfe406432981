/*
 * Workflow activity that asks vSphere to turn on a fault tolerance secondary VM for a given
 * primary VM, placing it on a chosen host. Execute converts the connection argument into a
 * VMwareSVC.Connect with Utils.PersistanceConnectionCheck. It resolves the host from LocationID or
 * from a lookup of Location, then builds references for the primary and secondary VMs and calls
 * EnableSecondaryVM, either as a task it polls or as a direct call. Utils.CloseConnection is
 * reached only after that call returns, since an exception jumps past it to the catch block.
 * Errors are folded into one tracked message and rethrown only when StopOnError is Yes, and
 * nothing runs unless Enabled is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Linq;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Turns on the secondary virtual machine of a vm that belongs to a fault tolerant group
    /// </summary>
    [DisplayName("VM Enable secondary")]
    [CustomDescription("Enables secondary virtual machine of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(VMEnableSecondarySVCDesigner))]
    public sealed class VMEnableSecondarySVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Wait gets the literal "true", which the implicit conversion turns into a constant
        /// InArgument, so a new instance polls the task unless the designer changes Wait.
        /// </summary>
        public VMEnableSecondarySVC()
        {
            Wait = "true";
        }

        #region Parameters

        /// <summary>
        /// VMware Host connection. The Output from Connect to host activity should be used as Input here.
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine you want to make the call to enable the secondary virtual machine.
        /// </summary>
        [Description("Specify the virtual machine you want to make the call to enable the secondary virtual machine (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Specify the secondary virtual machine you want to enable. 
        /// This field must specify a secondary virtual machine that is part of the fault tolerant group that this virtual machine is currently associated with.
        /// It can only be invoked from the primary virtual machine in the group.
        /// </summary>
        [Description(" Specify the secondary virtual machine you want to enable(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity). This field must specify a secondary virtual machine that is part of the fault tolerant group that this virtual machine is currently associated with. It can only be invoked from the primary virtual machine in the group")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("SVirtualMachine ID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMtarget{ get; set; }

        /// <summary>
        /// Specify the location (Host Name) you want to find for VM (Optional: If you specify Host ID, this parameter will be ignored).
        /// </summary>
        [Description("Enter the Name of the host")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("HostName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Specify the ID of the host.
        /// </summary>
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored.")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("HostID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// If the TRUE value is selected, waits for task operation to complete, otherwise the activity will return after the Task operation has been invoked.
        /// </summary>
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// The whole body sits inside the Enabled check, so a disabled activity completes without
        /// reading any argument or touching the connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    object connObject = connection.Get(context);

                    // The VMwareSVC.Connect returned here supplies the client for every view and
                    // call below. The same connection argument is handed back to CloseConnection
                    // at the end.
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connObject);

                    ManagedObjectReference location = new ManagedObjectReference();
                    // LocationID takes precedence: when it is non-empty the host reference is
                    // built by hand as a HostSystem with that ID, and Location is never read.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        location.Type = "HostSystem";
                        location.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        // Otherwise the name in Location is resolved through VMwareSVC.findByIp.
                        // That lookup may return null, which the check below turns into an error.
                        location = VMwareSVC.findByIp(connObj.client, null, Location.Get(context), false);
                    }
                    else
                    {
                        // With both host arguments null or empty the activity fails before any VM
                        // is looked up.
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the findByIp branch can leave location null, because the LocationID
                    // branch keeps the reference created above.
                    if (location == null)
                    {
                        // The missing host is tracked here and then tracked again, wrapped in the
                        // generic error text, by the catch block, so it shows up twice.
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }


                    ManagedObjectReference VMmor = new ManagedObjectReference();
                    VMmor.Type = "VirtualMachine";
                    // The raw VM argument goes through getVMidFromCustomString before the empty
                    // check below, so that helper receives null or empty input as it is.
                    VMmor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    else
                    {
                        // GetView fetches the primary VM's view, and the enable call is issued on
                        // this primary with the secondary passed as its argument.
                        VirtualMachine vmObj = (VirtualMachine)connObj.client.GetView(VMmor, null);
                        ManagedObjectReference vmToGetEnabled = new ManagedObjectReference();
                        vmToGetEnabled.Type = "VirtualMachine";
                        // As with VM, the secondary's ID is derived before its null or empty
                        // check.
                        vmToGetEnabled.Value = VMwareSVC.getVMidFromCustomString(VMtarget.Get(context));
                        if (VMtarget.Get(context) == null || VMtarget.Get(context) == String.Empty)
                        {
                            throw new Exception("The specified Virtual Machine is invalid.");
                        }

                        // Wait is compared after Trim and ToLower, so " TRUE " selects polling,
                        // and any other text, including "false", takes the direct call. An unset
                        // Wait raises an exception that the catch block reports.
                        if (Wait.Get(context).Trim().ToLower() == "true")
                        {
                            ManagedObjectReference task = vmObj.EnableSecondaryVM_Task(vmToGetEnabled, location);
                            TaskInfo info = new TaskInfo();
                            // The placeholder TaskInfo starts as running so the loop body runs at
                            // least once. The loop then re-reads the task through getTaskInfo
                            // until it reports success or error, and an error state ends the loop
                            // without throwing.
                            info.State = TaskInfoState.running;
                            while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                            {
                                info = VMwareSVC.getTaskInfo(connObj, task);
                            }
                        }
                        else
                        {
                            // This is the non-task form of the same request, and any fault it
                            // raises goes to the catch block.
                            vmObj.EnableSecondaryVM(vmToGetEnabled, location);
                        }
                    }

                    Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // ex.Message is quoted in the text. When there is an inner exception, its full
                    // ToString, including the stack trace, is added on a second line.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues as if the activity had succeeded.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #endregion
    }
}
