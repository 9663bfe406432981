/*
 * Lists the disks that the SDK reports as attached to a vCloud VM supplied by an earlier step, and
 * returns their names and ids as two lists. Execute casts the CloudVM argument to the SDK VM type,
 * asks it for attached disk references, and copies each reference's name and id into parallel
 * lists. Index i in both lists therefore describes the same disk. Output becomes "true" only when
 * every step succeeds, and failures of the caught types are recorded through TrackData.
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
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("GetAttachedDisks")]
    [CustomDescriptionAttribute("Get vCloud attached virtual disks")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetSVCDesigner))]
    public sealed class GetAttachedDisks : RALVIDORActivityBase
    {

        public GetAttachedDisks()
        {
        }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("DiskNames")]
        [Description("Outputs the disk names")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> DiskNames { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("DiskIds")]
        [Description("Outputs the disk ids")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> DiskIDS { get; set; }

        /// <summary>
        /// Execute casts this value to com.vmware.vcloud.sdk.VM; a value of another type throws
        /// InvalidCastException, which is not among the caught types.
        /// </summary>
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
                    // A null CloudVM value casts without error but makes this call throw
                    // NullReferenceException, which is also outside the caught types.
                    List<com.vmware.vcloud.api.rest.schema.ReferenceType> disks = ((com.vmware.vcloud.sdk.VM)CloudVM.Get(context)).GetAttachedDisks();
                    // Names and ids are filled in the same loop, so both lists always have equal
                    // length and matching order; with no attached disks both stay empty and Output
                    // is still set to "true".
                    List<string> names = new List<string>();
                    List<string> ids = new List<string>();
                    foreach (com.vmware.vcloud.api.rest.schema.ReferenceType res in disks )
                    {
                        names.Add(res.name);
                        ids.Add(res.id);
                    }
                    // The lists are assigned only after the loop finishes, so a failure while
                    // reading the references leaves both outputs unset.
                    DiskNames.Set(context, names);
                    DiskIDS.Set(context, ids);
                                       
                    Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Only these five exception types are caught; each is recorded through
                    // TrackData, Execute then returns normally, and Output is not set to "true".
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
