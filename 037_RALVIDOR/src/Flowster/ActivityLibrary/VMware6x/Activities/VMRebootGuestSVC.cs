/*
 * Asks a virtual machine's guest operating system to reboot as a workflow step. Execute turns the
 * connection argument into a session handle, builds a VirtualMachine reference from the VM input,
 * fetches its view and calls RebootGuest. It then closes the connection. Any exception becomes a
 * tracked message that is rethrown only when StopOnError is Yes.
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
    /// Listed with the other VM activities, and uses the same connection, VM and Wait parameters
    /// and error handling.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [System.ComponentModel.DisplayName("VM Reboot Guest")]
    [CustomDescription("Reboots the guest operating system of the specified virtual machine")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [Designer(typeof(VMRebootGuestSVCDesigner))]
    public sealed class VMRebootGuestSVC : RALVIDORActivityBase
    {

        /// <summary>
        /// The implicit string-to-InArgument conversion gives Wait the text "true" on a new
        /// instance.
        /// </summary>
        public VMRebootGuestSVC()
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
        /// Execute throws when this resolves to null or empty.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters"), DisplayName("VirtualMachine ID"), Description("Specify the virtual machine you want to reset the guest information" + " (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)"), DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VM { get; set; }
        #endregion
        #region Wait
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
            // When Enabled is anything but the text "Yes", the reboot is skipped and nothing is
            // tracked.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime t1 = DateTime.Now;

                    // Resolves the workflow's connection object into the handle whose client
                    // fetches the VM view.
                    Classes.VMwareSVC.Connect VMwareHandle = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    VMware.Vim.VirtualMachine vm;
                    ManagedObjectReference vmMor = new ManagedObjectReference();

                    vmMor.Type = "VirtualMachine";
                    // The reference is built locally from the ID; the server only checks it when
                    // GetView or RebootGuest runs.
                    vmMor.Value = Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));


                    // A null or empty VM input throws here and is reported by the catch block.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // Fetches the VirtualMachine view on which the reboot is requested.
                    vm = (VMware.Vim.VirtualMachine)VMwareHandle.client.GetView(vmMor, null);

                    // RebootGuest returns no task reference, so Execute has nothing to poll and
                    // goes on once the call returns.
                    vm.RebootGuest();
                  
                    DateTime t2 = DateTime.Now;
                    double calculated = ((t2 - t1).Milliseconds / 1000d) + (t2 - t1).Seconds;

                    // Reached only when the reboot request returned without throwing.
                    Classes.Utils.CloseConnection(this.connection.Get(context), VMwareHandle);
                }

                catch (Exception ex)
                {
                    // The exception message is wrapped in quotes behind a fixed prefix.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's full text is added on a new line only when it exists
                    // and is not empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Every failure is tracked, whether or not it is rethrown.
                    TrackData("", message, context);

                    // When StopOnError is not Yes, the failure ends here and the activity
                    // completes normally.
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
