/*
 * Resets the guest operating system information of a virtual machine through a VMware connection
 * supplied by an earlier workflow activity. Execute resolves the connection, builds a VM reference
 * from the VM argument, rejects a null or empty argument, fetches the view and issues the reset as
 * one direct call. The connection is closed after success. Exceptions are turned into a tracked
 * message and are rethrown only when StopOnError is Yes.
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
    [DisplayName("VM Reset Guest Information")]
    [CustomDescription("Resets the Guest Operating System Information of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMResetGuestInformationSVCDesigner))]
    public sealed class VMResetGuestInformationSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// The constructor sets Wait to "true" through the implicit string-to-InArgument
        /// conversion, so the property starts with a value in the designer.
        /// </summary>
        public VMResetGuestInformationSVC()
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
        [Description("Specify the virtual machine you want to reset the guest information (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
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
            // Unless Enabled equals the enum name "Yes", the activity ends immediately.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = DateTime.Now;

                    // PersistanceConnectionCheck converts the bound connection value into the
                    // VMwareSVC.Connect whose client fetches the view. The same object is passed
                    // to CloseConnection afterwards.
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The reference of type "VirtualMachine" takes its Value from
                    // getVMidFromCustomString applied to the VM argument.
                    VMware.Vim.ManagedObjectReference vmview= new VMware.Vim.ManagedObjectReference();
                    vmview.Type = "VirtualMachine";
                    vmview.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM argument is rejected here before GetView runs. The
                    // message is logged by the catch block.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The cast throws if the fetched view is not a VirtualMachine, and the catch
                    // block reports it.
                    VMware.Vim.VirtualMachine vm = ((VMware.Vim.VirtualMachine)conn.client.GetView(vmview, null));

                    // The guest information reset is issued as a single direct call, and no task
                    // is polled afterwards.
                    vm.ResetGuestInformation();

                    DateTime endTime = DateTime.Now;
                    // Seconds and Milliseconds parts are added. For example, 0 s 750 ms gives
                    // 0.75.
                    double tickCount = (endTime - startTime).Milliseconds / 1000.0 + (endTime - startTime).Seconds;


                    // This is reached only on success. CloseConnection receives the original
                    // argument and the resolved connection.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // ex.Message is quoted, and the inner exception's full ToString text is added
                    // on a new line when present.
                    var errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errString,  context);
                    // When StopOnError is Yes, a new exception with the same text faults the
                    // workflow. Otherwise the activity finishes after logging.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }


            }
        }

    }
}
