/*
 * Makes a console screenshot of a virtual machine. Execute gets the live connection, builds a
 * VirtualMachine reference from the VM argument and fetches its view. When Wait is "true" it
 * starts the screenshot task and polls its state until success or error; otherwise it makes the
 * direct CreateScreenshot call. A task error is raised as an exception. The connection is then
 * closed, and failures are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.snapshot_16x16.png")]
    [DisplayName("VM Create Screenshot")]
    [CustomDescriptionAttribute("Creates a screenshot of the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMCreateScreenshotDesigner))]
    public sealed class VMCreateScreenshot : RALVIDORActivityBase
    {
        public VMCreateScreenshot()
        {
            // Defaults Wait to "true", so new activities follow the task-polling path.
            Wait = "true";
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Accepts a raw ID or Get VM output, converted by VMwareSVC.getVMidFromCustomString.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to create screenshot(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Compared after Trim and lowercasing, so " TRUE " selects polling; any other text selects
        /// the direct call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("true")]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect mycon = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference obj = new ManagedObjectReference();

                    obj.Type = "VirtualMachine";

                    obj.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Tests the raw argument for null or empty only, after the conversion above
                    // has already run.
                    if(VM.Get(context) == null || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    VirtualMachine vm = (VirtualMachine)mycon.client.GetView(obj, null);
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Starts the screenshot task and keeps its reference for polling.
                        ManagedObjectReference taskmor = vm.CreateScreenshot_Task();
                        // Seeded as running so the loop below runs at least once.
                        TaskInfo info = new TaskInfo();
                        info.State = TaskInfoState.running;
                        // Each pass re-reads the task's info with VMwareSVC.getTaskInfo; the loop
                        // ends only on success or error, so a task stuck in another state keeps it
                        // polling.
                        while (info.State != TaskInfoState.success && info.State != TaskInfoState.error)
                        {
                            info = VMwareSVC.getTaskInfo(mycon, taskmor);
                        }
                        // A failed task carries its fault here, and its LocalizedMessage becomes
                        // the exception handled below.
                        if (info.Error != null)
                            throw new Exception(info.Error.LocalizedMessage);
                    }
                    else
                    {
                        // Used whenever Wait is anything other than "true" after trimming and
                        // lowercasing.
                        vm.CreateScreenshot();
                    }

                    // Reached only when the screenshot step completed without an exception.
                    Classes.Utils.CloseConnection(connection.Get(context), mycon);
                }
                catch (Exception e)
                {
                    // Adds inner exception details when present; tracked always, rethrown only
                    // when StopOnError is Yes.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (null != e.InnerException && e.InnerException.ToString().Length > 0)
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }

}
