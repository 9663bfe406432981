/*
 * Adds a virtual switch to a VMware host and, when a port group name is given, also a port group
 * with a security policy and a DHCP virtual NIC on that port group. Execute first checks the
 * switch name and gets a connection from the connection argument. It then finds the host, either
 * directly from a host ID or by IP through the search index, and reads the host's network system
 * from its configManager property. It then makes the add calls in order. Failures of the add calls
 * become a "False" status, while validation and lookup failures reach the outer handler, which
 * rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add new virtual switch")]
    [CustomDescription("Adds a new virtual switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolbox(false)]
	[Designer(typeof(AddVirtualSwitchDesigner))]
    public sealed class AddVirtualSwitch : RALVIDORActivityBase
    {
        public AddVirtualSwitch()
            : base()
        {
        }

     
        /// <summary>
        /// Any object is accepted; it is handed to PersistanceConnectionCheck at the start of
        /// Execute and to CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Read only when LocationID is null or empty, and looked up with FindByIp as a host rather
        /// than a virtual machine (last argument false).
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
        /// Takes precedence over Location: any non-empty value, even one of spaces, becomes the ID
        /// of a HostSystem reference with no lookup, so a wrong ID first fails when configManager
        /// is read.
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
        /// Checked with IsNullOrWhiteSpace before any connection is made, and reused as the switch
        /// name of the port group.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VSwitch Name")]
        [Description("Specify the name for the Virtual Switch to be added")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }
                
        /// <summary>
        /// When null, empty or whitespace, only the switch is added, with no port group and no
        /// virtual NIC.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Name")]
        [Description("Specify the name for the Virtual Switch port group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupName { get; set; }

        /// <summary>
        /// Zero, which is also the value when unset, or a negative number leaves the MTU out of the
        /// spec.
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
        /// Copied into every spec as is, including zero.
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
        /// A plain string read directly, used only when a port group is added; blank leaves the
        /// flag unset, otherwise Boolean.Parse needs "true" or "false" in any case, and any other
        /// text throws inside the add block, giving a "False" status.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Allow Promiscuous")]
        [Description("Specify whether all the traffic to be seen on the port or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string AllowPromiscuous { get; set; }

        /// <summary>
        /// Same parsing and blank handling as AllowPromiscuous; the result goes to the policy's
        /// macChanges.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Mac Changes")]
        [Description("Specify whether the Media Access Control (MAC) address can be changed or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string MacChanges { get; set; }

        /// <summary>
        /// Same parsing and blank handling as AllowPromiscuous; the result goes to the policy's
        /// forgedTransmits.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Forged Transmits")]
        [Description("Specify whether the virtual network adapter should be allowed to send network traffic with a different MAC address than that of the virtual network adapter or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string ForgedTransmits { get; set; }

        /// <summary>
        /// Holds bool.ToString(): "True" once every add call returned, "False" if one threw; it is
        /// not set when the outer catch runs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the text "Yes", nothing runs and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Validated before connecting, so a missing name costs no host call and goes
                    // straight to the outer handler.
                    if (String.IsNullOrWhiteSpace(VSwitchName.Get(context)))
                    {
                        throw new Exception("Please specify a valid virtual switch name");
                    }


                    //Set outputs
                    bool bolComplete = false;
                    String outputError = String.Empty;

                    //Get connection
                    VMwareSVC.Connect rc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference hostReference = new ManagedObjectReference();
                    ManagedObjectReference searchRoot = new ManagedObjectReference();

                    searchRoot = rc.sic.searchIndex;

                    //Get host 
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostReference.type = "HostSystem";
                        hostReference.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        hostReference = rc.service.FindByIp(searchRoot, null, Location.Get(context), false);
                    }
                    else
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }


                    // FindByIp yields null when no host has that IP; the direct ID path always has
                    // a reference here.
                    if (hostReference == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    //Get host network system
                    ManagedObjectReference networkSystem = ((HostConfigManager)RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getObjectProperty(rc, hostReference, "configManager")).networkSystem;


                    //Add virtual switch
                    try
                    {
                        // Only the calls in this block report through Output; the network-system
                        // lookup above sits outside it, so its failure goes to the outer handler
                        // instead.
                        HostVirtualSwitchSpec vSwitchSpec = new HostVirtualSwitchSpec();

                        // mtuSpecified tells the SOAP serializer to send mtu; without it the value
                        // is omitted. For example, an MTU of 9000 sets both fields, while 0 sets
                        // neither.
                        if (MTU.Get(context) > 0)
                        {
                            vSwitchSpec.mtu = MTU.Get(context);
                            vSwitchSpec.mtuSpecified = true;
                        }

                        vSwitchSpec.numPorts = NumPorts.Get(context);

                        rc.service.AddVirtualSwitch(networkSystem, VSwitchName.Get(context), vSwitchSpec);

                        // The port group, its policy and the virtual NIC are all skipped for a
                        // blank name, which leaves the three security strings unread.
                        if (!String.IsNullOrWhiteSpace(PortGroupName.Get(context)))
                        {
                            
                            HostPortGroupSpec portgrp = new HostPortGroupSpec();
                            portgrp.name = PortGroupName.Get(context);
                            // The VLAN ID is fixed at 0 and is not taken from any input.
                            portgrp.vlanId = 0;
                            portgrp.vswitchName = VSwitchName.Get(context);

                            HostNetworkSecurityPolicy securityPolicy = new HostNetworkSecurityPolicy();

                            // Each security flag is sent only with its Specified partner set, so a
                            // blank setting stays absent from the policy rather than being sent as
                            // false.
                            if (!String.IsNullOrWhiteSpace(AllowPromiscuous))
                            {
                                securityPolicy.allowPromiscuous = Boolean.Parse(AllowPromiscuous);
                                securityPolicy.allowPromiscuousSpecified = true;
                            }

                            
                            if (!String.IsNullOrWhiteSpace(ForgedTransmits))
                            {
                                securityPolicy.forgedTransmits = Boolean.Parse(ForgedTransmits);
                                securityPolicy.forgedTransmitsSpecified = true;
                            }

                            
                            if (!String.IsNullOrWhiteSpace(MacChanges))
                            {
                                securityPolicy.macChanges = Boolean.Parse(MacChanges);
                                securityPolicy.macChangesSpecified = true;
                            }

                            // The policy carries only the security part; no other policy settings
                            // are filled in.
                            portgrp.policy = new HostNetworkPolicy()
                            {
                                security = securityPolicy
                            };
                            
                            
                            //Add port group
                            rc.service.AddPortGroup(networkSystem, portgrp);


                            HostVirtualNicSpec nicSpec = new HostVirtualNicSpec();

                            HostIpConfig hostIpConfig = new HostIpConfig();
                            // The NIC gets its address by DHCP; no static address can be given. It
                            // is added on the port group just created.
                            hostIpConfig.dhcp = true;

                            nicSpec.ip = hostIpConfig;
                            
                            
                            //Add virtual nic
                            rc.service.AddVirtualNic(networkSystem, PortGroupName.Get(context), nicSpec);

                        }
                        

                        // Reached only after every call returned, so a throw from a later call
                        // still leaves the switch or port group already added on the host.
                        bolComplete = true;
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept, and it is tracked when TrackOutputs is Yes.
                        outputError = ex.Message;
                    }


                    //Set outputs
                    Output.Set(context, bolComplete.ToString());

                    
                    //Track outputs
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (bolComplete)
                        {
                            TrackData("Output", "The virtual switch was added successfully" , context);
                        }
                        else
                        {
                            TrackData("Output", outputError, context);
                        }

                    }
                    
                    //Close connectiion
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), rc);


                }
                catch (Exception ex)
                {
                    // For an exception with message "x" this gives: An error has occurred. The
                    // error is "x"; inner exception text, which includes its type and stack trace,
                    // is added on a new line.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);

                    // Otherwise the error is only tracked, and the workflow continues with Output
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }

            }
        }
    }
}
