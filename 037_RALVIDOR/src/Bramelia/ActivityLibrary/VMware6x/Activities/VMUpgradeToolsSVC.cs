/*
 * Starts a VMware Tools upgrade on one virtual machine as a workflow activity. When Enabled is
 * "Yes", Execute resolves the connection from the Connection input, builds a VirtualMachine
 * reference from the VM input and fetches its view. It then submits UpgradeTools_Task with the
 * installer options text and closes the connection. Exceptions are folded into one message,
 * tracked, and rethrown only when StopOnError is "Yes".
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
    [DisplayName("VM Upgrade Tools")]
    [CustomDescriptionAttribute("Upgrades Tools for the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [Designer(typeof(VMUpgradeToolsSVCDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMUpgradeToolsSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Default unit constructor
        /// </summary>
        public VMUpgradeToolsSVC()
        {
            //Defaults
            this.Wait = "true";
        }

        /// <summary>
        /// Holds whatever the connect activity produced; Execute passes it to
        /// PersistanceConnectionCheck to get a usable client and later to CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Expected to hold text that getVMidFromCustomString can turn into a VM ID; a null or
        /// empty value is rejected inside Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to upgrade Tools (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// The constructor sets this to "true" through the implicit string conversion of
        /// InArgument&lt;string&gt;.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Its text is sent unchanged as the installer options argument of UpgradeTools_Task.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Installer Options")]
        [Description("Enter Installer Options that you want to upgrade")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> installerOptions { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // A string comparison against the enum member name "Yes"; any other value skips all
            // work, and Output-free activities like this one then simply complete.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // All later server calls go through the client of this resolved connection.
                    VMwareSVC.Connect connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference virtualMachine = new ManagedObjectReference();
                    // The type name must be "VirtualMachine" so the view fetched below can be cast
                    // to VirtualMachine.
                    virtualMachine.Type = "VirtualMachine";

                    // The ID comes from getVMidFromCustomString applied to the raw VM input.
                    virtualMachine.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));

                    // A null or empty VM input throws here, before any view is requested, and ends
                    // in the catch below.
                    if (this.VM.Get(context) == null || this.VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // A view of any other type makes this cast throw InvalidCastException, which
                    // the catch also reports.
                    VirtualMachine VM = (VirtualMachine)connection.client.GetView(virtualMachine, null);


                    //Upgrade Tools
                    VM.UpgradeTools_Task(installerOptions.Get(context));

                    // UpgradeTools_Task returns a task reference that is not kept, so this runs as
                    // soon as the task is submitted rather than when the upgrade finishes.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Example: Message "Connection lost" gives the text: An error has occurred.
                    // The error is "Connection lost".
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString(), with its type and stack trace, is
                    // added on a new line only when one exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);

                    //If StopOnError is set to 'Yes' then stop and throw an exception
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing replaces the original exception with one holding only the
                        // composed text. Without StopOnError "Yes", the failure is swallowed after
                        // tracking.
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
