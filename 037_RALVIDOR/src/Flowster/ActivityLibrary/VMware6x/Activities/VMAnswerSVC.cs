/*
 * Answers a pending question that is blocking a virtual machine. Execute gets the live connection,
 * turns the VM argument into a VirtualMachine reference and fetches its view. It then passes the
 * question ID and chosen answer to AnswerVM. The connection is closed afterwards; any exception
 * becomes a tracked message, rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [DisplayName("VM Answer")]
    [CustomDescriptionAttribute("Responds to a question that is blocking the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMAnswerSVCDesigner))]
    public sealed class VMAnswerSVC : RALVIDORActivityBase
    {
        public VMAnswerSVC()
        {
            // Sets Wait to the string "true", matching its DefaultValue attribute.
            Wait = "true";
        }
        
        /// <summary>
        /// Output of the Connect to host activity; resolved by Utils.PersistanceConnectionCheck and
        /// later handed to Utils.CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Takes a raw ID or the output of a Get VM activity; VMwareSVC.getVMidFromCustomString
        /// turns it into the reference value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> VM { get; set; }

        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("true")]
        public InArgument<string> Wait { get; set; }
        
        /// <summary>
        /// Not required and not checked here; forwarded as given to AnswerVM.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Question ID")]
        [Description("Enter the Question ID for which the answer is needed")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> questionID { get; set; }
       
        /// <summary>
        /// Forwarded to AnswerVM as the choice for the question named by questionID.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Answer Choice")]
        [Description("Enter the Answer Choice")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<string> answerChoice { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Disabled activities skip all work.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect mycon = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference obj = new ManagedObjectReference();

                    obj.Type = "VirtualMachine";

                    // The conversion runs before the emptiness check below.
                    obj.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Tests the raw argument, not the converted ID, and only for null or empty, so
                    // a whitespace-only string passes.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // Fetches the VM's view from the server for the reference built above.
                    VirtualMachine vm = (VirtualMachine)mycon.client.GetView(obj, null);
                    // Both strings go to the server unchanged; whether the question and choice
                    // exist is decided there.
                    vm.AnswerVM(questionID.Get(context), answerChoice.Get(context));

                    // Reached only if AnswerVM returned without throwing.
                    Classes.Utils.CloseConnection(connection.Get(context), mycon);
                }
                catch (Exception e)
                {
                    // Adds inner exception details when present; tracked always, rethrown only
                    // when StopOnError is Yes.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (null != e.InnerException && e.InnerException.ToString().Length > 0)
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }

}
