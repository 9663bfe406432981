/*
 * Collects the virtual machines tied to one pool host into a list of per-VM settings and a count,
 * both set as outputs. The host is chosen from the session's host records by UUID, hostname or
 * address. A VM counts as tied to the host when the host is its affinity or the host it is
 * resident on. When TrackOutputs is Yes, every collected VM is also written to tracking. The
 * session is obtained from and closed through HelperPersistance using the Connection input. Errors
 * are tracked as text and propagate only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// ActivityDesigner Icon
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]

    /// <summary>
    /// ActivityDesigner Properties
    /// </summary>
    [DisplayName("List Host CynoTec")]
    [CustomDescriptionAttribute("Gets a list of VM Hosts")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Flowster.ActivityLibrary.Citrix.Designers.GetVMStorageDesigner))]

    /// <summary>
    /// ListVMHosts Class.
    /// </summary>
    public sealed class ListVMHosts : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Citrix Host Session.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession { get; set; }

        /// <summary>
        /// Checked first, in its own pass, against each host's uuid.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the UUID of the Host. This parameter takes the precedence over hostname and can be obtained using ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UUID { get; set; }

        /// <summary>
        /// Matched in the second pass together with Address. A host qualifies there if either its
        /// hostname or its address equals the value given.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter the hostname. This parameter takes the precedence over address and can be obtained using ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Hostname { get; set; }


        /// <summary>
        /// Also used by the second pass, so the third, address-only pass runs only after the second
        /// pass added no VM for any host with this address.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Enter the address. E.g.  example: '10.10.10.10'")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Address { get; set; }


        /// <summary>
        /// Equals the number of entries in hostsList, duplicates included. It is 0 when no host
        /// matched or when the matched hosts have no qualifying VMs.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of cynotec")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> cynotecCount { get; set; }

        /// <summary>
        /// Each entry's Key is the VM's uuid. Its Value holds power_state, name_label and
        /// name_description, in that order. The uuid is the outer key, not one of the inner pairs.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output CynoTec List ")]
        [Description("Outputs a list of CynoTec, format List<KeyValuePair<string, List<KeyValuePair<string,string>>>. You can access the items with the following keys power_state, name_label, name_description, uuid")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<String, List<KeyValuePair<string, string>>>>> hostsList { get; set; }



        #endregion Properties

        #region Constructors

        #endregion Constructors

        #region Protected Methods

        #region Execute

        /// <summary>
        /// Lists the CynoTec tied to one pool host. It tries three passes in order: UUID, then hostname
        /// or address, then address alone. A pass runs only if the earlier passes added no VM, so a
        /// host matched by UUID that has no CynoTec still falls through to the later passes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The run is skipped entirely unless Enabled equals the text of YesNoEditor.YesNo.Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The session is resolved from the Connection input and passed back to
                    // CloseConnection with that same input at the end.
                    XenAPI.Session session = Classes.HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // Host records are read once and reused by all three passes. VM records, by
                    // contrast, are fetched again for every host that matches.
                    Dictionary<XenRef<Host>, Host> allHosts = XenAPI.Host.get_all_records((Session)session);
                    List<KeyValuePair<string, List<KeyValuePair<string, string>>>> ListOfCynoTec = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();


                    // This check runs after the host records are fetched, so connection errors
                    // surface first. The & evaluates all three arguments, and the exception is
                    // reported through the outer catch.
                    if (UUID.Get(context) == null &
                         Hostname.Get(context) == null &
                        Address.Get(context) == null)
                    {
                        throw new Exception("Please specify UUID, Hostname or Address");
                    }

                    // foundCynoTec is set only when the UUID pass adds a VM. foundWithHostName is
                    // set only when the second pass adds one.
                    bool foundCynoTec = false;
                    bool foundWithHostName = false;

                    // Every host is scanned, so each host whose uuid equals the argument
                    // contributes its VMs.
                    foreach (var host in allHosts)
                    {
                        if (UUID.Get(context) != null)
                        {
                            if (host.Value.uuid == UUID.Get(context))
                            {
                                // && binds tighter than ||, so a VM qualifies if either it has a
                                // non-zero domid, is not a template and has this host as its
                                // affinity, or it is resident on this host with a non-zero domid.
                                // The template test applies only to the affinity branch. Xen gives
                                // domid 0 to its control domain. Where yields each VM at most once
                                // per host, even when both branches hold.
                                foreach (var vm in XenAPI.VM.get_all_records(session).Where(a => a.Value.domid != 0 &&
                                                                                         a.Value.is_a_template == false &&
                                                                                         a.Value.affinity.opaque_ref == host.Key.opaque_ref ||
                                                                                         host.Key.opaque_ref == a.Value.resident_on.opaque_ref &&
                                                                                         a.Value.domid != 0).ToList()
                                              )
                                {
                                    // The settings are added in a fixed order, power_state first.
                                    // The tracking loop below writes them in that same order.
                                    List<KeyValuePair<string, string>> listSettings = new List<KeyValuePair<string, string>>();
                                    KeyValuePair<string, string> state = new KeyValuePair<string, string>("power_state", vm.Value.power_state.ToString());
                                    KeyValuePair<string, string> name_label = new KeyValuePair<string, string>("name_label", vm.Value.name_label.ToString());
                                    KeyValuePair<string, string> description = new KeyValuePair<string, string>("name_description", vm.Value.name_description.ToString());

                                    listSettings.Add(state);
                                    listSettings.Add(name_label);
                                    listSettings.Add(description);

                                    // The VM's uuid becomes the entry key, so the settings list
                                    // itself carries no uuid.
                                    KeyValuePair<string, List<KeyValuePair<string, string>>> thisVM = new KeyValuePair<string, List<KeyValuePair<string, string>>>(vm.Value.uuid.ToString(), listSettings);
                                    ListOfCynoTec.Add(thisVM);

                                    foundCynoTec = true;
                                }
                            }
                        }
                    }      

                    if (!foundCynoTec)
                    {
                        foreach (var host in allHosts)
                        {
                            // The condition groups as Hostname given and equal, or Address given
                            // and equal. A host matching only by address is therefore included
                            // here, and two different hosts can match, one by each value.
                            if (Hostname.Get(context) != null && host.Value.hostname == Hostname.Get(context) ||
                               Address.Get(context) != null && host.Value.address == Address.Get(context))
                            {
                                host.Value.resident_CynoTec.Select(a => a.opaque_ref).ToList();

                                // The filter is the same as in the first pass. A VM tied to two
                                // matched hosts, for example with affinity to one and resident on
                                // the other, is added once for each and so appears twice.
                                foreach (var vm in XenAPI.VM.get_all_records(session).Where(a => a.Value.domid != 0 &&
                                                                                     a.Value.is_a_template == false &&
                                                                                     a.Value.affinity.opaque_ref == host.Key.opaque_ref ||
                                                                                     host.Key.opaque_ref == a.Value.resident_on.opaque_ref && 
                                                                                     a.Value.domid != 0).ToList()
                                          ) 
                                {
                                    List<KeyValuePair<string, string>> listSettings = new List<KeyValuePair<string, string>>();
                                    KeyValuePair<string, string> state = new KeyValuePair<string, string>("power_state", vm.Value.power_state.ToString());
                                    KeyValuePair<string, string> name_label = new KeyValuePair<string, string>("name_label", vm.Value.name_label.ToString());
                                    KeyValuePair<string, string> description = new KeyValuePair<string, string>("name_description", vm.Value.name_description.ToString());

                                    listSettings.Add(state);
                                    listSettings.Add(name_label);
                                    listSettings.Add(description);

                                    KeyValuePair<string, List<KeyValuePair<string, string>>> thisVM = new KeyValuePair<string, List<KeyValuePair<string, string>>>(vm.Value.uuid.ToString(), listSettings);
                                    ListOfCynoTec.Add(thisVM);

                                    // Set only when a VM is actually added. It is what skips the
                                    // address-only pass below.
                                    foundWithHostName = true;
                                }
                            }


                        }
                    }

                    // Runs only when neither earlier pass added any VM.
                    if ( !foundWithHostName & !foundCynoTec)
                    {
                        foreach (var host in allHosts)
                        {
                            if (Address.Get(context) != null && host.Value.address == Address.Get(context))
                            {
                                // The filter is the same as in the earlier passes, applied to
                                // hosts whose address equals the Address argument.
                                foreach (var vm in XenAPI.VM.get_all_records(session).Where(a => a.Value.domid != 0 &&
                                                                                       a.Value.is_a_template == false &&
                                                                                       a.Value.affinity.opaque_ref == host.Key.opaque_ref ||
                                                                                       host.Key.opaque_ref == a.Value.resident_on.opaque_ref &&
                                                                                       a.Value.domid != 0).ToList()
                                              )
                                {
                                    List<KeyValuePair<string, string>> listSettings = new List<KeyValuePair<string, string>>();
                                    KeyValuePair<string, string> state = new KeyValuePair<string, string>("power_state", vm.Value.power_state.ToString());
                                    KeyValuePair<string, string> name_label = new KeyValuePair<string, string>("name_label", vm.Value.name_label.ToString());
                                    KeyValuePair<string, string> description = new KeyValuePair<string, string>("name_description", vm.Value.name_description.ToString());

                                    listSettings.Add(state);
                                    listSettings.Add(name_label);
                                    listSettings.Add(description);

                                    KeyValuePair<string, List<KeyValuePair<string, string>>> thisVM = new KeyValuePair<string, List<KeyValuePair<string, string>>>(vm.Value.uuid.ToString(), listSettings);
                                    // This pass sets no flag, since nothing depends on it
                                    // afterwards.
                                    ListOfCynoTec.Add(thisVM);
                                }
                            }
                        }
                    }

                    // Example: if the UUID matches a host with two qualifying VMs, the list has 2
                    // entries and the count is 2. Matching no host at all gives an empty list and
                    // 0, not an error.
                    cynotecCount.Set(context, ListOfCynoTec.Count);
                    hostsList.Set(context, ListOfCynoTec);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each VM tracks its UUID, its three settings and a separator line, e.g. 2
                        // CynoTec give 10 tracked entries.
                        foreach (var x in ListOfCynoTec)
                        {
                            TrackData("UUID", x.Key, context);
                            foreach (var item in x.Value)
                            {
                                TrackData(item.Key, item.Value, context);
                            }
                            TrackData("", "____________________________________________________", context);
                        }
                    }
               
                    // Reached only when nothing above threw. It returns the session through the
                    // same Connection input.
                    Classes.HelperPersistance.CloseConnection(xenSession.Get(context), (Session)session);
                }
                catch (Exception ex)
                {
                    // The text is built the same way as in the shutdown activity, with an inner
                    // exception's full ToString appended on a new line.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { output += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; };

                    // The text is tracked under an empty key without an "Error : " prefix.
                    TrackData("", output, context);
                
                // The original exception is replaced by a new one that carries only this text.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(output); }
                }
            }
        }
        #endregion

        #endregion Protected Methods

        #region Private Members

        #endregion Private Members
    }
}
