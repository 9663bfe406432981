/*
 * Applies a named customization spec to a virtual machine through the VMware API and reports the
 * outcome as text. Execute turns the bound connection into a live connection and builds a
 * VirtualMachine reference from the VM string. It fetches the spec from the server's customization
 * spec manager, starts CustomizeVM_Task, and polls the task until it ends in success or error. The
 * result goes to Output and, if enabled, to tracking, and the connection is handed back to
 * Utils.CloseConnection. Any exception becomes one message string, which is tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Customize")]
	[CustomDescription("Customize a virtual machine using a designated script")] 
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMCustomizeDesigner))]
    public sealed class VMCustomize : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object. Utils.PersistanceConnectionCheck turns it into a VMwareSVC.Connect at
        /// run time, and the same value is passed back to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
		[DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not used as is: VMwareSVC.getVMidFromCustomString turns it into the ID placed in the
        /// managed object reference.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to customize (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// The name that is looked up through the server's customization spec manager.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Customization Spec")]
        [Description("Specify the customization spec that will be used to customize the virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> customSpec { get; set; }

        /// <summary>
        /// Holds either "Completed" or the localized message of the failed task's error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message from the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes. Any other value makes the
            // activity do nothing and leaves Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool customizationStatus = false;
                VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                // Built by hand from the type name and the derived ID. No lookup happens at this
                // point.
                ManagedObjectReference target = new ManagedObjectReference();
                target.type = "VirtualMachine";
                target.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                // Null or empty input is rejected with a message that the outer catch reports.
                if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                {
                    throw new Exception("The specified Virtual Machine is invalid.");
                }

                CustomizationSpecItem spec = null;
                // Any failure while reading the service content or fetching the spec is replaced
                // by one fixed message. The original exception is dropped, so the outer catch has
                // no inner exception to append.
                try
                {
                    ManagedObjectReference custSpecMgr = conn.service.RetrieveServiceContent(conn.svcRef).customizationSpecManager;
                    spec = conn.service.GetCustomizationSpec(custSpecMgr, customSpec.Get(context));

                }
                catch(Exception) {
                    throw new Exception("Error getting the customization spec");
                }
                
                // spec.spec is the specification held inside the returned item. The call returns a
                // task reference, and the customization itself runs on the server.
                ManagedObjectReference cTask = conn.service.CustomizeVM_Task(target, spec.spec);
                TaskInfo tInfo = new TaskInfo();
                // Seeding the state with running makes the loop body run at least once.
                tInfo.state = TaskInfoState.running;
                // Calls getTaskInfo again and again until the state becomes success or error.
                // Queued and running states keep the loop going.
                while (tInfo.state != TaskInfoState.success && tInfo.state != TaskInfoState.error)
                {
                    tInfo = VMwareSVC.getTaskInfo(conn, cTask);
                }
                if (tInfo.state == TaskInfoState.success)
                {
                    customizationStatus = true;
                }

                // A failed task does not throw. Its server message becomes the output instead, so
                // StopOnError is not triggered by a failed customization.
                if (!customizationStatus)
                {
                    Output.Set(context, tInfo.error.localizedMessage);
                }
                else
                {
                    Output.Set(context, "Completed");
                }
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                        this.TrackData("Output", Output.Get(context).ToString(), context);
                }

                    // Reached only on the success path. An exception thrown earlier skips this
                    // call.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // Example: a failed spec fetch yields An error has occurred. The error is
                    // "Error getting the customization spec", with no additional info line.
                    string result = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        result += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", result, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on with Output unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                }
            }
        }
    }
}
