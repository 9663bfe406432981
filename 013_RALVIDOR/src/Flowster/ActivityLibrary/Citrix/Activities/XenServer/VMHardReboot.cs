namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    using System;
	using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;

    using XenAPI;

    using hConnection = XenAPI.Session;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using Microsoft.Win32;
    /// <summary>
    /// Activity that forces a VM to reboot. The VM is found by UUID when set, otherwise as the
    /// first VM with the given name label.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Force Reboot")]
    [CustomDescriptionAttribute("Forces a reboot of the specified VM")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(XenServerHardRebootVMDesigner))]
	public sealed class VMHardReboot : RALVIDORActivityBase
	{

		public VMHardReboot()
		{
			// Wait defaults to Yes, so the activity blocks until the reboot finishes unless the
			// designer changes it.
			this.Wait = YesNoEditor.YesNo.Yes.ToString();
		}

		#region Parameters

        /// <summary>
        /// Host connection to use
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Name of vm to reboot
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Name of the vm to be rebooted")]
        [DisplayName("VM Name")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }
        
        /// <summary>
        /// UUID of the vm to reboot
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [DisplayName("VM UUID")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }
        
        /// <summary>
        /// Indicates if reboot shall wait for the operation to complete before completing the activity
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("If set to Yes, the task will wait for the operation to complete. If set to No, the activity will be completed immediately after requesting this operation")]
        [DisplayName("Wait")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string Wait { get; set; }
        #endregion

        #region Overridden methods

        /// <summary>
        /// Executes the activity
        /// </summary>
        /// <param name="context">Execution context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Check if activity is enabled (we don't need to raise a cancel event because the activity didn't functionally start yet)
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // Get host connection for use
                hConnection connection = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                // Reboot the specified virtual machine
                if (VMUUID.Get(context) != null)
                {
                    // A non-null UUID selects this branch even when VMName is also set.
                    XenAPI.XenRef<XenAPI.VM> vmRef = XenAPI.VM.get_by_uuid(connection, VMUUID.Get(context));
                    if (vmRef != null)
                    {
                        // Only the exact string Yes selects the blocking call. Any other value,
                        // including empty, starts the asynchronous reboot and returns at once, so
                        // failures of the reboot itself are not raised here.
                        if (Wait == YesNoEditor.YesNo.Yes.ToString())
                            XenAPI.VM.hard_reboot(connection, vmRef);
                        else
                            XenAPI.VM.async_hard_reboot(connection, vmRef);
                    }
                    else
                        base.TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                }
                else
                {
                    // Name labels can repeat; only the first returned VM is rebooted.
                    System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>> vmRefs = XenAPI.VM.get_by_name_label(connection, VMName.Get(context));
                    // A missing VM is only tracked, not thrown, so StopOnError has no effect in
                    // this case.
                    if (vmRefs.Count != 0)
                    {
                        if (Wait == YesNoEditor.YesNo.Yes.ToString())
                            XenAPI.VM.hard_reboot(connection, vmRefs[0]);
                        else
                            XenAPI.VM.async_hard_reboot(connection, vmRefs[0]);
                    }
                    else
                        base.TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                }
                // Close connection (clean up)
                HelperPersistance.CloseConnection(xenSession.Get(context), connection);
            }
            catch (Exception e)
            {
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                // Check for inner exception, which might carry useful info
                if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                // If any exception is raised, handle according to the StopOnError parameter and inform the caller
                base.TrackData("", errorMessage, context);

                // Without StopOnError set to Yes, the failure is only tracked and the activity
                // completes normally.
                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
                // If no exception is raised, mark the activity as successful (already completed)
            }
        }
        #endregion
    }
}
