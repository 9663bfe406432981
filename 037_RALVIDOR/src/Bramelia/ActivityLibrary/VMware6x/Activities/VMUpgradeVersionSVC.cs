/*
 * Upgrades the virtual hardware version of one virtual machine as a workflow activity. When
 * Enabled is "Yes", Execute resolves the connection, builds a VirtualMachine reference from the VM
 * input, fetches its view and validates the input. Depending on the Wait text, it then calls
 * either the blocking UpgradeVM or UpgradeVM_Task, and finally closes the connection. Exceptions
 * are combined into one tracked message and rethrown only when StopOnError is "Yes".
 */
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("VM Upgrade Version")]
    [CustomDescriptionAttribute("Upgrades Version of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [Designer(typeof(VMUpgradeVersionSVCDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMUpgradeVersionSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Default unit constructor
        /// </summary>
        public VMUpgradeVersionSVC()
        {
            // With this default, Execute takes the blocking UpgradeVM branch unless the workflow
            // binds another value to Wait.
            this.Wait = "true";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to upgrade Version (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Passed without validation as the version string to UpgradeVM or UpgradeVM_Task.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Version")]
        [Description("Enter the new version for the specified virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> newVersion { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string "Yes" enables the body; otherwise Execute returns without
            // touching the host.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The resolved connection supplies the client used for GetView.
                    VMwareSVC.Connect connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference virtualMachine = new ManagedObjectReference();
                    // The reference names the "VirtualMachine" type so the view can be cast to
                    // VirtualMachine.
                    virtualMachine.Type = "VirtualMachine";

                    // The Value is the ID that getVMidFromCustomString derives from the raw VM
                    // input.
                    virtualMachine.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // In this activity the view is requested before the empty-input check below.
                    // Anything GetView or the cast throws goes to the catch.
                    VirtualMachine VM = (VirtualMachine)connection.client.GetView(virtualMachine, null);
                    // A null or empty VM input raises a plain Exception, reported through the
                    // catch like any other failure.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Trim and ToLower make " True " match, while "yes", "1" or "false" take the
                    // _Task branch. A null Wait value makes Trim throw, and the catch reports it.
                    if (this.Wait.Get(context).Trim().ToLower() == "true")
                    { 
                        //Upgrade VM
                        VM.UpgradeVM(newVersion.Get(context));
                    }
                    else
                    {
                        // UpgradeVM_Task returns a task reference that is not kept, so the
                        // activity continues without waiting for the upgrade or seeing its
                        // outcome.
                        VM.UpgradeVM_Task(newVersion.Get(context));
                    }
                    
                    // Reached only when the selected upgrade call returned without throwing.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // For Message "Invalid version", the text is: An error has occurred. The error
                    // is "Invalid version".
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's ToString() includes its type and stack trace, not
                        // just its message.
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The message is tracked before the StopOnError decision, so it is recorded in
                    // both cases.
                    TrackData("", error, context);

                    //If StopOnError is set to 'Yes' then stop and throw an exception
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The thrown Exception holds only the composed text. When StopOnError is
                        // not "Yes", the workflow goes on after tracking.
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
