/*
 * Powers a vCloud VM on or off, depending on an operation chosen in the designer. Execute casts
 * the CloudVM argument to the SDK VM, calls PowerOn when BootOperation matches the On entry of
 * PowerOnOffEditor and PowerOff in every other case, and then sets Output to "true". Failures of
 * the caught types are recorded through TrackData, and Output is left unset.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common;
using com.vmware.vcloud.sdk;
using com.vmware.vcloud.sdk.utility;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.power_16x16.png")]
    [DisplayName("PowerVM")]
    [CustomDescriptionAttribute("Power on-off VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMPowerOnSVCDesigner))]
    public sealed class PowerVM : RALVIDORActivityBase
    {

        public PowerVM()
        {
        }

        /// <summary>
        /// A plain string fixed at design time through PowerOnOffEditor rather than an InArgument,
        /// so it cannot be bound to a workflow variable.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("VCloud VM operations")]
        [Category("Parameters")]
        [DisplayName("Operation")]
        [Editor(typeof(PowerOnOffEditor), typeof(PropertyValueEditor))]
        public string BootOperation { get; set; }

        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VMCloud")]
        [Description("Enter the VM Cloud")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> CloudVM { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting operation")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the text of YesNo.Yes; otherwise the VM is left untouched and
            // Output is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A value that is not an SDK VM throws InvalidCastException here, and a null
                    // value throws NullReferenceException at the power call; neither exception is
                    // caught below.
                    com.vmware.vcloud.sdk.VM cloudVM = (com.vmware.vcloud.sdk.VM)CloudVM.Get(context);
                    // Only the exact text of PowerOnOff.On powers the VM on, and any other value,
                    // null included, powers it off. For example, "On" calls PowerOn and "Off"
                    // calls PowerOff.
                    if (BootOperation != PowerOnOffEditor.PowerOnOff.On.ToString())
                    {
                        cloudVM.PowerOff();
                    }
                    else
                    {
                        cloudVM.PowerOn();
                    }
                    // Output is set to "true" only after the power call returns without throwing.
                    Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Only these five exception types are caught; each is recorded through
                    // TrackData and Execute returns normally, while any other exception type
                    // propagates.
                    TrackData("", ex.Message, context);
                }
                catch (VCloudException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ArithmeticException ae)
                {
                    TrackData("", ae.Message, context);
                }
                catch (System.IO.IOException ioe)
                {
                    TrackData("", ioe.Message, context);
                }
                catch (ApplicationException aee)
                {
                    TrackData("", aee.Message, context);
                }
            }
        }
    }
}
