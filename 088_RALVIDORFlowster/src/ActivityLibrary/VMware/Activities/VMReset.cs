/*
 * Resets one virtual machine through a vSphere connection passed in from an earlier activity.
 * Execute turns that argument into a live connection and builds a VirtualMachine reference from
 * the VM text. Depending on Wait, it either starts the reset task and polls it to the end, or
 * sends the request asynchronously. It then hands the connection back to Utils.CloseConnection.
 * Any failure becomes a tracked message, which is rethrown only when StopOnError matches YesNo
 * value 0.
 */
using System;
using System.Linq;

using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Windows;
using System.Windows.Controls;

using VimApi25;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Web.Services;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The designer type named here supplies the editing surface, and ShowInToolbox(false) hides
    /// the activity from the toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Reset")]
    [CustomDescription("Resets the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [global::System.ComponentModel.Designer(typeof(VMResetDesigner))]
    public sealed class VMReset : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Used for setting the defaults of the parameters
        /// </summary>
        public VMReset()
        {
            // Assigning a string to an InArgument<string> uses its implicit conversion, so a new
            // activity waits for completion unless the user changes it.
            Wait = "true";                //Set this as default
        }

        /// <summary>
        /// VMware Host connection. The Output from "Connect to host" activity should be used as Input here
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine you want to reset (Enter the ID of the virtual machine or bind this parameter with the output parameter from "Get VM" activity)
        /// </summary>
        [Description("Specify the virtual machine you want to reset (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// If set to "true", the activity waits for the task execution to complete before moving to the next activity
        /// </summary>
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Wait")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// All work runs inside one try. Any failure, including a null Wait value or a connection
        /// problem, goes to the shared error handling at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Execute does anything only when Enabled equals the string form of YesNo value 0. Any
            // other value returns without contacting the host.
            if (this.Enabled == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    // Turns the raw connection argument into a VMwareSVC.Connect. The same
                    // argument and this object are handed together to CloseConnection at the end.
                    VMwareSVC.Connect myConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference morhost = new ManagedObjectReference();

                    morhost = myConnection.sic.searchIndex;

                    ManagedObjectReference virtMachine = new ManagedObjectReference();
                    virtMachine.type = "VirtualMachine";
                    // The managed object ID comes from getVMidFromCustomString applied to the VM
                    // text. The null or empty check below runs only after this call.
                    virtMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    ///
                    ///Some checks
                    ///
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        // A null or empty VM argument stops here, before any reset request reaches
                        // the server.
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The comparison ignores case and surrounding spaces, so " TRUE " waits. Any
                    // other text, such as "yes", takes the asynchronous branch.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // The returned reference names the server-side task that the loop below
                        // polls.
                        ManagedObjectReference moref = myConnection.service.ResetVM_Task(virtMachine);
                        TaskInfo info = new TaskInfo();

                        // Seeding the state as running makes the loop query the task at least
                        // once.
                        info.state = TaskInfoState.running;
                        // Polls back to back, with no pause, until the task reports success or
                        // error. Every other state keeps the loop going.
                        while ((info.state != TaskInfoState.success) && (info.state != TaskInfoState.error))
                        {
                            info = VMwareSVC.getTaskInfo(myConnection, moref);
                        }
                        // A task that ended in error carries a fault object. Its localized message
                        // becomes the exception text handled by the catch below.
                        if (info.error != null)
                        {
                            throw new Exception(info.error.localizedMessage);
                        }
                        
                    }
                    else
                    {
                        // Sends the reset and returns at once. No task reference is kept, so the
                        // activity completes without learning the outcome.
                        myConnection.service.ResetVM_TaskAsync(virtMachine);
                    }

                    // Reached only when every step above succeeded. A thrown exception jumps to
                    // the catch, so this call is not made.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), myConnection);
                }
                catch (Exception ex)
                {
                    //Add Debug Message
                    string je = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When an inner exception is present, its full ToString text, stack trace
                    // included, is appended to the message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        je = je + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The message is tracked on every failure, whether or not the workflow is then
                    // stopped.
                    TrackData("", je, context);

                    //Check to Stop
                    if (this.StopOnError == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
                    {
                        // The failure propagates only when StopOnError matches YesNo value 0.
                        // Otherwise it is swallowed and the workflow continues as if the activity
                        // had succeeded.
                        throw new Exception(je);
                    }
                }
            }
        }
    }
}
