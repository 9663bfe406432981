/*
 * Suspends one vSphere virtual machine as a workflow step. Execute does nothing unless Enabled
 * equals the Yes string. It turns the connection input into a live Connect through
 * Utils.PersistanceConnectionCheck, builds a VirtualMachine managed object reference from the VM
 * input, fetches the view and asks it to suspend. When Wait is "true" it starts SuspendVM_Task and
 * polls getTaskInfo until the task ends; otherwise it calls SuspendVM. Any exception becomes one
 * tracked message, which is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

using Designers = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [Designer(typeof(Designers.VMSuspendSVCDesigner))]

    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.pause_16x16.png")]
    [DisplayName("VM Suspend")]
    [CustomDescription("Suspends the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    public sealed class VMSuspendSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets Wait to "true" through InArgument's implicit conversion from string, so a newly
        /// placed activity takes the task-polling branch unless the designer changes it.
        /// </summary>
        public VMSuspendSVC()
        {
            Wait = "true";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to suspend (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolves the bound connection object into the Connect whose client serves
                    // every server call below.
                    Classes.VMwareSVC.Connect persistantConn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference managedobjref = new ManagedObjectReference();
                    managedobjref.Type = "VirtualMachine";
                    // The reference is typed as VirtualMachine so that GetView returns an object
                    // that can be cast to VirtualMachine.
                    managedobjref.Value = Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM input throws a fixed message, which the catch below
                    // wraps, before any view is fetched.
                    if ((VM.Get(context) == null) || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");
                    else
                    {
                        // Passing null as the property list asks GetView for the view without
                        // restricting its properties.
                        VirtualMachine suspendVM = (VirtualMachine)persistantConn.client.GetView(managedobjref, null);

                        if (Wait.Get(context).Trim().ToLower() == "true")
                        {
                            ManagedObjectReference task = suspendVM.SuspendVM_Task();
                            // Seeding the state with running guarantees that the loop below polls
                            // at least once.
                            TaskInfo task_result = new TaskInfo { State = TaskInfoState.running };

                            // Only success or error ends the loop; queued or running states make
                            // it call getTaskInfo again straight away.
                            while ((task_result.State != TaskInfoState.success) && (task_result.State != TaskInfoState.error))
                            {
                                task_result = Classes.VMwareSVC.getTaskInfo(persistantConn, task);
                            }

                            //Check if any errors occurred during the task
                            if (task_result.Error != null)
                                throw new Exception(task_result.Error.LocalizedMessage);
                        }
                        else
                            suspendVM.SuspendVM();
                    }

                    // Reached only when no exception was thrown above.
                    Classes.Utils.CloseConnection(connection.Get(context), persistantConn);
                }
                catch (Exception ex)
                {
                    // For a message "boom" this builds: An error has occurred. The error is
                    // "boom". The inner exception's full ToString, if non-empty, is appended on a
                    // new line.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // The error is always recorded under an empty key, even when it is not
                    // rethrown.
                    this.TrackData("", err, context);

                    // When StopOnError is not Yes the exception is swallowed and the workflow
                    // continues after this activity.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
