/*
 * Cleanly shuts down one XenServer VM as a workflow activity. Execute gets a Session from the
 * Connection argument through HelperPersistance and resolves the VM, by UUID or by the first
 * name-label match. It loads the VM's record, then issues the blocking or asynchronous clean
 * shutdown according to Wait, using the record's opaque_ref. The local vm variable links the
 * lookup to the shutdown; when it stays null, the shutdown is skipped. The session is then passed
 * to HelperPersistance.CloseConnection, and errors are tracked and rethrown only when StopOnError
 * is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to power off a VM from a XenServer host
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("VM PowerOff"), CustomDescription("Powers off a VM on Xen Server Host."), ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server"), Designer(typeof(PowerOffVMXenServerDesigner)), ShowInToolboxAttribute(false)]
    public sealed class XenServerVMPowerOff : RALVIDORActivityBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XenServerVMPowerOff()
        {
            // The default "Yes" makes the activity wait for the shutdown to finish.
            Wait = YesNoEditor.YesNo.Yes.ToString();
        }

        /// <summary>
        /// Handed unchanged to CheckPersistanceConnection, and again to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be shutdown")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        /// <summary>
        /// An exact match with "Yes" selects the blocking call; every other value, null included,
        /// selects the async one.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If set to Yes, the task will wait for the operation to complete. If set to No, the activity will be completed immediately after requesting this operation")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Remains null if neither lookup matches, which makes the shutdown below a
                    // no-op.
                    VM vm = null;
                    // A non-null UUID, even an empty one, is used instead of VMName.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vmref = VM.get_by_uuid(session, VMUUID.Get(context));
                        if (vmref != null)
                        {
                            vm = VM.get_record(session, vmref);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {
                        // Only the first of possibly several VMs with this name label is used.
                        List<XenRef<VM>> LstVm = VM.get_by_name_label(session, VMName.Get(context));
                        if (LstVm.Count != 0)
                        {
                            // The record is loaded only to read its opaque_ref for the shutdown
                            // call.
                            vm = VM.get_record(session, LstVm[0]);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    if (vm != null) 
                    {
                        if (Wait == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // clean_shutdown asks the guest OS to shut down and blocks until that
                            // completes or fails.
                            VM.clean_shutdown(session, vm.opaque_ref);
                        }
                        else
                        {
                            // The returned task reference is not kept, so the activity ends
                            // without knowing the outcome.
                            VM.async_clean_shutdown(session, vm.opaque_ref);
                        }
                    }
                    
                    // Not reached if any earlier call threw.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    // Example: a Message of "timeout" with no inner exception produces An error
                    // has occurred. The error is "timeout". A non-empty inner exception appends a
                    // newline, "Additional error info:" and its ToString text.
                    string sErr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            sErr = sErr + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", sErr, context);

                    // Any StopOnError value other than "Yes" leaves the failure only in tracked
                    // data, and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sErr);
                    }
                }
            }
        }
    }
}
