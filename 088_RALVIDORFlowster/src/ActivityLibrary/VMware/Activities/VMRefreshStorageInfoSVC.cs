/*
 * Refreshes the storage information of one virtual machine as a workflow activity. Execute turns
 * the connection argument into a VMwareSVC.Connect and builds a VirtualMachine
 * ManagedObjectReference from the VM argument. It then calls RefreshStorageInfo, either blocking
 * or through the proxy's Async variant depending on Wait, and finally hands the connection to
 * Utils.CloseConnection. Nothing runs unless Enabled is "Yes". Any exception becomes a message
 * logged through TrackData and is rethrown only when StopOnError is "Yes", so by default the
 * workflow carries on after a failure.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Activity used for refreshing the storage information of a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Refresh Storage Info")]
    [CustomDescriptionAttribute("Refreshes Storage Info for the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMRefreshStorageInfoSVCDesigner))]
    public sealed class VMRefreshStorageInfoSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Wait starts as "true" through the implicit string-to-InArgument conversion, matching its
        /// DefaultValue attribute, so a newly placed activity blocks until the server call returns.
        /// </summary>
        public VMRefreshStorageInfoSVC()
        {
            //defaults
            this.Wait = "true";
        }

        /// <summary>
        /// Holds whatever the Connect to host activity produced, typed as object; Execute passes it
        /// to Utils.PersistanceConnectionCheck to get a usable VMwareSVC.Connect, and later gives
        /// the same value back to Utils.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// The text is not sent as-is: VMwareSVC.getVMidFromCustomString turns it into the
        /// identifier placed in the ManagedObjectReference.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to refresh storage information (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Read as free text, trimmed and lower-cased before comparing with "true"; " True " waits,
        /// while "false", "yes" or any other text takes the non-waiting branch.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait
        {
            get;
            set;
        }

        /// <summary>
        /// Enabled is compared with the enum name "Yes"; for any other value the method returns
        /// without contacting the server or logging anything.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // startTime and finalTime bracket the connection setup and the server call for
                    // the elapsed-time figure computed afterwards.
                    DateTime startTime = System.DateTime.Now;

                    VMwareSVC.Connect vmConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference objmor = new ManagedObjectReference();

                    ManagedObjectReference HostManager = vmConnect.sic.searchIndex;

                    ManagedObjectReference mor_Host = new ManagedObjectReference();

                    // The server identifies the target by the type "VirtualMachine" plus the Value
                    // set next, so no lookup is needed to name the VM.
                    mor_Host.type = "VirtualMachine";

                    mor_Host.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // Throwing here sends an empty or null VM argument through the same TrackData
                    // and StopOnError handling as a server fault.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // A null Wait value throws at Trim and is handled by the catch block like any
                    // other error.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The blocking proxy call returns only after the server has answered the
                        // refresh request.
                        vmConnect.service.RefreshStorageInfo(mor_Host);
                        
                    }
                    else
                    {
                        // The Async proxy method starts the request and returns at once, so the
                        // activity completes without learning whether the refresh succeeded.
                        vmConnect.service.RefreshStorageInfoAsync(mor_Host);
                    }


                    DateTime finalTime = System.DateTime.Now;
                    // Adds the Milliseconds and Seconds components of the elapsed TimeSpan; for
                    // 2.345 s this gives 0.345 + 2 = 2.345.
                    double time = ((finalTime - startTime).Milliseconds / 1000.0) + (finalTime - startTime).Seconds;

                    // Reached only when every earlier step succeeded; the catch path does not call
                    // CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), vmConnect);
                }
                catch (Exception ex)
                {
                    // Example: an exception with message Timeout and no inner exception gives: An
                    // error has occurred. The error is "Timeout".
                    string userError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        // The inner exception's full ToString, including its stack trace, is
                        // appended on a new line.
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            userError = userError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    this.TrackData("", userError, context);

                    // Only "Yes" rethrows, and the new Exception carries just the message text, so
                    // the original exception's type and stack trace are not passed on; otherwise
                    // the error ends here after logging.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(userError);
                    }
                }
            }
        }
    }
}
