/*
 * Exposes the RevertDiskVersion command as a workflow activity. Execute gets a client from
 * HelperPVS for the Connection value and always sends the disk locator, site and store names. It
 * adds a version and an access value only when they are filled in. The returned message goes to
 * OutputStatus and, optionally, to tracking, before the connection is handed back to
 * HelperPVS.CloseConnection. Exceptions become a tracked error text that is rethrown only when
 * StopOnError is Yes.
 */
#region Using Directives

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using SOAP = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;

#endregion

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0 {
    /// <summary>
    /// Behaviour lives entirely in Execute; the flags it checks come from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Revert vDisk Version")]
    [CustomDescription("Reverts the existing highest version disk to Maintenance or Test mode. A specified version can be reverted to Test mode if there are no Production versions higher than it. If the mode is Test, it can be set to Maintenance")]
	[ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(RevertVDiskVersionDesigner))]
    [ShowInToolbox(true)]
    public sealed class RevertVDiskVersion : RALVIDORActivityBase {
        #region Constructor

        public RevertVDiskVersion() { }
		
		#endregion Constructor

        #region Activity Parameters

        #region INPUT CATEGORY

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        public InArgument<string> diskLocatorName { get; set; }

        /// <summary>
        /// Sent under storeName on every run, even when blank or null, despite not being required.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Store Name")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the Store Name")]
        public InArgument<string> storeName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Name")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the site name of the vDisk")]
        public InArgument<string> siteName { get; set; }

        /// <summary>
        /// Its text is forwarded unchanged under the key test when non-blank; Execute does not map
        /// or validate it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Access")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Specify the access mode of the vDisk version. '1' for 'Test', otherwise 'Maintenance'")]
        public InArgument<string> Access { get; set; }

        /// <summary>
        /// Omitted from the request when blank; otherwise sent as given under version, with no
        /// numeric parsing.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Version")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Specify the version number that should be Reverted to Test mode")]
        public InArgument<string> version { get; set; }

        /// <summary>
        /// Passed unchanged to both HelperPVS calls, read from the context once for each.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        public InArgument<object> session { get; set; }

        #endregion INPUT CATEGORY



        #region OUTPUT CATEGORY

        /// <summary>
        /// Left unset if the activity is disabled or if any step throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the activity execution result")]
        public OutArgument<string> OutputStatus { get; set; }

        #endregion OUTPUT CATEGORY

        #endregion Activity Parameters

        #region Activity Methods

        #region Execute Activity

        /// <summary>
        /// Skips everything unless Enabled equals the text of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context) {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    SOAP.CommandSetClient client = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // The pairs are built in a fixed order: name, site, store, then the optional
                    // version and test.
                    List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                    parameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    // Example: version "2" with an empty Access yields four pairs; filling Access
                    // with "1" adds a fifth pair, test=1.
                    if (!string.IsNullOrWhiteSpace(version.Get(context))) { parameters.Add(new KeyValuePair<string, string>("version", version.Get(context))); }
                    if (!string.IsNullOrWhiteSpace(Access.Get(context))) { parameters.Add(new KeyValuePair<string, string>("test", Access.Get(context))); }
                    // RevertDiskVersion is the fixed command name; only the message of the result
                    // is kept.
                    SOAP.MapiReturn status = client.ExecuteRun("RevertDiskVersion", parameters.ToArray());
                    OutputStatus.Set(context, status.message.ToString());
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("Output Status", status.message.ToString(), context);
                    }
                    // Reached only after a successful call and output step; the catch block makes
                    // no close call.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), client);
                } catch (Exception ex) {
                    // Quotes the exception message; the next line appends the inner exception's
                    // full ToString text when one exists.
                    String errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMsg = errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // Always tracked with an empty label, independent of TrackOutputs.
                    TrackData(String.Empty, errorMsg, context);
                    // A rethrown Exception carries only the composed text; otherwise the error is
                    // swallowed after tracking.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMsg); }
                }
            }
        }

        #endregion Execute Activity

        #endregion Activity Methods
    }
}
