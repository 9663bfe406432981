/*
 * Reads the virtual CPU of a vCloud VM passed in CloudVM and writes back values read from it. The
 * cores per socket come from GetCoresPerSocket and go into SetCoresPerSocket, and the CPU count
 * comes from GetNoOfCpus and goes into SetNoOfCpus. It runs only when Enabled is "Yes" and sets
 * Output to "true" once those calls return. The messages of five listed exception types are
 * tracked via TrackData, and any other exception propagates to the workflow.
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("SetCPU")]
    [CustomDescription("Set CPU")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMSetScreenResolutionSVCDesigner))]
    public sealed class SetCPU : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("NumberOfCpus")]
        [Description("Enter the number of cpus per VirtualMachine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> NumberOfCPUS { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("NumberOfCoresPerSocket")]
        [Description("Enter the number of cores per socket")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> NumberOfCoresPerSocket { get; set; }


        /// <summary>
        /// Typed as object; Execute casts it to com.vmware.vcloud.sdk.VM, so a value of any other
        /// type throws InvalidCastException, which none of the catches handle.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("VMCloud")]
        [Description("Enter the VM Cloud")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> CloudVM { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null value passes the cast but fails at GetCpu with a
                    // NullReferenceException, which is also outside the caught types.
                    com.vmware.vcloud.sdk.VM value2 = (com.vmware.vcloud.sdk.VM)this.CloudVM.Get(context);
                    com.vmware.vcloud.sdk.VirtualCpu cpu = value2.GetCpu();
                    int coresPerSocket = cpu.GetCoresPerSocket();
                    int noOfCpus = cpu.GetNoOfCpus();
                    cpu.SetCoresPerSocket(coresPerSocket);
                    cpu.SetNoOfCpus(noOfCpus);
                    // Reached only if every SDK call above returned, so a missing "true" means one
                    // of the handlers below ran.
                    this.Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Each handler tracks only the message, with an empty first argument, and
                    // swallows the error regardless of StopOnError.
                    this.TrackData("", ex.Message, context);
                }
                catch (com.vmware.vcloud.sdk.utility.VCloudException ex2)
                {
                    this.TrackData("", ex2.Message, context);
                }
                catch (System.ArithmeticException ex3)
                {
                    // ArithmeticException also covers OverflowException and DivideByZeroException
                    // raised by the SDK calls.
                    this.TrackData("", ex3.Message, context);
                }
                catch (System.IO.IOException ex4)
                {
                    this.TrackData("", ex4.Message, context);
                }
                catch (System.ApplicationException ex5)
                {
                    this.TrackData("", ex5.Message, context);
                }
            }
        }
    }
}
