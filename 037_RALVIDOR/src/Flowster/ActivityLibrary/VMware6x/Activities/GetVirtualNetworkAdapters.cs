/*
 * Reads the virtual network adapters of one VMware host, using a connection passed in from an
 * earlier activity, and returns them as a collection of string dictionaries. Execute resolves the
 * host either directly from a host ID or by looking it up by IP. It then goes from the host view
 * to its network system view and copies six fields of each adapter into its own dictionary. The
 * collection is written to Output and, when output tracking is on, each entry is logged. Failures
 * are reported through TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Flowster activity for getting Virtual Network Adapters
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Virtual Network Adapters")]
    [CustomDescriptionAttribute("Gets all the virtual Network adapters for the specified host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVirtualNetworkAdaptersDesigner))]
    public sealed class GetVirtualNetworkAdapters : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the "GetVirtualNetworkAdapters" class.
        /// </summary>
        public GetVirtualNetworkAdapters()
        {
        }

        #region properties

        /// <summary>
        /// VMware connection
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
        /// Host IP to search
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// Host ID to search
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Return value for this activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing all the Virtual Adapters found with their details")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }


        #endregion

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity
        /// </summary>
        /// <param name="context">Activity context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // The body runs only when Enabled equals the name of the Yes enum member; otherwise
            // nothing happens and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Filled in adapter order below; if the host reports no adapters it stays
                    // empty and is still written to Output.
                    Collection<Dictionary<string, string>> Out = new Collection<Dictionary<string, string>>();
                    // The same workflow argument is passed to CloseConnection at the end, so both
                    // calls see the same connection value.
                    VMwareSVC.Connect VMwareConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference sic = VMwareConnection.sic.SearchIndex;
                    var target = new ManagedObjectReference();
                    // A non-empty host ID takes precedence over the IP. The reference is built
                    // locally as a HostSystem with the ID as its value, without a server lookup,
                    // so this branch never yields null and the ID is first used by GetView below.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        target.Type = "HostSystem";
                        target.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Without an ID, an IP is required; null or empty fails here before any
                        // lookup, though a whitespace-only value passes through to findByIp.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Replaces the empty reference with the lookup result, which the null
                        // check below guards.
                        target = VMwareSVC.findByIp(VMwareConnection.client, null, Location.Get(context), false);
                    }

                    // Only the IP path can arrive here with null; the message is tracked before
                    // throwing so it appears even if the outer handler suppresses the exception.
                    if (target == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // Two view fetches are needed: the host view supplies
                    // ConfigManager.NetworkSystem, and that reference's view carries
                    // NetworkInfo.Vnic, the adapter list.
                    HostConfigManager cfgMgr = ((HostSystem)VMwareConnection.client.GetView(target, null)).ConfigManager;
                    foreach (HostVirtualNic pnic in ((HostNetworkSystem)VMwareConnection.client.GetView(cfgMgr.NetworkSystem, null)).NetworkInfo.Vnic)
                    {
                        // Each adapter gets a fresh dictionary with six fixed keys, so Add never
                        // meets a duplicate; mac and ip come from the adapter's Spec.
                        Dictionary<string, string> Vnic = new Dictionary<string, string>();
                        Vnic.Add("device", pnic.Device);
                        Vnic.Add("key", pnic.Key);
                        Vnic.Add("port", pnic.Port);
                        Vnic.Add("portgroup", pnic.Portgroup);
                        Vnic.Add("mac", pnic.Spec.Mac);
                        Vnic.Add("ip", pnic.Spec.Ip.IpAddress);
                        Out.Add(Vnic);
                    }

                    Output.Set(context, Out);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (Out.Count > 0)
                        {
                            // For two adapters this logs a heading per adapter carrying its device
                            // name, followed by six key:value lines each, which is 14 TrackData
                            // calls in all.
                            for (int i = 0; i < Out.Count; i++)
                            {
                                TrackData("Network Adapter [" + i + "]", Out[i]["device"], context);
                                foreach (KeyValuePair<string, string> kvp in Out[i])
                                {
                                    TrackData("", kvp.Key + ":" + kvp.Value, context);
                                }
                            }
                        }
                        else
                        {
                            TrackData("Output", "No Virtual Adapters were found", context);
                        }
                    }
                    // Reached only when every step above succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), VMwareConnection);
                }
                catch (Exception ex)
                {
                    // The message is wrapped in quotes, and the inner exception's full text is
                    // appended on a new line when present.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // When StopOnError is not Yes the error is only tracked and the workflow
                    // continues with Output left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
