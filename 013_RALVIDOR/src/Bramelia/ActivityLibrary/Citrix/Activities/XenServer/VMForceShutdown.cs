/*
 * Forcibly powers off one XenServer VM as a workflow activity, using the XenAPI hard shutdown
 * call. Execute turns the Connection argument into a Session via HelperPersistance. It finds the
 * VM by UUID when one is given, and otherwise by name label. It then issues the blocking or the
 * asynchronous hard shutdown, depending on Wait, and hands the session back to
 * HelperPersistance.CloseConnection. Failures are reported through TrackData and rethrown only
 * when StopOnError is "Yes".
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
    [DisplayName("VM ForceShutdown"), CustomDescription("Forces a VM on Xen Server Host to power off."), ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server"), ShowInToolboxAttribute(true), Designer(typeof(XenServerVMForceShutdownDesigner))]
    public sealed class VMForceShutdown : RALVIDORActivityBase
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public VMForceShutdown()
        {
            // Wait starts as "Yes", so a newly added activity blocks until the shutdown finishes
            // unless the designer changes it.
            Wait = YesNoEditor.YesNo.Yes.ToString();
        }

        /// <summary>
        /// The value is passed unchanged to HelperPersistance.CheckPersistanceConnection, and later
        /// to CloseConnection together with the session that call produced.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Used for the name-label lookup, and also in the "not found" message of both lookup
        /// paths.
        /// </summary>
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
        /// Compared by exact string with "Yes"; any other value, including null, selects the
        /// asynchronous call.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If set to Yes, the task will wait for the operation to complete. If set to No, the activity will be completed immediately after requesting this operation")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" makes the activity do nothing, not even open a
            // session.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Only a null UUID falls back to the name lookup; any non-null value, even an
                    // empty one, is sent to get_by_uuid.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vm = VM.get_by_uuid(session, VMUUID.Get(context));
                        if (vm != null)
                        {
                            if (Wait == YesNoEditor.YesNo.Yes.ToString())
                            {
                                VM.hard_shutdown(session, vm);
                            }
                            else
                            {
                                // The async variant returns a task reference that is not kept, so
                                // the activity completes without seeing whether the shutdown
                                // succeeded.
                                VM.async_hard_shutdown(session, vm);
                            }
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {
                        // When several CynoTec share the name label, only the first one returned is
                        // powered off.
                        List<XenRef<VM>> LstVm = VM.get_by_name_label(session, VMName.Get(context));
                        // An empty list means no VM carries that name label; a message is tracked
                        // and the activity ends normally, without an error.
                        if (LstVm.Count != 0)
                        {
                            if (Wait == YesNoEditor.YesNo.Yes.ToString())
                            {
                                VM.hard_shutdown(session, LstVm[0]);
                            }
                            else
                            {
                                VM.async_hard_shutdown(session, LstVm[0]);
                            }
                            
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    // Reached only when the branch above returned normally; an exception goes
                    // straight to the catch block below.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    // Example: a Message of "timeout" with no inner exception gives: An error has
                    // occurred. The error is "timeout". An inner exception appends a newline and
                    // its full ToString text, which includes its type and stack trace.
                    string sErr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            sErr = sErr + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", sErr, context);

                    // When StopOnError is not "Yes", the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new plain Exception carrying only the text is thrown, so the original
                        // exception type is not passed up.
                        throw new Exception(sErr);
                    }
                }
            }
        }
    }
}
