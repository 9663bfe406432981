/*
 * Deletes a virtual machine through a VMware connection supplied by an earlier workflow activity.
 * Execute resolves that connection, builds a managed object reference from the VM argument,
 * fetches the VM view and starts its destroy task. It then logs the elapsed time through TrackData
 * and closes the connection. Any exception becomes a logged message, which is rethrown only when
 * StopOnError is Yes.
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
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the VMware6x virtual
    /// machine path and bind it to its own designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("VM Remove")]
    [CustomDescription("Removes the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMRemoveSVCDesigner))]
    public sealed class VMRemoveSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Connection
        /// </summary>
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
        [Description("Specify the virtual machine you want to remove (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="context">context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name "Yes". Any other value skips the whole
            // activity without logging anything or touching the connection.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime startTime = DateTime.Now;

                    // The connection argument holds whatever the connect activity produced.
                    // PersistanceConnectionCheck turns it into a VMwareSVC.Connect, whose client
                    // performs the lookup below and which is passed to CloseConnection at the end.
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The reference has type "VirtualMachine", and its Value comes from
                    // getVMidFromCustomString applied to the VM argument. GetView uses it to
                    // identify the target.
                    VMware.Vim.ManagedObjectReference vmview= new VMware.Vim.ManagedObjectReference();
                    vmview.Type = "VirtualMachine";
                    vmview.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM argument is rejected before GetView is called. The
                    // message reaches the log through the catch block.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // GetView returns a general view object, and the cast throws if that object is
                    // not a VirtualMachine. The destroy call that follows returns a task reference
                    // that is not kept, so the activity continues without waiting for the deletion
                    // to finish.
                    VMware.Vim.VirtualMachine vm = ((VMware.Vim.VirtualMachine)conn.client.GetView(vmview, null));

                    //This will also delete the disks associated with the VM (warning) 
                    vm.Destroy_Task();

                    DateTime endTime = DateTime.Now;
                    // Elapsed seconds combine the Seconds and Milliseconds parts of the span. For
                    // example, 2 s 345 ms gives 2 + 0.345 = 2.345.
                    double tickCount = (endTime - startTime).Milliseconds / 1000.0 + (endTime - startTime).Seconds;


                    // The benchmark text goes to workflow tracking with an empty first argument.
                    this.TrackData("", "benchmark: " + tickCount.ToString() + " seconds",  context);


                    // This runs only on success. CloseConnection receives both the original
                    // argument and the resolved Connect object.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // The message quotes ex.Message. When an inner exception exists, its full
                    // ToString text, including type and stack trace, is appended on a new line.
                    var errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errString,  context);
                    // When StopOnError is Yes, a new exception with the same text faults the
                    // workflow. Otherwise the error is only logged and the activity completes
                    // normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }
                }


            }
        }

    }
}
