/*
 * Shuts down a XenServer VM picked by UUID or, failing that, by name label, and reports "off"
 * through Output. Execute resolves the session and fetches every VM record once. It then scans
 * that same snapshot twice: first for a UUID match and, only when nothing was marked found, for a
 * name match. Shutdown failures inside either scan are swallowed so the loop can move on. Failures
 * outside them go to the shared handler, which tracks the message and rethrows only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to shutdown a VM on Citrix XenServer.
    /// </summary>  
    [Designer(typeof(XenServerShutDownDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Shuts down Citrix Guest")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [DisplayName("Shutdown Guest")]
    public sealed class GuestShutDownByName : RALVIDORActivityBase
    {
        public GuestShutDownByName()
        {
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> input
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("VMName")]
        [Description("Enter the VM Name to be shutdown. You can retrieve this parameter by using ListHostCynotec activity")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMName
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the VM UUID to be shutdown. You can retrieve this parameter by using ListHostCynotec activity. This parameter takes precedence over Vm Name")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMUUID
        {
            get;
            set;
        }
       
        [Category("Read-Only Output")]
        [DisplayName("Output state")]
        [Description("Outputs the power state of VM (on / off)")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as text against the name of YesNo.Yes; any other value skips the
            // activity and leaves Output unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var session = HelperPersistance.CheckPersistanceConnection(input.Get(context));
                    // Only null in both arguments is rejected; an empty string counts as given and
                    // is compared as is in the scans below.
                    if (VMName.Get(context) == null && VMUUID.Get(context) == null)
                    {
                        throw new Exception("Please enter VM name or VM UUID");
                    }

                    var found = false;
                    // All records are fetched in one call and reused by both scans, so a VM
                    // created or renamed after this point is not seen.
                    var cynotec = XenAPI.VM.get_all_records(session);
                    foreach (var vm in cynotec)
                    {
                        // The null check keeps an unset UUID from taking part in the comparison;
                        // VMUUID is read from the context again on each iteration.
                        if (VMUUID.Get(context) != null && vm.Value.uuid == VMUUID.Get(context))
                        {
                            try
                            {
                                // found is set before the shutdown call, so a UUID match skips the
                                // name scan even when shutdown throws. In that case the empty
                                // catch lets the loop continue with the remaining records.
                                found = true;
                                XenAPI.VM.shutdown(session, vm.Key.opaque_ref);
                                Output.Set(context, "off");
                                break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    // The name scan runs only when no record matched the UUID, which is how the
                    // UUID takes precedence over the name.
                    if (!found)
                    {
                        foreach (var vm in cynotec)
                        {
                            if (VMName.Get(context) != null && vm.Value.name_label == VMName.Get(context))
                            {
                                try
                                {
                                    // Among VMs that share the name, the first whose shutdown
                                    // succeeds ends the scan; a failed shutdown moves on to the
                                    // next VM with that name.
                                    XenAPI.VM.shutdown(session, vm.Key.opaque_ref);
                                    Output.Set(context, "off");
                                    break;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Please wait until host will be shut down", context);
                    }
                    // Output is set to "off" on every path that reaches here, including when
                    // neither scan matched a VM or every shutdown attempt threw.
                    Output.Set(context, "off");
                    HelperPersistance.CloseConnection(input.Get(context), session);
                }
                catch (Exception ex)
                {
                    // The tracked text gets an "Error : " prefix, while the rethrown exception
                    // carries the message without it.
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + track, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }
        }

    }
}
