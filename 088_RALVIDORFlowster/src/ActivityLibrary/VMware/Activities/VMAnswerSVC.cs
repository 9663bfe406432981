using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Workflow activity that answers a pending question on a virtual machine, either waiting for
    /// the call or issuing it asynchronously.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [DisplayName("VM Answer")]
    [CustomDescription("Responds to a question that is blocking the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.VMware.Designers.VMAnswerSVCDesigner))]
    public sealed class VMAnswerSVC : RALVIDORActivityBase
    {
        public VMAnswerSVC()
        {
            // Wait defaults to "true", so unless the designer changes it, the answer call is
            // synchronous.
            this.Wait = "true";
        }

        #region connection

        /// <summary>
        /// Gets or sets a value for the CONNECTION parameter, which is the VMware Host connection. The Output from Connect to host activity should be used as Input here
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion

        #region VM

        /// <summary>
        /// Gets or sets a value for the VM parameter, which is the ID of Virtual machine
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        #endregion

        #region wait

        /// <summary>
        /// Gets or sets a value for the WAIT parameter, An optional flag to wait for the task to complete, defaults to true
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        #endregion

        #region questionID

        /// <summary>
        /// Gets or sets a value for the QuestionID parameter, which is the ID of the question present in the virtual machine 
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Question ID")]
        [Description("Enter the Question ID for which the answer is needed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> questionID { get; set; }

        #endregion

        #region answerChoice

        /// <summary>
        /// Gets or sets a value for the AnswerChoice parameter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Answer Choice")]
        [Description("Enter the Answer Choice")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> answerChoice { get; set; }

        #endregion
        /// <summary>
        /// Performs all the business logic
        /// </summary>
        /// <param name="context">The NativeActivityContext for the currently running Activity</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the Yes string, the activity does nothing.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Aquire variables: INPUTS
                    VMwareSVC.Connect s = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();
                    ManagedObjectReference manager = s.sic.searchIndex;

                    ManagedObjectReference virtualMachineMO = new ManagedObjectReference();
                    // The type is fixed to VirtualMachine, since this activity has no object type
                    // parameter. The VM ID is always converted through getVMidFromCustomString.
                    virtualMachineMO.type = "VirtualMachine";
                    virtualMachineMO.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new System.Exception("The specified Virtual Machine is invalid.");
                    }

                    // The text is trimmed and lower-cased, so "True " counts as true. Any other
                    // text, such as "yes" or "1", takes the asynchronous path.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // questionID and answerChoice are not validated and are passed as given,
                        // including null or empty.
                        s.service.AnswerVM(virtualMachineMO, this.questionID.Get(context), this.answerChoice.Get(context));
                        
                    }
                    else
                    {
                        // This call returns without waiting for the server's reply, so the
                        // activity can complete before the answer is applied.
                        s.service.AnswerVMAsync(virtualMachineMO, this.questionID.Get(context), this.answerChoice.Get(context));
                    }
 
                    // This line is reached only when neither answer call threw.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), s);
                }
                catch (Exception ex)
                {
                    // return an exception and the error in tracking:
                    string sError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text comes from ToString, so its type and stack trace
                    // are part of the tracked message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked in every case, before the StopOnError decision.
                    this.TrackData(string.Empty, sError, context);

                    // Exception?
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The exception carries only the message text. Without StopOnError set to
                        // Yes, the workflow continues past the failure.
                        throw new Exception(sError);
                    }
                }
            }
        }
    }
}
