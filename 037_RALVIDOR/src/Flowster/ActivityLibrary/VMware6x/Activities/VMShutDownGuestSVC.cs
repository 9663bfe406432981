/*
 * Asks the guest operating system of one virtual machine to shut down, through the VMware.Vim API,
 * as a workflow activity. Execute resolves the connection from an earlier activity and rejects a
 * null or empty VM argument. It then fetches the VirtualMachine view, calls ShutdownGuest and
 * closes the connection. Nothing runs unless Enabled is Yes, and errors are tracked and rethrown
 * only when StopOnError is Yes.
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
    [System.ComponentModel.Designer(typeof(VMShutDownGuestSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("VM Shut Down Guest"), CustomDescription("Shuts down the Guest Operating System of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    public sealed class VMShutDownGuestSVC : RALVIDORActivityBase
    {

         /// <summary>
         /// Connection object from an earlier connect activity; it is resolved first and passed
         /// back to Utils.CloseConnection after the shutdown request.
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
        /// VM identifier text, turned into the managed object value by getVMidFromCustomString; a
        /// null or empty value ends the run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to shutdown guest OS (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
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
        /// Wait receives "true" through the implicit string-to-InArgument conversion.
        /// </summary>
        public VMShutDownGuestSVC()
        {
            Wait = "true"; //Default value
        }

        /// <summary>
        /// Everything happens only when Enabled equals YesNo.Yes as text.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {           
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {       
                DateTime start = DateTime.Now;
                VMwareSVC.Connect connection = null;
                // The resolved VMwareSVC.Connect supplies the client for the GetView call below.
                connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                ManagedObjectReference virtualMachineMor = new ManagedObjectReference { Type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context)) };
                    // Null or empty VM text throws here, before any server call.
                    if(this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // The cast requires the reference to resolve to a VirtualMachine view.
                    VirtualMachine vm = (VirtualMachine)connection.client.GetView(virtualMachineMor, null);

                    // Direct call rather than a task, and the activity does not poll the guest's
                    // power state afterwards.
                    vm.ShutdownGuest();

                DateTime stop = DateTime.Now;

                // Elapsed seconds rounded to two places, e.g. 1234 ms gives 1.23; seconds is only
                // the 0–59 component.
                double result = Math.Round(stop.Subtract(start).TotalMilliseconds / 1000, 2);
                int seconds = Convert.ToInt32(stop.Subtract(start).Seconds);


                // Runs only when the shutdown call returned without throwing.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);

                }
                catch (Exception err)
                {
                    // Adds the inner exception's full text when there is one, so the tracked
                    // message can span several lines.
                    string error = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        error += "\n" + "Additional error info: " + "\"" + err.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", error, context);

                    // With StopOnError not Yes, the error is only tracked and the workflow moves
                    // on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(@error);

                }
        }
    }
}
