/*
 * Unmounts the VMware Tools installer from one vSphere virtual machine as a workflow step. When
 * Enabled is Yes, Execute resolves the bound connection through Utils.PersistanceConnectionCheck,
 * builds a VirtualMachine managed object reference from the VM input, fetches the view and calls
 * UnmountToolsInstaller on it. CloseConnection follows once that call returns. Any exception is
 * wrapped into one message, recorded through TrackData, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

using Designers = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [Designer(typeof(Designers.VMUnmountToolsInstallerSVCDesigner))]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("VM Unmount Tools Installer")]
    [CustomDescription("Unmounts Tools Installer for the selected virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    public sealed class VMUnmountToolsInstallerSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives Wait the text "true" through InArgument's implicit conversion from string.
        /// </summary>
        public VMUnmountToolsInstallerSVC()
        {
            Wait = "true";
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to unmount Tools Installer (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Turns the bound value into the Connect used for the view lookup.
                    Classes.VMwareSVC.Connect persistantConn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference managedobjref = new ManagedObjectReference();
                    managedobjref.Type = "VirtualMachine";
                    managedobjref.Value = Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM input throws a fixed message before any view is fetched,
                    // and the catch below wraps it.
                    if ((VM.Get(context) == null) || VM.Get(context) == String.Empty)
                        throw new Exception("The specified Virtual Machine is invalid.");
                    else
                    {
                        // The cast relies on the reference type being VirtualMachine.
                        VirtualMachine virtualMachine = (VirtualMachine)persistantConn.client.GetView(managedobjref, null);

                        // A single call with no task polling; the activity continues once it
                        // returns.
                        virtualMachine.UnmountToolsInstaller();
                    }

                    // Reached only after the unmount call returned without throwing.
                    Classes.Utils.CloseConnection(connection.Get(context), persistantConn);
                }
                catch (Exception ex)
                {
                    // For a message "busy" this gives An error has occurred. The error is "busy",
                    // with the inner exception's ToString appended on a new line if present.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", err, context);

                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
