/*
 * Asks the guest operating system of a virtual machine to shut down, through the VMware vSphere
 * web service, as a workflow activity. Execute takes the client from the Connection argument and
 * builds a VirtualMachine reference from the VM argument. It then calls either the blocking or the
 * async ShutdownGuest proxy, depending on Wait, and hands the connection to Utils.CloseConnection.
 * Failures are logged through TrackData and rethrown only when StopOnError is Yes.
 */
using System;

using System.ComponentModel;

using System.Activities;

using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Sealed workflow activity; Enabled, StopOnError and TrackData are inherited from
    /// RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("VM Shut Down Guest")]
    [CustomDescriptionAttribute("Shuts down the Guest Operating System of the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMShutDownGuestSVCDesigner))]
    public sealed class VMShutDownGuestSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Gives Wait the default literal "true", so a freshly placed activity blocks on the
        /// service call.
        /// </summary>
        public VMShutDownGuestSVC()
        {
            this.Wait = "true";
        }
        #region Activity Parameters
        #region Required Parameters
        /// <summary>
        /// Session object from an earlier connect activity, resolved by
        /// Utils.PersistanceConnectionCheck and later passed to Utils.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]

        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Reduced by getVMidFromCustomString to the id placed in the VirtualMachine reference; a
        /// null or empty value raises the invalid-VM error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to shutdown guest OS (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        #endregion


        #region Optional Properties
        /// <summary>
        /// Only text equal to "true" after trimming and lower-casing makes the call blocking;
        /// everything else goes async.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]      
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        #endregion
        #endregion
        #region Activity Output Parameters
        #endregion
        #region Activity Validation
        #endregion
        #region Activity Execution Code
        /// <summary>
        /// Skips all work unless Enabled is exactly "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    VMwareSVC.Connect sc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference hostnameRef = new ManagedObjectReference();

                    hostnameRef = sc.sic.searchIndex;

                    ManagedObjectReference VMRef = new ManagedObjectReference();
                    VMRef.type = "VirtualMachine";
                    VMRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Rejects a null or empty VM argument before the shutdown request is sent.
                    if ((VM.Get(context) == null) || (VM.Get(context) == String.Empty))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // For example, "True" blocks and "1" does not.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Blocking proxy call; the activity continues only after the service
                        // replies.
                        sc.service.ShutdownGuest(VMRef);
                    }
                    else
                    {
                        // Async proxy call; the activity moves on to close the connection without
                        // waiting for the reply.
                        sc.service.ShutdownGuestAsync(VMRef);

                    }

                    // Reached only when no exception was thrown above.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sc);
                }
                catch (Exception exc)
                {
                    // Joins the exception message and, if present, the inner exception's text into
                    // the single tracked error string.
                    string error = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if ((exc.InnerException != null) && exc.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);
                    // With StopOnError not "Yes", the workflow proceeds after the error is
                    // tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }

        }
        #endregion
    }
}
