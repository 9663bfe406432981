/*
 * Puts the guest operating system of one virtual machine into standby, through the VMware.Vim API,
 * as a workflow activity. Execute resolves the connection from an earlier activity and builds a
 * VirtualMachine reference from the VM argument. It fetches the view, checks that the VM text is
 * not null or empty, calls StandbyGuest and closes the connection. Nothing runs unless Enabled is
 * Yes, and errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities.Presentation;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Management.Automation;
using System.Linq.Expressions;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities {
    [System.ComponentModel.Designer(typeof(VMStandByGuestSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
    [DisplayName("VM Standby Guest"), CustomDescription("Stand By Guest of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    public sealed class VMStandByGuestSVC : RALVIDORActivityBase
    {

         /// <summary>
         /// Connection object from an earlier connect activity; it is resolved before use and
         /// handed to Utils.CloseConnection on success.
         /// </summary>
         [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
         [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]  public InArgument<object> connection { get; set; }

        /// <summary>
        /// VM identifier text, passed through getVMidFromCustomString to form the managed object
        /// reference.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to stand by guest OS (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Sets Wait to "true" using the implicit string-to-InArgument conversion.
        /// </summary>
        public VMStandByGuestSVC()
        {
            Wait = "true"; //Default value
        }

        /// <summary>
        /// The body runs only when Enabled equals YesNo.Yes as text.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {           
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {       
                DateTime start = DateTime.Now;
                VMwareSVC.Connect connection = null;
                // Produces the VMwareSVC.Connect whose client fetches the VM view.
                connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                ManagedObjectReference virtualMachineMor = new ManagedObjectReference { Type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context)) };
                // The view is fetched before the VM text is checked, so for an empty ID whichever
                // step fails first supplies the error message.
                VirtualMachine vm = (VirtualMachine)connection.client.GetView(virtualMachineMor, null);
                    // Null or empty VM text throws here, before the standby call is sent.
                    if(this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // Direct call with no task polling afterwards.
                    vm.StandbyGuest();

                DateTime stop = DateTime.Now;

                // Elapsed seconds rounded to two places, e.g. 1234 ms gives 1.23; seconds keeps
                // only the 0–59 component.
                double result = Math.Round(stop.Subtract(start).TotalMilliseconds / 1000, 2);
                int seconds = Convert.ToInt32(stop.Subtract(start).Seconds);


                // Skipped whenever an earlier step throws.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);

                }
                catch (Exception err)
                {
                    // Composes one message from the exception and, when present, the inner
                    // exception's full ToString.
                    string error = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        error += "\n" + "Additional error info: " + "\"" + err.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", error, context);

                    // Only StopOnError set to Yes rethrows the composed message; otherwise the
                    // activity ends normally after tracking it.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(@error);

                }
        }
    }
}
