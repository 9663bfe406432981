/*
 * Reloads one virtual machine as a workflow activity. Execute resolves the connection argument
 * into a VMwareSVC.Connect, points a VirtualMachine ManagedObjectReference at the VM given by the
 * user, and calls Reload. The call either blocks or goes through the proxy's Async variant
 * depending on Wait; the connection is then passed to Utils.CloseConnection. When Enabled is not
 * "Yes" nothing happens. Failures are logged through TrackData and rethrown only if StopOnError is
 * "Yes".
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
    /// Activity used for reloading a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Reload")]
    [CustomDescriptionAttribute("Reloads the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMReloadSVCDesigner))]
    public sealed class VMReloadSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults Wait to "true" so the activity blocks on Reload unless the workflow author
        /// changes it.
        /// </summary>
        public VMReloadSVC()
        {
            //defaults
            this.Wait = "true";
        }

        /// <summary>
        /// Output of the Connect to host activity, kept as object; Utils.PersistanceConnectionCheck
        /// converts it and Utils.CloseConnection receives it again at the end.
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
        /// Converted by VMwareSVC.getVMidFromCustomString into the Value of the VirtualMachine
        /// reference.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to reload (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Only text equal to "true" after trimming and lower-casing waits; everything else,
        /// including "TRUE " being accepted, follows that single comparison.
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
        /// Returns without doing anything unless Enabled equals the string "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Timing starts before the connection is resolved, so the measured span
                    // includes that step.
                    DateTime startTime = System.DateTime.Now;

                    // The same argument value is given back to CloseConnection later, so both
                    // calls see one connection object.
                    VMwareSVC.Connect vmConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference objmor = new ManagedObjectReference();

                    ManagedObjectReference HostManager = vmConnect.sic.searchIndex;

                    ManagedObjectReference mor_Host = new ManagedObjectReference();

                    // A ManagedObjectReference needs both a type and a Value for the server to
                    // find the object.
                    mor_Host.type = "VirtualMachine";

                    mor_Host.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // Turns a missing VM argument into an exception handled by the catch below.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Whitespace and letter case are ignored; a null Wait throws here and lands in
                    // the catch.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Blocks until the server replies to Reload.
                        vmConnect.service.Reload(mor_Host);
                    }
                    else
                    {
                        // Starts Reload and returns immediately; any server error from this
                        // request is not seen by this activity.
                        vmConnect.service.ReloadAsync(mor_Host);
                    }


                    DateTime finalTime = System.DateTime.Now;
                    // Elapsed seconds built from the TimeSpan's Seconds and Milliseconds parts,
                    // e.g. 1.2 s gives 1 + 0.2 = 1.2.
                    double time = ((finalTime - startTime).Milliseconds / 1000.0) + (finalTime - startTime).Seconds;

                    // Skipped whenever an exception jumped to the catch block.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), vmConnect);
                }
                catch (Exception ex)
                {
                    // The user-facing message always starts with the outer exception's Message.
                    string userError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        // Appended only when an inner exception exists and its ToString text is
                        // non-empty.
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            userError = userError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    // Logging happens for every caught error, whether or not the activity then
                    // stops the workflow.
                    this.TrackData("", userError, context);

                    // With StopOnError other than "Yes" the exception is swallowed and the
                    // workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(userError);
                    }
                }
            }
        }
    }
}
