/*
 * Resets a virtual machine through a VMware connection passed in from an earlier workflow
 * activity. Execute resolves the connection, builds a VM reference from the VM argument, rejects a
 * null or empty argument and fetches the VM view. It then either starts a reset task, polls it
 * through VMwareSVC.getTaskInfo and raises any task error, or calls ResetVM directly. The
 * connection is closed on success. Any failure is logged and is rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Reset")]
    [CustomDescription("Resets the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMResetDesigner))]
    public sealed class VMReset : RALVIDORActivityBase
    {
        /// <summary>
        /// Through the implicit string-to-InArgument conversion, Wait defaults to "true", which
        /// selects the polling branch.
        /// </summary>
        public VMReset()
        {
            this.Wait = "true";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// VM
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to reset (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Wait
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="context">context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the enum name "Yes". Otherwise the activity does nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = DateTime.Now;

                    // The bound connection value becomes a VMwareSVC.Connect. Its client serves
                    // GetView, and the same object is used for task polling and closing.
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The reference of type "VirtualMachine" gets its Value from
                    // getVMidFromCustomString applied to the VM argument.
                    VMware.Vim.ManagedObjectReference vmview= new VMware.Vim.ManagedObjectReference();
                    vmview.Type = "VirtualMachine";
                    vmview.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The VM argument is checked for null or empty before the view is fetched. The
                    // thrown message is logged by the catch block.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // A view that is not a VirtualMachine makes this cast throw, and the catch
                    // block handles that like any other error.
                    VMware.Vim.VirtualMachine vm = ((VMware.Vim.VirtualMachine)conn.client.GetView(vmview, null));

                    // Matching is done after trimming and lower-casing, so "True" or " true "
                    // wait, while any other value uses the direct call. A null Wait throws in Trim
                    // and is caught below.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        //Wait for the reset task to complete!
                        VMware.Vim.ManagedObjectReference taskmor = vm.ResetVM_Task();
                        // The placeholder state "running" forces at least one server query. The
                        // loop then keeps querying, without pausing, until the state is error or
                        // success.
                        VMware.Vim.TaskInfo info = new VMware.Vim.TaskInfo();
                        info.State = VMware.Vim.TaskInfoState.running;
                        while (info.State != VMware.Vim.TaskInfoState.error && info.State != VMware.Vim.TaskInfoState.success)
                        {
                            info = VMwareSVC.getTaskInfo(conn, taskmor);
                        }

                        // After polling, a populated Error on the task info is raised with the
                        // server's localized message. A failed reset therefore reaches the catch
                        // block instead of counting as success.
                        if (info.Error != null)
                        {
                            throw new Exception(info.Error.LocalizedMessage);
                        }
                    }
                    else
                    {
                        // Without Wait, ResetVM is called directly, and no task state is inspected
                        // here.
                        vm.ResetVM();
                    }

                    DateTime endTime = DateTime.Now;
                    // The elapsed value adds the Seconds and Milliseconds parts. For example, 3 s
                    // 500 ms gives 3.5.
                    double tickCount = (endTime - startTime).Milliseconds / 1000.0 + (endTime - startTime).Seconds;


                    // This runs only on success. Both the original argument and the resolved
                    // connection go to CloseConnection.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // The message quotes ex.Message and appends the inner exception's full
                    // ToString output when it is present.
                    var errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errString,  context);
                    // When StopOnError is Yes, the same text is rethrown and faults the workflow.
                    // Otherwise the error is only tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }


            }
        }

    }
}
