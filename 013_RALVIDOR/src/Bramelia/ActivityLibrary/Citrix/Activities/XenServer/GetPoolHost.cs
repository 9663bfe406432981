/*
 * Finds one XenServer host by UUID, hostname or address and reports its label, description,
 * enabled flag, CPU model and whether it is master of a pool. Execute loads all host records once,
 * then searches them in up to three passes in fixed precedence: UUID first, then Hostname, then
 * Address. Each pass stops at its first match. The chosen host's fields go to separate string
 * outputs and again into a five-entry key/value list. The pool-master flag comes from asking every
 * pool for its master and comparing references. Missing input or no match raises an exception that
 * the shared catch block tracks.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{

    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;

    using XenAPI;

    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Pool Host")]
    [CustomDescription("Returns information about Pool Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof (GetVMStorageDesigner))]
    public sealed class GetPoolHost : RALVIDORActivityBase
    {
        #region properties

        #region Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Checked first; when it matches a host, Hostname and Address are ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the UUID of the Host. Takes precedence over Hostname and can be obtained using ListPoolHosts")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> UUID { get; set; }

        /// <summary>
        /// Used only when neither UUID nor Hostname matched, and compared by exact string equality
        /// with the host's address.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Enter the IP Address of the Host (e.g. 10.201.0.21)")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> Address { get; set; }

        /// <summary>
        /// Compared by exact, case-sensitive string equality with the host's hostname field; second
        /// in precedence after UUID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter the Hostname of the Host. Takes precedence over IP Address and can be obtained using ListPoolHosts")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }


        #endregion

        #region Output
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Label Name")]
        [Description("Outputs the host label name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> labelName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Description")]
        [Description("Outputs the host description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> labelDescription { get; set; }

        /// <summary>
        /// Receives "True" or "False" from the host's enabled flag.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output State")]
        [Description("Outputs the host state e.g. true, false, unknown")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> IsEnabled { get; set; }

        /// <summary>
        /// Receives "True" or "False", derived from the pool master comparison rather than from a
        /// host field.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Pool")]
        [Description("Outputs true/false if the host is Master")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> IsMasterPool { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output CPU Model")]
        [Description("Outputs the CPU Model")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CpuModel { get; set; }

        /// <summary>
        /// Holds the same values as the separate outputs, in the fixed order name, description,
        /// is_enabled, cpu_model, is_pool_master.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Results")]
        [Description("Outputs all the results in list, type is List<KeyValuePair<string,string>>. You can access the values with the following keys:name, description, is_enabled, cpu_model, is_pool_master")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> resultsList { get; set; }

        #endregion
        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Do the work
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    List<KeyValuePair<string, string>> hostDetails = new List<KeyValuePair<string, string>>();
                    // All host records are fetched in one call and reused by every search pass
                    // below.
                    Dictionary<XenRef<Host>, Host> selectedHosts = Host.get_all_records(session);
                    // Placeholder that stays in place when no pass matches; the check after the
                    // searches treats it as not found.
                    Host selectedHost = new Host();
                    string selectedHostRefId = "";
                    bool isPoolMaster = false;
                    bool hasBeenFound = false;
                    bool hasBeenFoundByName = false;
                    bool hasBeenFoundByHostname = false;

                    // Only null counts as missing; an empty string passes this check and is then
                    // compared like any other value.
                    if ((UUID.Get(context) == null) && (Hostname.Get(context) == null) && (Address.Get(context) == null))
                    {
                        // The session is closed before throwing because the catch block below does
                        // not close it.
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("Please specify UUID, Hostname or Address");
                    }

                    // Dictionary enumeration order decides which host wins if several share a
                    // value, since the first match ends the pass.
                    foreach (var selectedHostR in selectedHosts)
                    {
                        if ((UUID.Get(context) != null) && (UUID.Get(context) == selectedHostR.Value.uuid))
                        {
                            selectedHost = selectedHostR.Value;
                            selectedHostRefId = selectedHostR.Key.opaque_ref;
                            hasBeenFound = true;
                            break;
                        }
                    }

                    // Example: UUID "abc" matches nothing and Hostname "xen01" matches a host, so
                    // that host is used and Address is never compared.
                    if (!hasBeenFound)
                    {
                        foreach (var selectedHostR in selectedHosts)
                        {
                            if ((Hostname.Get(context) != null) && (Hostname.Get(context) == selectedHostR.Value.hostname))
                            {
                                selectedHost = selectedHostR.Value;
                                selectedHostRefId = selectedHostR.Key.opaque_ref;
                                hasBeenFoundByName = true;
                                break;
                            }
                        }
                    }

                    // The Address pass sets no flag, so whether it matched is judged only by the
                    // null check that follows it.
                    if (!hasBeenFound && !hasBeenFoundByName)
                    {
                        foreach (var selectedHostR in selectedHosts)
                        {
                            if ((Address.Get(context) != null) && (Address.Get(context) == selectedHostR.Value.address))
                            {
                                selectedHost = selectedHostR.Value;
                                selectedHostRefId = selectedHostR.Key.opaque_ref;
                                break;
                            }
                        }
                    }

                    // A null label or description is taken to mean no host was selected; this is
                    // the only not-found test after the three passes.
                    if (selectedHost.name_label == null || selectedHost.name_description == null)
                    {
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        // The session is closed just above for the same reason as in the
                        // missing-input case.
                        throw new Exception("Host not found");
                    }

                    string tempLabelName = selectedHost.name_label;
                    string tempLabelDescription = selectedHost.name_description;
                    string tempIsEnabled = selectedHost.enabled.ToString();
                    string tempCpuModel = "";

                    // If cpu_info has no "modelname" entry, or reading it fails in any other way,
                    // the CPU model stays an empty string and the activity continues.
                    try
                    {
                        tempCpuModel = selectedHost.cpu_info["modelname"];
                    }
                    catch
                    {

                    }

                    labelName.Set(context, tempLabelName);
                    labelDescription.Set(context, tempLabelDescription);
                    IsEnabled.Set(context, tempIsEnabled);
                    CpuModel.Set(context, tempCpuModel);

                    // get all pools
                    isPoolMaster = false;

                    // Each pool's master is fetched with its own get_master call and compared, as
                    // a string, with the selected host's opaque_ref; the loop stops at the first
                    // pool whose master is this host.
                    foreach (var pool in Pool.get_all_records(session))
                    {
                        if ((string)Pool.get_master(session, pool.Key.opaque_ref) == selectedHostRefId)
                        {
                            isPoolMaster = true;
                            break;
                        }
                    }
                    // bool.ToString gives "True" or "False", which is what the output receives.
                    IsMasterPool.Set(context, isPoolMaster.ToString() ?? "");

                    List<KeyValuePair<string, string>> hostsResults = new List<KeyValuePair<string, string>>();
                    KeyValuePair<string, string> resultMap1 = new KeyValuePair<string, string>("name", tempLabelName);
                    KeyValuePair<string, string> resultMap2 = new KeyValuePair<string, string>("description", tempLabelDescription);
                    KeyValuePair<string, string> resultMap3 = new KeyValuePair<string, string>("is_enabled", tempIsEnabled);
                    KeyValuePair<string, string> resultMap4 = new KeyValuePair<string, string>("cpu_model", tempCpuModel);
                    KeyValuePair<string, string> resultMap5 = new KeyValuePair<string, string>("is_pool_master", isPoolMaster.ToString());

                    hostsResults.Add(resultMap1);
                    hostsResults.Add(resultMap2);
                    hostsResults.Add(resultMap3);
                    hostsResults.Add(resultMap4);
                    hostsResults.Add(resultMap5);

                    // The tracking below repeats these five values under readable labels.
                    resultsList.Set(context, hostsResults);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Label Name", tempLabelName, context);
                        TrackData("Label Description", tempLabelDescription, context);
                        TrackData("Is Enabled", tempIsEnabled, context);
                        TrackData("CPU Model", tempCpuModel, context);
                        TrackData("Is Pool Master", isPoolMaster.ToString(), context);
                    }
                    // Reached after every output is set; on the two early throws the session was
                    // already closed.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception except)
                {
                    // Same message format as the sibling activities: the exception text, then the
                    // inner exception on a second line when present.
                    string trackException = @"An error has occurred. The error is """ + except.Message.ToString() + @"""";
                    if (except.InnerException != null && except.InnerException.ToString().Length > 0)
                    {
                        trackException += "\n" + @"Additional error info: """ + except.InnerException.ToString() + @"""";
                    }
                    TrackData("", trackException, context);

                    // Without StopOnError the error is only tracked, and outputs set before the
                    // failure keep their values.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(trackException); }
                }
            }
        }
    }
}
