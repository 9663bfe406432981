/*
 * Lists the virtual network adapters of one ESX host as a collection of string dictionaries for
 * later workflow steps. Execute resolves the host as EditVirtualSwitch does, from a host ID or by
 * IP search, and reads the host's network system. It then reads that system's networkInfo property
 * and turns each virtual NIC into one dictionary. The collection is set on Output before tracking
 * writes each adapter's fields. An exception at any step goes to the single catch, which tracks it
 * and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Activities.Presentation.PropertyEditing;
using VimApi25;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Virtual Network Adapters")]
    [CustomDescription("Gets all the virtual network adapters for the specified host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetVirtualNetworkAdaptersDesigner))]
    public sealed class GetVirtualNetworkAdapters : RALVIDORActivityBase
    {
        public GetVirtualNetworkAdapters()
            : base()
        {
        }

        /// <summary>
        /// Read twice: once to get the live connection, and again when it is handed back to
        /// CloseConnection.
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// A non-empty value is placed directly into a HostSystem reference without lookup, and
        /// Location is then not read.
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
        /// Each dictionary holds the keys device, key, port, portgroup, mac and ip. The collection
        /// is empty when the loop finds no adapters.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries containing all the Virtual Adapters found with their details")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Built fresh on each run, so results from one execution never carry into the
                    // next.
                    Collection<Dictionary<string, string>> output = new Collection<Dictionary<string, string>>();
                    VMwareSVC.Connect myConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    ManagedObjectReference SearchIndex = new ManagedObjectReference();
                    ManagedObjectReference hostRefObj = new ManagedObjectReference();

                    SearchIndex = myConnection.sic.searchIndex;

                    if (this.LocationID.Get(context) != null && this.LocationID.Get(context) != string.Empty)
                    {
                        hostRefObj.type = "HostSystem";
                        hostRefObj.Value = this.LocationID.Get(context);
                    }
                    else
                    {
                        // Searches hosts, not virtual machines, across the inventory, because
                        // datacenter is null and vmSearch is false.
                        if (this.Location.Get(context) != null && this.Location.Get(context) != string.Empty)
                            hostRefObj = myConnection.service.FindByIp(SearchIndex, null, this.Location.Get(context), false);
                        else
                            throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only FindByIp can return null here. A reference built from a host ID is
                    // never null.
                    if (hostRefObj == null)
                    {
                        this.TrackData(string.Empty, "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // networkInfo is read from the host's network system, and each entry of its
                    // vnic array becomes one dictionary.
                    ManagedObjectReference networkSystem = ((HostConfigManager)VMwareSVC.getObjectProperty(myConnection, hostRefObj, "configManager")).networkSystem;
                    foreach (HostVirtualNic nic in ((HostNetworkInfo)VMwareSVC.getObjectProperty(myConnection, networkSystem, "networkInfo")).vnic)
                    {
                        // The six keys are fixed and distinct, so Add never throws for a duplicate
                        // key.
                        Dictionary<string, string> line = new Dictionary<string, string>();
                        line.Add("device", nic.device);
                        line.Add("key", nic.key);
                        line.Add("port", nic.port);
                        line.Add("portgroup", nic.portgroup);
                        line.Add("mac", nic.spec.mac);
                        // The IP address comes from the NIC's spec, the same object that supplies
                        // the MAC.
                        line.Add("ip", nic.spec.ip.ipAddress);
                        output.Add(line);
                    }

                    // Output is set before tracking, so it is already assigned if tracking later
                    // throws into the catch.
                    this.Output.Set(context, output);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (output.Count > 0)
                        {
                            // Example: two adapters give a header "Network Adapter [0]" with the
                            // first device name, then six "key:value" lines, then the same pattern
                            // for index 1.
                            for (int i = 0; i < output.Count; i++)
                            {
                                this.TrackData(string.Format("Network Adapter [{0}]", i), output[i]["device"], context);
                                foreach (KeyValuePair<string, string> s in output[i])
                                {
                                    this.TrackData(string.Empty, s.Key + ":" + s.Value, context);
                                }
                            }
                        }
                        else
                        {
                            this.TrackData("Output", "No Virtual Adapters were found", context);
                        }
                    }

                    // Reached only after the output has been set and tracked.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), myConnection);
                }
                catch (Exception ex)
                {
                    // Same error text as EditVirtualSwitch builds: the message, plus the full
                    // inner exception when it has content.
                    string exceptionDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionDetails = exceptionDetails + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData(string.Empty, exceptionDetails, context);

                    // Unless StopOnError is Yes, the error is only tracked, and Output stays unset
                    // if the failure came before it was assigned.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(exceptionDetails);
                }
            }
        }
    }
}
