/*
 * Removes every copy of one tag from a single VM's tag list on a XenServer connection and reports
 * whether the VM was found. Execute returns at once when the activity is disabled. Otherwise it
 * gets the session through HelperPersistance, finds the VM by UUID when VMUUID is non-null and by
 * name label otherwise, reads its record, filters the tags and writes the remaining list back with
 * set_tags. VMFound is then set, tracked if TrackOutputs is Yes, and the connection is closed. An
 * exception becomes a tracked message and ends the workflow only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    using System;
	using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;

    using XenAPI;

    using hConnection = XenAPI.Session;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using Microsoft.Win32;
    /// <summary>
    /// These attributes put the activity in the designer's Citrix Xen Server tree, show it in the
    /// toolbox and bind it to VMRemoveTagDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("VMRemoveTag")]
    [CustomDescriptionAttribute("Removes a tag from a specified VM")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMRemoveTagDesigner))]
	public sealed class VMRemoveTag : RALVIDORActivityBase
	{

		/// <summary>
		/// Unlike the reboot and migrate activities, this one has no Wait setting, so the
		/// constructor sets no defaults.
		/// </summary>
		public VMRemoveTag()
		{
		}

		#region Parameters

        /// <summary>
        /// Host connection to use
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// VM name to remove from
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("Name of the vm to which you wish to remove a tag from")]
        [DisplayName("VM Name")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName{ get; set; }

        /// <summary>
        /// VM UUID to remove from
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [DisplayName("VM UUID")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }
        
        /// <summary>
        /// Tag to remove from the VM
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Description("The tag you wish to remove")]
        [DisplayName("Tags")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Tag { get; set; }

        #endregion


        #region Output

        /// <summary>
        /// Indicate if the vm was found
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [Description("True if the specified vm was found, false otherwise")]
        [DisplayName("Found")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> VMFound { get; set; }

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
                // An early return here leaves VMFound unset.
                return;
            }

            try
            {
                // Get host connection for use
                hConnection connection = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                // Get the specified virtual machine info to work with
                VM vmInfo = null;
                // Any non-null UUID takes precedence, and VMName is then used only in the
                // not-found message.
                if (VMUUID.Get(context) != null)
                {
                    var vmRef = VM.get_by_uuid(connection, VMUUID.Get(context));
                    if (vmRef != null)
                        vmInfo = VM.get_record(connection, vmRef);
                    else
                        TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                    // vmInfo stays null only when the UUID lookup gave no reference, which sets
                    // VMFound to false.
                    if (vmInfo != null)
                    {
                        // The tags are copied into a List so that Remove can be used and the
                        // result turned back into an array.
                        List<string> tags = vmInfo.tags.ToList();
                        // List.Remove deletes only the first match and returns whether it removed
                        // one, so the loop runs until no copy is left; for example, with
                        // ["a","b","a"] and Tag "a", two calls return true and a third returns
                        // false, leaving ["b"].
                        while (tags.Remove(Tag.Get(context)))
                            ;
                        // set_tags replaces the VM's whole tag list, so other tags survive only
                        // because they remain in the copy; if Tag was absent, the unchanged list
                        // is written back.
                        VM.set_tags(connection, vmRef, tags.ToArray());
                        // VMFound is true whenever the VM was found, even if it never had the tag.
                        VMFound.Set(context, true);
                    }
                    else
                        VMFound.Set(context, false);

                    // Set outputs
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("VMFound", VMFound.Get(context).ToString(), context);
                }
                else
                {
                    // A name label can match several VMs; only the first reference returned is
                    // used, both for the record and for set_tags.
                    var vmRefs = VM.get_by_name_label(connection, VMName.Get(context));
                    if (vmRefs.Count != 0)
                        vmInfo = VM.get_record(connection, vmRefs[0]);
                    else
                        TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                    if (vmInfo != null)
                    {
                        List<string> tags = vmInfo.tags.ToList();
                        while (tags.Remove(Tag.Get(context)))
                            ;
                        VM.set_tags(connection, vmRefs[0], tags.ToArray());
                        // As with the UUID path, VMFound means the VM was found, not that a tag
                        // was removed.
                        VMFound.Set(context, true);
                    }
                    else
                        VMFound.Set(context, false);

                    // Set outputs
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("VMFound", VMFound.Get(context).ToString(), context);
                }
                // Close connection (clean up)
                HelperPersistance.CloseConnection(xenSession.Get(context), connection);
            }
            catch (Exception e)
            {
                // The message joins the exception text with the inner exception's full string when
                // there is one.
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                // Check for inner exception, which might carry useful info
                if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                // If any exception is raised, handle according to the StopOnError parameter and inform the caller
                TrackData("", errorMessage, context);

                // With StopOnError not Yes, the error is only tracked and the activity completes
                // normally, leaving VMFound as it was last set or unset.
                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // The new exception carries only the combined message text.
                    throw new Exception(errorMessage);
                }
                // If no exception is raised, mark the activity as successful (already completed)
            }
        }
        #endregion
    }
}
