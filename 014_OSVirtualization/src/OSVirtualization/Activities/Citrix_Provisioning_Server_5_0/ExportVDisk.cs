/*
 * Exposes the ExportDisk command of a Provisioning Server command set as a workflow activity.
 * Execute reads the bound arguments and gets a client from HelperPVS for the Connection value. It
 * sends the vDisk, site and store names, plus an optional starting version, as name–value pairs,
 * then copies the returned message into OutputStatus. The same Connection value goes back to
 * HelperPVS.CloseConnection after a successful call. A failure becomes a tracked error text, which
 * is rethrown only when StopOnError is Yes.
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
    /// Enabled, TrackOutputs, StopOnError and TrackData are inherited from RALVIDORActivityBase;
    /// all run-time work happens in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Export vDisk")]
    [CustomDescription("Exports the disk stack to a manifest file")]
	[ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(ExportVDiskDesigner))]
    [ShowInToolbox(true)]
    public sealed class ExportVDisk : RALVIDORActivityBase {
        #region Constructor

        public ExportVDisk() { }
		
		#endregion Constructor

        #region Activity Parameters

        #region INPUT CATEGORY

        /// <summary>
        /// Execute always sends this under the key diskLocatorName, passing the text through with
        /// no trimming or checks.
        /// </summary>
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
        /// Although it is not marked required, Execute still adds it under storeName even when it
        /// is empty or null.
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
        /// Sent only when it holds non-whitespace text, so a blank value leaves the version key out
        /// entirely; it is not parsed as a number here.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Version")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the Version number to use as the start of the export. The export will include all versions starting with this to the highest one. Note: Maintenance and Merging Access versions will not be included in the export manifest file")]
        public InArgument<string> version { get; set; }

        /// <summary>
        /// Typed as object and read from the context twice, once for CheckPersistanceConnection and
        /// once for CloseConnection.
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
        /// Assigned only on the success path; it stays unset when Enabled is not Yes or when the
        /// call throws.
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
        /// If Enabled does not equal the text of YesNo.Yes, the method returns without contacting
        /// the server or setting any output.
        /// </summary>
        protected override void Execute(NativeActivityContext context) {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    SOAP.CommandSetClient client = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // Example: version "3" yields four pairs (name, site, store, version); a blank
                    // version yields three.
                    List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                    parameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    if (!string.IsNullOrWhiteSpace(version.Get(context))) { parameters.Add(new KeyValuePair<string, string>("version", version.Get(context))); }
                    SOAP.MapiReturn status = client.ExecuteRun("ExportDisk", parameters.ToArray());
                    OutputStatus.Set(context, status.message.ToString());
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("Output Status", status.message.ToString(), context);
                    }
                    // Reached only when every earlier step succeeded; an exception before this
                    // point jumps to the catch block, which makes no close call.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), client);
                } catch (Exception ex) {
                    // Example: a message of Timeout gives: An error has occurred. The error is
                    // "Timeout". An inner exception adds a second line with its full ToString
                    // text.
                    String errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMsg = errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData(String.Empty, errorMsg, context);
                    // With any other StopOnError value, the error is only tracked and the activity
                    // completes; a rethrown Exception carries just the composed text.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMsg); }
                }
            }
        }

        #endregion Execute Activity

        #endregion Activity Methods
    }
}
