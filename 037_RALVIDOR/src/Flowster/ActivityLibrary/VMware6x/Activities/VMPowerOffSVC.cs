/*
 * Powers off one virtual machine as a workflow step. Execute turns the connection argument into a
 * session handle, builds a VirtualMachine reference from the VM input and fetches its view. When
 * Wait is "true" it starts PowerOffVM as a task and polls it until success or error; otherwise it
 * makes the direct call. It then tracks elapsed time and closes the connection, and any exception
 * becomes a tracked message that is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Listed in the same toolbox branch as the move, power-on and reboot activities, with the same
    /// connection, VM and Wait parameters.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [System.ComponentModel.DisplayName("VM Power Off")]
    [CustomDescription("Stops a virtual machine that has already been added to a VMware vSphere server")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [Designer(typeof(VMPowerOffSVCDesigner))]
    public sealed class VMPowerOffSVC : RALVIDORActivityBase
    {

        /// <summary>
        /// The implicit string-to-InArgument conversion makes a new instance poll the power-off
        /// task unless the workflow changes Wait.
        /// </summary>
        public VMPowerOffSVC()
        {
            this.Wait = "true";
        }

        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        #region Properties

        #region Parameters
        #region Connect
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }
        #endregion
        #region VM
        /// <summary>
        /// Execute checks this again and throws when the value is null or empty.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine you want to power off" + " (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)"), DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }
        #endregion
        #region Wait
        /// <summary>
        /// Execute trims and lower-cases the value before comparing it; any text other than "true"
        /// selects the direct PowerOffVM call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Wait { get; set; }
        #endregion
        #endregion
        #endregion
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************


        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        #region Execute overrides
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the text "Yes" skips power-off, tracking and connection
            // handling entirely.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime t1 = DateTime.Now;

                    // The handle's client is used for GetView and the handle itself for task
                    // polling, so it must be resolved before either.
                    Classes.VMwareSVC.Connect VMwareHandle = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    VMware.Vim.VirtualMachine vm;
                    ManagedObjectReference vmMor = new ManagedObjectReference();
                    var searchIndex = VMwareHandle.sic.SearchIndex;

                    vmMor = new ManagedObjectReference();

                    vmMor.Type = "VirtualMachine";
                    // The reference is built locally, so an unknown ID only fails when GetView or
                    // the power-off call reaches the server.
                    vmMor.Value = Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));


                    // A null or empty input throws here and is reported through the catch block.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                   // Fetches the VirtualMachine view on which both power-off variants are called.
                   vm = (VMware.Vim.VirtualMachine)VMwareHandle.client.GetView(vmMor, null);

                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The task variant returns a task reference, which the loop below follows.
                        ManagedObjectReference task = vm.PowerOffVM_Task();
                        TaskInfo taskInfo = new TaskInfo();
                        // Starting the state at queued forces at least one getTaskInfo query.
                        taskInfo.State = TaskInfoState.queued;
                        // Queued and running states keep polling; error or success ends the loop.
                        while (taskInfo.State != TaskInfoState.error && taskInfo.State != TaskInfoState.success)
                        {
                            taskInfo = Classes.VMwareSVC.getTaskInfo(VMwareHandle,task);
                        }

                    }
                    else
                    { vm.PowerOffVM(); }

                    DateTime t2 = DateTime.Now;
                    // Seconds plus Milliseconds of the elapsed span. For 0 s 800 ms the benchmark
                    // reads 0.8.
                    double calculated = ((t2 - t1).Milliseconds / 1000d) + (t2 - t1).Seconds;
                    TrackData("", "benchmark: " + calculated.ToString() + " seconds", context);

                    // Reached only when every step above finished without throwing.
                    Classes.Utils.CloseConnection(this.connection.Get(context), VMwareHandle);
                }

                catch (Exception ex)
                {
                    // The exception message is wrapped in quotes behind a fixed prefix.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Adds the inner exception's full ToString output, including its stack trace,
                    // on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);

                }
            }
        }
        #endregion
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
    }
}
