/*
 * Reads the virtual CPU settings of a vCloud VM passed in from an earlier workflow step. Execute
 * casts CloudVM to the SDK VM, fetches its VirtualCpu once, and copies the cores-per-socket count
 * and the CPU count into two int outputs. It then sets Output to "true". Failures of the caught
 * types are recorded through TrackData instead, and the outputs stay unset.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("GetCPU")]
    [CustomDescriptionAttribute("Get CPU")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetSVCDesigner))]
    public sealed class GetCPU : RALVIDORActivityBase
    {

        public GetCPU()
        {
        }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("CoresPerSocket")]
        [Description("Outputs the cores per socket")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> CoresPerSocket { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("NumberOfCPUS")]
        [Description("Outputs the number of cpus")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> NumberOfCPUS { get; set; }

        /// <summary>
        /// Execute casts this value to com.vmware.vcloud.sdk.VM; another type throws
        /// InvalidCastException, and a null value throws NullReferenceException at the GetCpu call,
        /// and neither is caught.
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
                    com.vmware.vcloud.sdk.VirtualCpu vCPU = ((com.vmware.vcloud.sdk.VM)CloudVM.Get(context)).GetCpu();
                    // Both counts are read from the same VirtualCpu object, so GetCpu is called
                    // only once per execution.
                    int coresPerSocket = vCPU.GetCoresPerSocket();
                    int cpus = vCPU.GetNoOfCpus();
                    // The outputs are assigned only after both reads succeed, so a failure in
                    // either read leaves both outputs unset.
                    CoresPerSocket.Set(context, coresPerSocket);
                    NumberOfCPUS.Set(context, cpus);
                                       
                    // Output is set to "true" only on this success path; the catch blocks below
                    // never assign it.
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
