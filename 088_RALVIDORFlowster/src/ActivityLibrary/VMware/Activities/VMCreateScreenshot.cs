/*
 * Takes a screenshot of one virtual machine over a VMware connection that an earlier workflow
 * activity supplies. Execute resolves the connection and builds a VirtualMachine reference from
 * the VM argument. When Wait is true it starts CreateScreenshot_Task and polls its TaskInfo until
 * the task ends. Otherwise it fires the asynchronous proxy call and moves on. The connection then
 * goes to Utils.CloseConnection, and any exception becomes a status message that TrackData records
 * and that is rethrown only when StopOnError is Yes.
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
using System.Globalization;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [DisplayName("VM Create Screenshot")]
    [CustomDescription("Creates a screenshot of the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMCreateScreenshotDesigner))]
    public sealed class VMCreateScreenshot : RALVIDORActivityBase
    {
        public VMCreateScreenshot()
        {
            // Wait holds text, not a bool. The string converts implicitly to an
            // InArgument<string>, so a new activity waits unless the designer changes it.
            this.Wait = "true";
        }

        /// <summary>
        /// The same object is read twice, by PersistanceConnectionCheck at the start of Execute and
        /// by CloseConnection at the end.
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [Description("Specify the virtual machine you want to create screenshot(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DisplayName("VirtualMachine ID")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DisplayName("Wait")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes text, Execute does nothing at all, not even tracking.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect VMwareStack = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference searchVM = new ManagedObjectReference();
                    searchVM.type = "VirtualMachine";
                    // getVMidFromCustomString turns the user text into the bare managed-object ID.
                    // It runs before the empty check below, so that helper is the first to see
                    // null or empty input.
                    searchVM.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty) throw new Exception("The specified Virtual Machine is invalid.");

                    // Trim and ToLower make " True " count as waiting. Any other text, such as
                    // "yes", takes the asynchronous branch. A null Wait value throws here and is
                    // reported by the catch block.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        var ts1 = VMwareStack.service.CreateScreenshot_Task(searchVM);
                        var info = new TaskInfo();
                        // Seeding the state as running makes the loop below query the server at
                        // least once.
                        info.state = TaskInfoState.running;
                        // Keeps calling getTaskInfo, with no pause, until the task reports success
                        // or error, so queued or running states keep it looping.
                        while (((info.state != TaskInfoState.success) && (info.state != TaskInfoState.error)))
                        {
                            info = VMwareSVC.getTaskInfo(VMwareStack, ts1);
                        }
                        // A task that ended in error surfaces the server's localized message as an
                        // exception, which the catch block then formats.
                        if ((info.error != null))
                            throw new System.Exception(info.error.localizedMessage);
                    }
                    else
                    {

                        // Starts the call without waiting for its result, so nothing here observes
                        // whether the screenshot succeeded.
                        VMwareStack.service.CreateScreenshot_TaskAsync(searchVM);
                    }
                    // Reached only when nothing above has thrown.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), VMwareStack);
                }
                catch (Exception ex)
                {
                    // For example, a message of boom becomes: An error has occurred. The error is
                    // "boom". Any inner exception is appended in full on a new line.
                    var strStatus = "An error has occurred. The error is \"" + ex.Message.ToString(CultureInfo.InvariantCulture) + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) strStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", strStatus, context);
                    // Unless StopOnError is Yes, the error is only tracked and the workflow
                    // carries on past this activity.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(strStatus);
                }
            }
        }
    }
}
