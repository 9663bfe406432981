/*
 * Reports the size and bus type of every virtual disk on a vCloud VM passed in from an earlier
 * workflow step. Execute casts CloudVM to the SDK VM, asks it for its VirtualDisk list, and copies
 * each disk's size and bus type into two parallel lists in the order the SDK returns them. It then
 * sets Output to "true". Failures of the caught types are recorded through TrackData, and the
 * outputs stay unset.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("GetDisks")]
    [CustomDescriptionAttribute("Get vCloud virtual disks")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetSVCDesigner))]
    public sealed class GetDisks : RALVIDORActivityBase
    {

        public GetDisks()
        {
        }

        /// <summary>
        /// Shown in the designer as DiskSizes; holds the ulong values that GetHardDiskSize returns,
        /// one per disk, in the order the SDK lists the disks.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("DiskSizes")]
        [Description("Outputs the disk sizes")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<ulong>> Disks { get; set; }

        /// <summary>
        /// Parallel to Disks: entry i is the bus type of the disk whose size is entry i of Disks.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("BusTypes")]
        [Description("Outputs the bus types")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> BusTypes { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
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
            // Enabled must equal the text of YesNo.Yes; otherwise nothing runs and no output is
            // set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast throws InvalidCastException for a value that is not an SDK VM, and
                    // a null value throws NullReferenceException here; neither exception is among
                    // the caught types.
                    List<com.vmware.vcloud.sdk.VirtualDisk> disks = ((com.vmware.vcloud.sdk.VM)CloudVM.Get(context)).GetDisks();
                    List<ulong> diskSizes = new List<ulong>();
                    List<string> busTypes = new List<string>();
                    // Each disk adds exactly one entry to each list, so both lists keep equal
                    // length; a VM with no disks yields two empty lists and Output is still set to
                    // "true".
                    foreach (com.vmware.vcloud.sdk.VirtualDisk vd in disks)
                    {
                        diskSizes.Add(vd.GetHardDiskSize());
                        busTypes.Add(vd.GetHardDiskBusType());
                    }
                    // The lists are published only after every disk has been read, so a failure on
                    // any disk leaves both outputs unset.
                    Disks.Set(context, diskSizes);
                    BusTypes.Set(context, busTypes);
                    Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Only these five exception types are caught; each is recorded through
                    // TrackData and Execute returns normally without setting Output.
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
