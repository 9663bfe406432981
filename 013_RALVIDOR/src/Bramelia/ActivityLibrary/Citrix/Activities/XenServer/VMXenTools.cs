/*
 * Reports whether a XenServer VM, picked by UUID or by name label, has XenServer Tools, writing
 * "Optimized", "XenServer Tools not installed" or "Unknown" to OutputResult. Execute gets a
 * Session through HelperPersistance from xenSession, scans all VM records, and stops at the first
 * VM matching the given key. A match counts as found only if it is running, and its guest metrics
 * reference then decides between optimized and not installed. The connection is closed through
 * HelperPersistance on success. Errors go to TrackData and are rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;

using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using System.ComponentModel;

using XenAPI;

using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM XenServer Tools")]
    [CustomDescription("Retrieves the xen tools information")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(GetVMStorageDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMXenTools : RALVIDORActivityBase
    {
        public VMXenTools()
        {

        }

        /// <summary>
        /// Connection object from the connect activity. It is given to HelperPersistance to obtain
        /// the Session and again to close it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }

        /// <summary>
        /// Compared exactly with each VM's name_label. It is consulted only when VMUUID is null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the VM name. You can use ListVMHosts activity in order to take VM Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName
        {
            get;
            set;
        }

        /// <summary>
        /// When this is non-null, VMName is ignored entirely, even if no VM has this UUID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("Enter the VM UUID. This parameter takes precedence over VM Name. You can use ListVMHosts activity in order to take VM UUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMUUID
        {
            get;
            set;
        }

        /// <summary>
        /// Receives exactly one of three strings, chosen by the Found and Optimized flags after the
        /// loop.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Virtualization State")]
        [Description("Outputs the result of virtualization state e.g. Optimized, XenServer Tools not installed, Unknown")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputResult
        {
            get;
            set;
        }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session Session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // All VM records are fetched once. Each entry pairs a VM reference (Key) with
                    // its record (Value).
                    var allCynoTec = VM.get_all_records(Session);
                    // Found is set only for a matching VM that is running. Optimized is set only
                    // when that VM also has a usable guest metrics reference.
                    Boolean Optimized = false;
                    Boolean Found = false;

                    //Loop through CynoTec
                    foreach (var _VM in allCynoTec)
                    {
                        //Loop through options to find specific name
                        if (VMUUID.Get(context) != null)
                        {
                            // The branch chosen depends only on the inputs, so every VM in
                            // allCynoTec is tested against the same key.
                            if (_VM.Value.uuid == VMUUID.Get(context))
                            {
                                //Check if VM is running
                                String currentVMOpaqueReference = _VM.Key.opaque_ref;
                                // A matching VM that is not running ends the loop with Found still
                                // false, so the result is "Unknown", the same as no match at all.
                                if (_VM.Value.power_state != vm_power_state.Running)
                                {
                                    //Only running CynoTec can be checked
                                    break;
                                }

                                //Get virtualization state
                                XenRef<VM_guest_metrics> vmGuestMetrics = VM.get_guest_metrics(Session, currentVMOpaqueReference);
                                Found = true;
                                // A metrics reference whose opaque_ref contains "null" in any
                                // letter case, for example "NULL", is treated as no metrics. In
                                // that case the VM is reported as found without tools.
                                if (vmGuestMetrics.opaque_ref.ToLower().Contains("null"))
                                {
                                    //Xen Tools not installed
                                    break;
                                }

                                //Check virtualization state
                                Optimized = true;
                                // Breaking here stops at the first UUID match, so later records
                                // with the same UUID are never examined.
                                break;

                            }
                        }
                        else
                        {
                            if (VMName.Get(context) != null)
                            {
                                // Same steps as the UUID branch, keyed on name_label. With
                                // duplicate names, only the first VM in record order is checked.
                                if (_VM.Value.name_label == VMName.Get(context))
                                {
                                    //Check if VM is running
                                    String currentVMOpaqueReference = _VM.Key.opaque_ref;
                                    if (_VM.Value.power_state != vm_power_state.Running)
                                    {
                                        //Only running CynoTec can be checked
                                        break;
                                    }

                                    //Get virtualization state
                                    XenRef<VM_guest_metrics> vmGuestMetrics = VM.get_guest_metrics(Session, currentVMOpaqueReference);
                                    Found = true;
                                    if (vmGuestMetrics.opaque_ref.ToLower().Contains("null"))
                                    {
                                        //Xen Tools not installed
                                        break;
                                    }

                                    //Check virtualization state
                                    Optimized = true;
                                    break;

                                }
                            }
                        }
                    }

                    // & evaluates both operands here. Optimized is set only after Found, so this
                    // branch means a running VM with metrics.
                    if (Optimized & Found)
                    {
                        OutputResult.Set(context, "Optimized");

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("State", "Optimized", context);
                        }

                    }
                    else if (!Optimized & Found != false)
                    {
                        OutputResult.Set(context, "XenServer Tools not installed");

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("State", "XenServer Tools not installed", context);
                        }
                    }
                    else if(!Found)
                    {
                        OutputResult.Set(context, "Unknown");

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("State", "Unknown", context);
                        }
                    }

                    // The connection is closed only on the success path, because an exception
                    // jumps past this line to the catch.
                    HelperPersistance.CloseConnection(xenSession.Get(context), Session);
                }
                catch (Exception ee)
                {
                    string message = "An error has occurred. The error is " + "\"" + ee.Message.ToString() + "\"";
                    if (ee.InnerException != null && ee.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: " + "\"" + ee.InnerException.ToString() + "\"";
                    // The message is tracked under an empty key and, unlike the text built above
                    // it, without any prefix.
                    TrackData("", message, context);
                    // Unless StopOnError is Yes, the error is only tracked, OutputResult is left
                    // unset, and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }
        }
    }
}
