/*
 * Creates a standard virtual switch on a host through the vSphere API. If a port group name is
 * given, it also adds a port group with a security policy and a DHCP virtual NIC on that group.
 * Execute takes the host from an explicit HostSystem ID or finds it by IP, then reaches the host's
 * network system through the connection's client. Errors from the vSphere calls are caught and
 * reported as a "False" status. Validation, connection and host-lookup errors go to an outer
 * handler, which tracks them and rethrows only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VMware.Vim;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Windows;
using System.Activities.Statements;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Windows.Media.Converters;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity with every input bound in the designer. The three security flags are plain
    /// strings rather than workflow arguments, so they are fixed when the workflow is designed.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add new virtual switch")]
    [CustomDescription("Adds a new virtual switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddVirtualSwitchDesigner))]

    public sealed class AddVirtualSwitch : RALVIDORActivityBase
    {
        public AddVirtualSwitch() : base() { }

        #region "Parameters"

        /// <summary>
        /// The bound value goes unchanged to Utils.PersistanceConnectionCheck at the start and to
        /// Utils.CloseConnection at the end.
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
        /// Takes precedence over Location whenever it is non-null and non-empty. The text is used
        /// directly as the ID of a HostSystem managed object, with no lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VSwitch Name")]
        [Description("Specify the Name for the Virtual Switch to be added")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Name")]
        [Description("Specify the Name for the Virtual Switch port group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupName { get; set; }

        /// <summary>
        /// A value of zero or below leaves Mtu unset in the switch spec. An unbound int argument
        /// reads as 0, so by default no MTU is sent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MTU")]
        [Description("Specify the maximum transmission unit (MTU) of the virtual switch in bytes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> MTU { get; set; }

        /// <summary>
        /// Always copied into the spec, even when it is 0.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("NumPorts")]
        [Description("Specify the number of ports that this virtual switch is configured to use. Changing this setting does not take effect until the next reboot. The maximum value is 1024, although other constraints, such as memory limits, may establish a lower effective limit")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> NumPorts { get; set; }

        /// <summary>
        /// Parsed with bool.Parse only when it is not blank, so it must read "true" or "false" in
        /// any letter case. Other text throws FormatException, which the inner catch turns into a
        /// False status. Blank leaves the flag unset. MacChanges and ForgedTransmits follow the
        /// same rule.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Allow Promiscuous")]
        [Description("Specify whether all the traffic to be seen on the port or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string AllowPromiscuous { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Mac Changes")]
        [Description("Specify whether the Media Access Control (MAC) address can be changed or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string MacChanges { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Forged Transmits")]
        [Description("Specify whether the virtual Network adapter should be allowed to send Network traffic with a different MAC address than that of the virtual Network adapter or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string ForgedTransmits { get; set; }
        #endregion

        #region "Read-Only Outputs"

        /// <summary>
        /// Receives "True" or "False" from bool.ToString. It is not set when the activity is
        /// disabled or when the outer catch handles the error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", the activity does nothing and Output
            // stays unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {



            try
            {
                // Checked before the connection is used, so a missing name fails without
                // contacting the host.
                if (string.IsNullOrWhiteSpace(VSwitchName.Get(context)))
                        throw new Exception("Please specify a valid virtual switch Name");

                Boolean eState = false;
                string msg = string.Empty;

                Classes.VMwareSVC.Connect theSVC = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
            
                ManagedObjectReference viewHost = new ManagedObjectReference();
          
                // HOST SET BY ID OVERRIDE
                if ((LocationID.Get(context) != null) && (LocationID.Get(context) != String.Empty))
                {
                    // The reference is built by hand, so a wrong ID is only caught when GetView
                    // below fails, and that failure lands in the outer catch.
                    viewHost.Type = "HostSystem";
                    viewHost.Value = LocationID.Get(context);
                }
                else 
                {
                    // HOST BY IP 
                    if ((Location.Get(context) == null) || (Location.Get(context) == String.Empty))
                        throw new Exception("The specified location is invalid or it was not found.");

                    // A null result is handled by the check that follows.
                    viewHost = VMwareSVC.findByIp(theSVC.client, null, Location.Get(context), false);
                }

                if (viewHost == null)
                {
                    // HOST DOES NOT EXIST
                    TrackData("", "The specified location was not found", context);
                    throw new Exception("The specified location is invalid or it was not found.");

                }

                // These two lookups sit outside the inner try. If they fail, the status output is
                // skipped and the outer handler deals with the error.
                HostConfigManager configMgr = ((HostSystem)theSVC.client.GetView(viewHost, null)).ConfigManager;
                HostNetworkSystem hostNS = (HostNetworkSystem)theSVC.client.GetView(configMgr.NetworkSystem, null);

                // Failures of the switch, port group and NIC calls are caught here and turned into
                // a False status instead of propagating.
                try
                {
                        HostVirtualSwitchSpec spec = new HostVirtualSwitchSpec();
                        // Example: MTU 9000 sets Mtu to 9000, while MTU 0 leaves Mtu unset.
                        if (MTU.Get(context) > 0)
                            spec.Mtu = MTU.Get(context);

                        spec.NumPorts = NumPorts.Get(context);

                        // Must run before AddPortGroup, because the port group spec refers to this
                        // switch by name.
                        hostNS.AddVirtualSwitch(VSwitchName.Get(context), spec);

                        if (!string.IsNullOrWhiteSpace(PortGroupName.Get(context)))
                        {
                        // Security Policy
                        var pg = new HostPortGroupSpec();
                        pg.Name = PortGroupName.Get(context);
                        // VLAN ID 0 puts the port group on no VLAN.
                        pg.VlanId = 0;
                        pg.VswitchName = VSwitchName.Get(context);

                        var vsPolicy = new HostNetworkSecurityPolicy();
                        if (!string.IsNullOrWhiteSpace(AllowPromiscuous))
                            vsPolicy.AllowPromiscuous = bool.Parse(AllowPromiscuous);

                        if (!string.IsNullOrWhiteSpace(ForgedTransmits))
                            vsPolicy.ForgedTransmits = bool.Parse(ForgedTransmits);

                        if (!string.IsNullOrWhiteSpace(MacChanges))
                            vsPolicy.MacChanges = bool.Parse(MacChanges);
                        // Only the security part of the network policy is filled in. Teaming,
                        // shaping and the other parts are left unset.
                        pg.Policy = new HostNetworkPolicy() { Security = vsPolicy };
                        hostNS.AddPortGroup(pg);


                        // The virtual NIC gets DHCP addressing only. No static IP, mask or MAC is
                        // set.
                        HostVirtualNicSpec vnSPec = new HostVirtualNicSpec();
                        HostIpConfig hIPConfig = new HostIpConfig();
                        hIPConfig.Dhcp = true;
                        vnSPec.Ip = hIPConfig;

                        // Runs after AddPortGroup because the NIC is attached to the port group by
                        // name. If this call or the port group call fails, the switch added above
                        // stays on the host and the status reads False.
                        hostNS.AddVirtualNic(PortGroupName.Get(context), vnSPec);

                    }
                        // Reached only when every call above succeeded.
                        eState = true;
			        }
			        catch (Exception VM)
			        {
				        // Only the message is kept, so inner exceptions from this block are not
				        // reported.
				        msg = VM.Message;
			        }
			
			        Output.Set(context, eState.ToString());
			        // Tracking is opt-in, but the status output is set either way.
			        if( TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
			        {
				        if( eState )
					        TrackData("Output", "The virtual switch was added successfully", context);
				        else
					        TrackData("Output", msg, context);
			        }

                // Reached after a success or after a caught vSphere error, but not when the outer
                // catch runs.
                Classes.Utils.CloseConnection(connection.Get(context), theSVC);
    
            }
            catch (Exception ex)
            {
                // Example: an exception "Host not found" with no inner exception gives: An error
                // has occurred. The error is "Host not found".
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                {
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", msg, context);
                // Otherwise the error is only tracked, and the workflow goes on with Output unset.
                if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    throw (new Exception(msg));
            }
        
        }
        }

    }
}
