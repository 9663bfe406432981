/*
 * Mounts the VMware Tools installer for one virtual machine through the vSphere service on a
 * connection handed over from an earlier connect activity. Execute checks or reopens that
 * connection and builds a VirtualMachine managed object reference from the VM input. It then calls
 * MountToolsInstaller, or its Async variant depending on Wait, and closes the connection
 * afterwards. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Description
    #region Properties

    #region Attributes

    // Designer metadata: hidden from the toolbox and edited through
    // VMMountToolsInstallerSVCDesigner.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("VM Mount Tools Installer")]
    [CustomDescriptionAttribute("Mounts Tools Installer for the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(VMMountToolsInstallerSVCDesigner))]

    #endregion

    #endregion
    #endregion

    public sealed class VMMountToolsInstallerSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Wait starts as "true", so the blocking mount call runs unless the workflow sets
        /// otherwise.
        /// </summary>
        public VMMountToolsInstallerSVC()
        {
            Wait = "true";
        }

        #region Parameters

        #region Input Parameters

        /// <summary>
        /// Resolved by Utils.PersistanceConnectionCheck at run time and given back to
        /// Utils.CloseConnection together with the resolved connection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Run through VMwareSVC.getVMidFromCustomString to get the reference value; null or empty
        /// input ends in an error.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to mount Tools Installer (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Trimmed and lower-cased before comparison, so " TRUE" still means wait; anything else
        /// selects the Async call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }

        #endregion

        #region InOut Parameters
        #endregion

        #region Output Parameters
        #endregion

        #endregion

        /// <summary>
        /// Skips all work when Enabled is not Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try
                {
                    // Needed before anything else, because the mount call goes through
                    // conn.service.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    VimApi25.ManagedObjectReference vMachine = new VimApi25.ManagedObjectReference();
                    // Marks the ID as a virtual machine reference for the server.
                    vMachine.type = "VirtualMachine";
                    vMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The emptiness test looks at the raw input rather than the converted ID.
                    if ((VM.Get(context) == null) || (VM.Get(context) == String.Empty)) {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // For example "true" runs the blocking MountToolsInstaller, while "no" or
                    // "false" runs MountToolsInstallerAsync.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        conn.service.MountToolsInstaller(vMachine);
                    }
                    else
                    {
                        // Returns without waiting, and nothing here waits for the mount to finish
                        // before the connection is closed.
                        conn.service.MountToolsInstallerAsync(vMachine);
                    }

                    // Gets both the original connection input and the resolved connection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                } catch (Exception any) {
                    string exception;
                    exception = "An error has occurred. The error is \"" + any.Message.ToString() + "\"";
                    if (any.InnerException != null && any.InnerException.ToString().Length > 0)
                    {
                        // Adds the inner exception's full ToString, type and stack trace included.
                        exception = exception + "\nAdditional error info: \"" + any.InnerException.ToString() + "\"";
                    }
                    TrackData("", exception, context);
                    // When StopOnError is not Yes, the error is only logged and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
