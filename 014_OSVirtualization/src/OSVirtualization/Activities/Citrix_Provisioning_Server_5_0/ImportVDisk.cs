/*
 * Exposes the ImportDisk command as a workflow activity that returns the identifier produced by
 * the server. Execute gets a client from HelperPVS and always sends four names: disk locator,
 * site, store and server. It then adds only the optional settings that were filled in, translating
 * the two true/false choices and the subnet affinity choice into numeric text. The call goes
 * through ExecuteRunWithReturn, whose out value becomes OutputGUID while the status message
 * becomes OutputStatus. Errors follow the same track-then-maybe-rethrow path as the other
 * Provisioning Server activities.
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
    /// Uses ExecuteRunWithReturn rather than ExecuteRun because a second result, the guid, is
    /// needed.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Import vDisk")]
    [CustomDescription("Imports a Disk. It will add a Disk Locator for the Disk to the Site. A manifest file must exist in the Store. The return value is the GUID of the DiskLocator added")]
	[ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    [Designer(typeof(ImportVDiskDesigner))]
    [ShowInToolbox(true)]
    public sealed class ImportVDisk : RALVIDORActivityBase {
        #region Constructor

        public ImportVDisk() { }
		
		#endregion Constructor

        #region Activity Parameters

        #region INPUT CATEGORY

        /// <summary>
        /// Always sent as diskLocatorName; no check is made that the text is non-empty before the
        /// call.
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
        /// Not required, but still sent on every run, including when it is null or blank.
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
        /// Optional; it is sent under the key description only when it has non-whitespace text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the description for the disk")]
        public InArgument<string> vdiskDescription { get; set; }

        /// <summary>
        /// A plain string set at design time, not a bound argument, so it cannot come from a
        /// workflow variable. Execute compares it with the text of TrueFalse.True: a match sends
        /// enabled=1, any other non-blank text sends enabled=0, and blank sends nothing.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Boot Enabled")]
        [EditorAttribute(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Choose whether the disk can be booted or not")]
        public string vdiskEnabled { get; set; }

        /// <summary>
        /// Follows the same rule as vdiskEnabled but is sent under rebalanceEnabled. For example,
        /// "False" sends 0, while an empty string omits the key.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rebalance Enabled")]
        [EditorAttribute(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Choose whether the Server can automatically rebalance Devices or not")]
        public string rebalanceEnabled { get; set; }

        /// <summary>
        /// Passed as text exactly as given when non-blank; no range or number check is done here.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rebalance Trigger Percent")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Specify the percent over fair load that triggers a dynamic Device rebalance")]
        public InArgument<string> rebalanceTriggerPercent { get; set; }

        /// <summary>
        /// Required, and always added under serverName right after the store name.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the Name of the single Server that this Disk Locator is assigned to")]
        public InArgument<string> serverName { get; set; }

        /// <summary>
        /// A design-time string that Execute matches against the display names None, Best Effort
        /// and Fixed, not against digits.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subnet Affinity")]
        [EditorAttribute(typeof(SubnetAffinityEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Description("Enter the Qualifier for subnet affinity when assigning a Server. 0=None, 1=Best Effort, 2=Fixed")]
        public string subnetAffinity { get; set; }

        /// <summary>
        /// Read from the context twice, for the connect helper and for the close helper.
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
        /// Receives whatever the out parameter of ExecuteRunWithReturn holds after the call.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output guid")]
        [EditorAttribute(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs vDisk guid")]
        public OutArgument<string> OutputGUID { get; set; }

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
        /// Does nothing at all unless Enabled equals the text of YesNo.Yes; all server work sits
        /// inside one try block.
        /// </summary>
        protected override void Execute(NativeActivityContext context) {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    SOAP.CommandSetClient client = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // Filled only by the out parameter of ExecuteRunWithReturn.
                    string guid;
                    // The four mandatory pairs come first, followed by optional pairs in a fixed
                    // order: description, enabled, rebalanceEnabled, rebalanceTriggerPercent,
                    // subnetAffinity.
                    List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                    parameters.Add(new KeyValuePair<string, string>("diskLocatorName", diskLocatorName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("siteName", siteName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("storeName", storeName.Get(context)));
                    parameters.Add(new KeyValuePair<string, string>("serverName", serverName.Get(context)));
                    if (!string.IsNullOrWhiteSpace(vdiskDescription.Get(context))) { parameters.Add(new KeyValuePair<string, string>("description", vdiskDescription.Get(context))); }
                    // The blank check comes first so that an unset choice omits the key instead of
                    // falling into the else branch and sending 0.
                    if (!string.IsNullOrWhiteSpace(vdiskEnabled)) {
                        if (vdiskEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) {
                            parameters.Add(new KeyValuePair<string, string>("enabled", "1"));
                        } else {
                            parameters.Add(new KeyValuePair<string, string>("enabled", "0"));
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(rebalanceEnabled)) {
                        if (rebalanceEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) {
                            parameters.Add(new KeyValuePair<string, string>("rebalanceEnabled", "1"));
                        } else {
                            parameters.Add(new KeyValuePair<string, string>("rebalanceEnabled", "0"));
                        }
                    }
                    if(!string.IsNullOrWhiteSpace(rebalanceTriggerPercent.Get(context))) { parameters.Add(new KeyValuePair<string, string>("rebalanceTriggerPercent", rebalanceTriggerPercent.Get(context))); }
                    // Any non-blank text other than the three names matches no case, so no
                    // subnetAffinity pair is added. Example: "Best Effort" sends 1.
                    if (!string.IsNullOrWhiteSpace(subnetAffinity)) {
                        switch (subnetAffinity) {
                            case "None":
                                parameters.Add(new KeyValuePair<string, string>("subnetAffinity", "0"));
                                break;
                            case "Best Effort":
                                parameters.Add(new KeyValuePair<string, string>("subnetAffinity", "1"));
                                break;
                            case "Fixed":
                                parameters.Add(new KeyValuePair<string, string>("subnetAffinity", "2"));
                                break;
                        }
                    }
                    // The command name ImportDisk is fixed; the returned status supplies only its
                    // message.
                    SOAP.MapiReturn status = client.ExecuteRunWithReturn(out guid, "ImportDisk", parameters.ToArray());
                    OutputStatus.Set(context, status.message.ToString());
                    // Set after OutputStatus, from the guid filled by the call above.
                    OutputGUID.Set(context, guid);
                    // When tracking is on, two entries are recorded, status first, then the guid.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("Output Status", status.message.ToString(), context);
                        TrackData("Output guid", guid, context);
                    }
                    // Runs only when every step above succeeded; the catch path does not close the
                    // connection.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), client);
                } catch (Exception ex) {
                    // Example: an exception with message "Access denied" and no inner exception
                    // produces a single line: An error has occurred. The error is "Access denied".
                    String errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMsg = errorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // Tracked under an empty label, regardless of the TrackOutputs setting.
                    TrackData(String.Empty, errorMsg, context);
                    // The rethrown Exception holds only the composed text; with StopOnError not
                    // Yes, execution continues and neither output is set.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMsg); }
                }
            }
        }

        #endregion Execute Activity

        #endregion Activity Methods
    }
}
