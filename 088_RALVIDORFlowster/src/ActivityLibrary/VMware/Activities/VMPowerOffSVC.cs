/*
 * Powers off one virtual machine as a workflow step, talking to vSphere through the VimApi25 proxy
 * inside a VMwareSVC.Connect. When Enabled is Yes, Execute resolves the connection argument,
 * builds a VirtualMachine reference from the VM argument and issues PowerOffVM_Task. If Wait is
 * "true", the returned task is polled until it reports success or error; otherwise the async proxy
 * call is started and Execute moves on. A benchmark of elapsed time is tracked and the connection
 * is passed to Utils.CloseConnection. Exceptions become tracked messages that fail the workflow
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Activity with its own designer, listed under the VMware Virtual Machine tree path; its
    /// inputs are the connection, the VM id and the Wait flag.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("VM Power Off")]
    [CustomDescription("Stops a virtual machine that has already been added to a VMware vSphere server")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMPowerOffSVCDesigner))]
    public sealed class VMPowerOffSVC : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public VMPowerOffSVC()
            : base()
        {
            // The implicit string-to-InArgument conversion gives every new instance a Wait of
            // "true".
            this.Wait = "true";
        }




        /// <summary>
        /// Resolved at the start of Execute by Utils.PersistanceConnectionCheck and passed
        /// unchanged to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


   

        /// <summary>
        /// Converted by VMwareSVC.getVMidFromCustomString into the id placed in the VirtualMachine
        /// reference; a null or empty value makes Execute throw.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to power off (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        /// <summary>
        /// Matched against "true" after trimming and lower-casing; every other value means no
        /// waiting.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }



        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Any Enabled value other than the string of YesNo.Yes skips the whole body, including
            // tracking.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() == true)
            {
                try
                {
                    // Start time used for the benchmark tracked after the power-off request.
                    DateTime t0 = DateTime.Now;


                    //*get settings
                    VMwareSVC.Connect vConnect = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                 

                    VimApi25.ManagedObjectReference rootFolder = new VimApi25.ManagedObjectReference();
                    rootFolder = vConnect.sic.searchIndex;



                    // The reference is assembled locally; whether the id exists is learned only
                    // from the server's response to the power-off call.
                    VimApi25.ManagedObjectReference VMref = new VimApi25.ManagedObjectReference();
                    VMref.type = "VirtualMachine";
                    VMref.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                            // A null or empty VM input throws into the catch block, which tracks
                            // it as an error.
                            if ( this.VM.Get(context) == null ||  this.VM.Get(context) == String.Empty)
                            {
                                throw new Exception("The specified Virtual Machine is invalid.");
                            }
                    




                    // For example "TRUE" and " true " both select the polling branch.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        VimApi25.ManagedObjectReference PowerOff = vConnect.service.PowerOffVM_Task(VMref);

                        // Setting the local state to running makes the loop condition pass before
                        // any reply from the server.
                        VimApi25.TaskInfo taskInfo = new VimApi25.TaskInfo();
                        taskInfo.state = VimApi25.TaskInfoState.running;

                        // getTaskInfo reads the current task state on each pass; only success or
                        // error ends the loop.
                        while (taskInfo.state != VimApi25.TaskInfoState.success && taskInfo.state != VimApi25.TaskInfoState.error)
                        {
                            taskInfo = VMwareSVC.getTaskInfo(vConnect, PowerOff);
                        }
                    }
                    else
                    {
                        // Fire-and-forget call with null as the second argument of the async proxy
                        // method; no task result is read.
                        vConnect.service.PowerOffVM_TaskAsync(VMref, null);
                    }


                    // Adds the span's Seconds and Milliseconds parts: 1 s and 40 ms give 1 + 40 /
                    // 1000.0 = 1.04 seconds.
                    DateTime t1 = DateTime.Now;
                    double tmp = (t1 - t0).Milliseconds / 1000.0 + (t1 - t0).Seconds;
                    TrackData("", "benchmark: " + tmp.ToString() + " seconds", context);


                    // Reached only after every earlier step has succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), vConnect);
                }
                catch (Exception ex)
                {
                    // The error text wraps the exception message and, when an inner exception
                    // exists, adds its full ToString on the next line.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);
                    // Only a StopOnError of Yes fails the workflow; otherwise the tracked message
                    // is the only trace of the failure.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
