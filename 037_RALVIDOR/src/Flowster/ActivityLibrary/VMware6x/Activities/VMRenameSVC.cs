/*
 * Renames a virtual machine through a VMware connection supplied by an earlier workflow activity.
 * Execute resolves the connection and fetches the VM view from a reference built from the VM
 * argument. Depending on the Wait argument, it then either starts a rename task and polls
 * VMwareSVC.getTaskInfo until the task reaches error or success, or calls Rename directly. The
 * connection is closed only after a successful run. Failures become a logged message, which is
 * rethrown only when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Rename")]
    [CustomDescription("Renames the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRenameSVCDesigner))]
    public sealed class VMRenameSVC : RALVIDORActivityBase
    {

        /// <summary>
        /// The constructor sets Wait to the literal "true" through the implicit
        /// string-to-InArgument conversion. A newly placed activity therefore takes the polling
        /// path unless the designer value is changed.
        /// </summary>
        public VMRenameSVC()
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
        [Description("Specify the virtual machine you want to rename(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// NewName
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Virtual Machine Name")]
        [Description("Enter new Name for the specified Virtual Machine")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NewName { get; set; }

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
            // Unless Enabled equals the enum name "Yes", nothing runs and nothing is logged.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = DateTime.Now;

                    // PersistanceConnectionCheck turns the bound connection value into a
                    // VMwareSVC.Connect. Its client fetches the view, and the same object is
                    // passed to getTaskInfo and CloseConnection.
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The reference has type "VirtualMachine" and a Value derived from the VM
                    // argument by getVMidFromCustomString.
                    VMware.Vim.ManagedObjectReference vmview = new VMware.Vim.ManagedObjectReference();
                    vmview.Type = "VirtualMachine";
                    vmview.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The view is fetched before the argument check below. An exception from
                    // either step, including a failed cast, lands in the catch block.
                    VMware.Vim.VirtualMachine vm = ((VMware.Vim.VirtualMachine)conn.client.GetView(vmview, null));

                    // A null or empty VM argument is rejected with a fixed message, which the
                    // catch block then logs.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }


                    // Wait is trimmed and lower-cased, so " TRUE " selects polling, while any
                    // other text, such as "yes", takes the direct Rename call. A null Wait throws
                    // in Trim and is reported by the catch block.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        //Wait for the rename task to complete!
                        VMware.Vim.ManagedObjectReference taskmor = ((VMware.Vim.ManagedEntity)vm).Rename_Task(NewName.Get(context));
                        // The placeholder TaskInfo starts as running, so the loop body runs at
                        // least once. Each pass asks the server for the task's current state, with
                        // no delay between queries, and the loop ends only on error or success.
                        VMware.Vim.TaskInfo info = new VMware.Vim.TaskInfo();
                        info.State = VMware.Vim.TaskInfoState.running;
                        while (info.State != VMware.Vim.TaskInfoState.error && info.State != VMware.Vim.TaskInfoState.success)
                        {
                            info = VMwareSVC.getTaskInfo(conn, taskmor);
                        }
                    }
                    else
                    {
                        ((VMware.Vim.ManagedEntity)vm).Rename(NewName.Get(context).ToString());
                    }


                    DateTime endTime = DateTime.Now;
                    // Elapsed seconds add the Seconds and Milliseconds parts. For example, 1 s 20
                    // ms gives 1 + 0.02 = 1.02.
                    double tickCount = (endTime - startTime).Milliseconds / 1000.0 + (endTime - startTime).Seconds;


                    // This is reached only when no exception occurred. CloseConnection gets both
                    // the original argument and the resolved Connect object.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // The text quotes ex.Message and, when present, the inner exception's full
                    // ToString output on a new line.
                    var errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errString,  context);
                    // When StopOnError is Yes, the workflow is faulted with a new exception
                    // carrying the same text. Otherwise the activity completes after logging.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }


            }
        }

    }
}
