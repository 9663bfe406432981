/*
 * Suspends a VMware virtual machine from a workflow, using a connection produced by an earlier
 * connect activity. Execute acts only when Enabled is "Yes": it resolves the connection, builds a
 * VirtualMachine managed-object reference from the VM argument and calls SuspendVM_Task. When Wait
 * is "true" it polls that task until the server reports success or error; otherwise it starts the
 * request asynchronously and continues. Any exception is logged through TrackData and rethrown
 * only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Binds the activity to its designer and files it under the VMware5x Virtual Machine branch of
    /// the activity tree; ShowInToolbox(false) hides it from the toolbox.
    /// </summary>
    [System.ComponentModel.Designer(typeof(VMSuspendSVCDesigner))]
    [System.ComponentModel.DisplayName("VM Suspend")]
    [CustomDescriptionAttribute("Suspends the specified virtual machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    public sealed class VMSuspendSVC : RALVIDORActivityBase
    {
        public VMSuspendSVC()
            : base()
        {
            // Wait defaults to the literal "true", so a new instance blocks until the suspend task
            // ends unless the user changes it.
            Wait = "true";
        }

        /**<ApiDocField DataType="Object" Name="connection">
              <Description>
                <Tag>VMware Host connection. The Output from Connect to host activity should be used as Input here</Tag>
              </Description>
              <Values>
                <Value>Connection object or String variable</Value>
              </Values>
            </ApiDocField>
        */
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        /**<ApiDocField DataType="String" Name="VM">
               <Description>
                 <Tag>Specify the virtual machine you want to suspend (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)</Tag>
               </Description>
             </ApiDocField>
        */
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to suspend (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }
        /**<ApiDocField DataType="String" Name="Wait" optional="true">
               <Description>
                 <Tag>If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity</Tag>
               </Description>
               <Values>
                 <Value>boolean</Value>
               </Values>
             </ApiDocField>
        */
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }
        

		#region Execute
		protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the name of YesNo.Yes, so only "Yes" runs the
            // activity; anything else returns before any connection is resolved.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            else
            {
                try
                {
                    DateTime crDateTimeStart = DateTime.Now;
                    // Turns the connection argument, documented as a Connect object or a string
                    // variable, into a Connect whose service proxy issues the calls below.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    VimApi25.ManagedObjectReference PropCol = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference svcRef = connection.sic.searchIndex;
                    VimApi25.ManagedObjectReference VM = new VimApi25.ManagedObjectReference();
                    VM.type = "VirtualMachine";
                    // getVMidFromCustomString maps the user's VM text to the managed-object id;
                    // with type "VirtualMachine" the reference names one VM on the server.
                    VM.Value = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    if ((this.VM.Get(context) == null) || (this.VM.Get(context) == String.Empty))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // Wait is trimmed and lower-cased first, so " TRUE " waits, while "yes" or "1"
                    // takes the asynchronous branch.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        VimApi25.ManagedObjectReference taskMOR = connection.service.SuspendVM_Task(VM);
                        VimApi25.TaskInfo taskInfo = new VimApi25.TaskInfo();
                        // Seeding the state as running forces at least one poll; each pass
                        // replaces taskInfo with a fresh read from getTaskInfo until the state is
                        // success or error.
                        taskInfo.state = VimApi25.TaskInfoState.running;
                        while ((taskInfo.state != VimApi25.TaskInfoState.success) && (taskInfo.state != VimApi25.TaskInfoState.error))
                        {
                           taskInfo = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getTaskInfo(connection, taskMOR);
                        }
                        if (taskInfo.error != null)
                        {
                            // A failed task surfaces its localized server message as an exception,
                            // which the catch below wraps and logs.
                            throw new Exception(taskInfo.error.localizedMessage);
                        }
                    }
                    else
                    {
                        // Starts the suspend request without waiting, so the activity finishes
                        // without seeing the task's outcome.
                        connection.service.SuspendVM_TaskAsync(VM);
                    }
                    DateTime crDateTimeEnd = DateTime.Now;
                    // Only the Milliseconds and Seconds components of the elapsed span are taken:
                    // 2.35 s elapsed gives 0.35 and 2.
                    double crdtMiliiseconds = (crDateTimeEnd - crDateTimeStart).Milliseconds / 1000.0;
                    int crdtSeconds = (crDateTimeEnd - crDateTimeStart).Seconds;
                    // Hands both the raw argument and the resolved Connect to CloseConnection;
                    // this runs only when nothing above threw.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (System.Exception ex)
                {
                    // An exception with message X becomes: An error has occurred. The error is
                    // "X", plus the inner exception's full ToString text on a new line when one
                    // exists.
                    String exMessages = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exMessages += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", exMessages, context);
                    // With StopOnError other than "Yes" the error is only tracked and the activity
                    // completes normally, letting the workflow go on.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(exMessages);
                    }
                }
            }
        }
        #endregion
    }
}
