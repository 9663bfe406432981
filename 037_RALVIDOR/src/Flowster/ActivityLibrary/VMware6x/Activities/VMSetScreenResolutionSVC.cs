/*
 * Sets the console display resolution of one virtual machine through the VMware.Vim API, as a
 * workflow activity. Execute resolves the connection passed on from an earlier activity and builds
 * a VirtualMachine reference from the VM argument. It fetches the machine's view and calls
 * SetScreenResolution with the width and height converted to integers, then closes the connection.
 * Nothing runs unless Enabled is Yes, and any failure is tracked as a message that is rethrown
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
    [System.ComponentModel.Designer(typeof(VMSetScreenResolutionSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.lcd_16x16.png")]
    [DisplayName("VM Set Display Resolution"), CustomDescription("Sets the Display Resolution of the console window for the selected virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    public sealed class VMSetScreenResolutionSVC : RALVIDORActivityBase
    {

         /// <summary>
         /// Connection object from an earlier connect activity; it is resolved before use and
         /// handed back to Utils.CloseConnection at the end of a successful run.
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
        /// VM identifier text, converted by getVMidFromCustomString; a null or empty value ends the
        /// run with an error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to set screen resolution (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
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
        /// Width as text: Convert.ToInt32 turns "1920" into 1920, null becomes 0, and non-numeric
        /// text throws a FormatException that the catch block reports.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Width")]
        [Description("Enter Screen Width. For example: 1920")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> displayWidth { get; set; }

        /// <summary>
        /// Height as text, converted the same way as the width, e.g. "1080" becomes 1080.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Height")]
        [Description("Enter Screen Height.For example: 1080")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> displayHeight { get; set; }

        /// <summary>
        /// Assigns "true" to Wait through the implicit string-to-InArgument conversion.
        /// </summary>
        public VMSetScreenResolutionSVC()
        {
            Wait = "true"; //Default value
        }

        /// <summary>
        /// Runs only when Enabled equals YesNo.Yes as text; otherwise the method returns silently.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {           
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {       
                DateTime start = DateTime.Now;
                VMwareSVC.Connect connection = null;
                // Resolves the raw argument into the VMwareSVC.Connect whose client is used for
                // GetView.
                connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                ManagedObjectReference virtualMachineMor = new ManagedObjectReference { Type = "VirtualMachine", Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context)) };
                    // A null or empty VM stops the run before any server call and is reported
                    // through the catch block.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // The cast requires the fetched view to be a VirtualMachine.
                    VirtualMachine vm = (VirtualMachine)connection.client.GetView(virtualMachineMor, null);

                // Both numbers are converted before the call is made, so bad text fails before
                // anything reaches the VM.
                vm.SetScreenResolution(Convert.ToInt32(this.displayWidth.Get(context)), Convert.ToInt32(this.displayHeight.Get(context)));
                DateTime stop = DateTime.Now;

                // Elapsed seconds rounded to two places, e.g. 1234 ms gives 1.23; seconds holds
                // only the 0–59 component of the span.
                double result = Math.Round(stop.Subtract(start).TotalMilliseconds / 1000, 2);
                int seconds = Convert.ToInt32(stop.Subtract(start).Seconds);


                // Reached only on success; an exception skips this call.
                Classes.Utils.CloseConnection(this.connection.Get(context), connection);

                }
                catch (Exception err)
                {
                    // The inner exception's full ToString, including its stack trace, is appended
                    // only when one exists.
                    string error = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        error += "\n" + "Additional error info: " + "\"" + err.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", error, context);

                    // Rethrows only when StopOnError is Yes; otherwise the error is logged and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(@error);

                }
        }
    }
}
