namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    using System;
	using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using System.Collections.Generic;

    using XenAPI;

    using hConnection = XenAPI.Session;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using Microsoft.Win32;
    /// <summary>
    /// Activity that live-migrates a VM to another host in the same pool. It is hidden from the
    /// toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.next_16x16.png")]
    [DisplayName("VM Migrate to Host")]
    [CustomDescriptionAttribute("Moves a vm between 2 xen hosts from the same pool without shutting it down")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(XenServerMigrateToHostDesigner))]
	public sealed class VMMigrateToHost : RALVIDORActivityBase
	{

		public VMMigrateToHost()
		{
			// Wait defaults to Yes, so the activity blocks until migration finishes unless the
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
        /// Name of vm to migrate
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be migrated")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }
        
        /// <summary>
        /// Name of the host to migrate to
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination host")]
        [Description("Destination host name")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewHost { get; set; }
        
        /// <summary>
        /// Indicates if migration shall wait for the operation to complete before completing the activity
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If set to Yes, the task will wait for the operation to complete. If set to No, the activity will be completed immediately after requesting this operation")]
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
                // The VM is found by scanning all records on the client side by exact name label.
                // Unlike the other activities, there is no UUID option.
                Dictionary<XenRef<VM>, VM> cynotec = VM.get_all_records(connection);
                XenRef<VM> vmRef = null;
                foreach (XenRef<VM> vmIt in cynotec.Keys)
                {
                    // Templates are skipped. If names repeat, the first match in dictionary order
                    // wins.
                    if (!cynotec[vmIt].is_a_template && cynotec[vmIt].name_label == VMName.Get(context))
                    {
                        vmRef = vmIt;
                        break;
                    }
                }
                // Perform the live migrate operation
                if (vmRef != null)
                {
                    // The "live" option set to "true" asks for the VM to keep running while it
                    // moves.
                    Dictionary<string, string> intraPoolLM = new Dictionary<string, string>();
                    intraPoolLM.Add("live", "true");
                    // Only the exact string Yes waits for completion. Any other value starts the
                    // asynchronous migration and returns at once.
                    if (Wait == YesNoEditor.YesNo.Yes.ToString())
                        VM.pool_migrate(connection, vmRef, NewHost.Get(context), intraPoolLM);
                    else
                        VM.async_pool_migrate(connection, vmRef, NewHost.Get(context), intraPoolLM);
                }
                else
                {
                    // Unlike the reboot activity, a missing VM throws here, so it goes through the
                    // catch block and obeys StopOnError.
                    throw new Exception("Could not find a virtual machine named " + VMName.Get(context));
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

                // Without StopOnError set to Yes, a failed or impossible migration is only tracked
                // and the workflow continues.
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
