/*
 * Cleanly reboots one XenServer VM as a workflow activity. Execute obtains a Session from the
 * Connection argument and resolves a VM reference, by UUID or by the first name-label match. It
 * fetches that VM's record, then calls the blocking or asynchronous clean reboot with the record's
 * opaque_ref. Afterwards it returns the session through HelperPersistance.CloseConnection. The
 * local vm variable carries the lookup result to the reboot step; when nothing matched it stays
 * null, which skips the reboot. Errors are tracked and rethrown only when StopOnError is "Yes".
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
    /// This activity is used to reboot a VM
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Reboot"), CustomDescription("Reboots the specified VM"), ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server"), Designer(typeof(XenServerRebootVMDesigner)), ShowInToolboxAttribute(false)]
    public sealed class VMReboot : RALVIDORActivityBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VMReboot()
        {
            // The default "Yes" makes the activity wait for the reboot unless it is changed in the
            // designer.
            Wait = YesNoEditor.YesNo.Yes.ToString();
        }
        /// <summary>
        /// Handed unchanged to CheckPersistanceConnection, and again to CloseConnection alongside
        /// the resulting session.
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
        [Description("Name of the vm to be rebooted")]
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
        /// Only the exact string "Yes" waits; anything else, null included, issues the asynchronous
        /// reboot.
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
                    // Stays null unless one of the lookups below finds a VM; the reboot step
                    // checks it.
                    VM vm = null;
                    // A non-null UUID, even an empty one, takes priority over VMName.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vmref = VM.get_by_uuid(session, VMUUID.Get(context));
                        if (vmref != null)
                        {
                            // get_record costs one more server round trip; only the record's
                            // opaque_ref is used later.
                            vm = VM.get_record(session, vmref);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {
                        // Several CynoTec can share a name label, and only the first returned
                        // reference is used.
                        List<XenRef<VM>> LstVm = VM.get_by_name_label(session, VMName.Get(context));
                        // No matching label leaves vm null, so the reboot is skipped and the
                        // activity ends without an error.
                        if (LstVm.Count != 0)
                        {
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
                            // clean_reboot asks the guest to restart and blocks until the
                            // operation completes or throws.
                            VM.clean_reboot(session, vm.opaque_ref);
                        }
                        else
                        {
                            // The task reference returned by the async call is not kept, so
                            // completion is not observed here.
                            VM.async_clean_reboot(session, vm.opaque_ref);                       
                        }
                    }

                    // Runs only when everything before it returned normally; an exception skips
                    // it.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    // Example: a Message of "busy" with an inner exception gives An error has
                    // occurred. The error is "busy", followed by a newline, "Additional error
                    // info:" and the inner exception's ToString text in quotes.
                    string sErr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            sErr = sErr + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", sErr, context);

                    // When StopOnError is not "Yes", the failure is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sErr);
                    }
                }
            }
        }
    }
}
