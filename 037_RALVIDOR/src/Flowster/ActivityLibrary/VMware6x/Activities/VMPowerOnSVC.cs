/*
 * Powers on one virtual machine as a workflow step. Execute turns the connection argument into a
 * session handle, builds a VirtualMachine reference from the VM input and fetches its view. When
 * Wait is "true" it starts PowerOnVM as a task, polls it until success or error, and throws the
 * task's error message if one is set; otherwise it makes the direct call. It then tracks elapsed
 * time and closes the connection, and any exception becomes a tracked message that is rethrown
 * only when StopOnError is Yes.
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
    /// Shares the connection, VM and Wait parameters and the tracking and error handling of the
    /// other VM activities in this branch.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [System.ComponentModel.DisplayName("VM Power On")]
    [CustomDescription("Starts a virtual machine that has been added to a VMware vSphere server and is not already running")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.up_16x16.png")]
    [Designer(typeof(VMPowerOnSVCDesigner))]
    public sealed class VMPowerOnSVC : RALVIDORActivityBase
    {

        /// <summary>
        /// The implicit string-to-InArgument conversion sets Wait to "true", so by default a failed
        /// power-on task surfaces as an error.
        /// </summary>
        public VMPowerOnSVC()
        {
            this.Wait = "true";
        }

        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************
        #region Properties

        #region Parameters
        #region VM
        #region Connect
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }
        #endregion

        /// <summary>
        /// Execute throws when this resolves to null or empty, even though it is also marked as
        /// required.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DefaultValue(""), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine you want to power on" + " (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }
        #endregion
        #region Wait
        /// <summary>
        /// Execute trims and lower-cases the value; only "true" selects polling and the check of
        /// the task error.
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
            // Unless Enabled is the text "Yes", the activity does nothing and tracks nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime t1 = DateTime.Now;

                    // Every server call below goes through this handle, so it is resolved first.
                    Classes.VMwareSVC.Connect VMwareHandle = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    VMware.Vim.VirtualMachine vm;
                    ManagedObjectReference vmMor = new ManagedObjectReference();
                    var searchIndex = VMwareHandle.sic.SearchIndex;

                    vmMor = new ManagedObjectReference();

                    vmMor.Type = "VirtualMachine";
                    // The reference is built locally from the ID, and no server lookup confirms
                    // it.
                    vmMor.Value = Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));


                    // A null or empty VM input throws here and ends up in the catch block.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");


                    // Fetches the view that carries both the task and the direct power-on calls.
                    vm = (VMware.Vim.VirtualMachine)VMwareHandle.client.GetView(vmMor, null);

                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Passing null leaves the optional host argument unset.
                        ManagedObjectReference task = vm.PowerOnVM_Task(null);
                        TaskInfo taskInfo = new TaskInfo();
                        // Starting the state at queued makes the loop query the server at least
                        // once.
                        taskInfo.State = TaskInfoState.queued;
                        // Queued and running states keep polling; error or success ends the loop.
                        while (taskInfo.State != TaskInfoState.error && taskInfo.State != TaskInfoState.success)
                        {
                            taskInfo = Classes.VMwareSVC.getTaskInfo(VMwareHandle, task);
                        }

                        // A task that ended in error carries an Error, and its LocalizedMessage
                        // becomes the exception text the catch block reports.
                        if (taskInfo.Error != null )
                            throw new Exception(taskInfo.Error.LocalizedMessage);

                    }
                    else
                        vm.PowerOnVM(null);

                    DateTime t2 = DateTime.Now;
                    // Seconds plus Milliseconds of the elapsed span. For 5 s 20 ms this gives 5 +
                    // 0.02 = 5.02.
                    double calculated = ((t2 - t1).Milliseconds / 1000d) + (t2 - t1).Seconds;
                    TrackData("", "benchmark: " + calculated.ToString() + " seconds", context);

                    // Reached only after a successful power-on call or task.
                    Classes.Utils.CloseConnection(this.connection.Get(context), VMwareHandle);
                }

                catch (Exception ex)
                {
                    // The error text combines a fixed prefix with the exception message in quotes.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Inner exception details are added only when one exists and its text is not
                    // empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", message, context);

                    // When StopOnError is not Yes, the failure is swallowed after tracking and the
                    // workflow moves on.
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
