/*
 * Updates a virtual switch on an ESX host as a workflow activity, and optionally one of its port
 * groups. Execute finds the host in one of two ways: it uses a host ID directly, or it searches by
 * IP through the connection's search index. It then reads the host's network system reference and
 * sends it a switch spec. If a port group name is given, it also sends a port group spec. Failures
 * of those two update calls are caught locally and reported only through the "True"/"False" Output
 * and tracking. Failures before them go to the outer handler, which tracks them and rethrows only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Activities.Presentation.PropertyEditing;
using VimApi25;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Virtual Switch")]
    [CustomDescription("Edites the specified Virtual Switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Network")]
    [ShowInToolbox(false)]
    [Designer(typeof(EditVirtualSwitchDesigner))]
    public sealed class EditVirtualSwitch : RALVIDORActivityBase
    {
        public EditVirtualSwitch()
            : base()
        {
        }

        /// <summary>
        /// The same value is read twice: once to get the live connection through
        /// PersistanceConnectionCheck, and again when it is handed to CloseConnection with that
        /// connection.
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
        /// Read only when LocationID is null or empty. Its value goes to FindByIp as the IP address
        /// to search for.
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
        /// A non-empty value is placed as-is into a HostSystem reference with no lookup, and
        /// Location is then never read.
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
        [Description("Specify the name for the Virtual Switch to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }

        /// <summary>
        /// Names the existing group to update. A blank value skips the whole port group update,
        /// including the three security flags below.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Name")]
        [Description("Specify the name for the port group to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupName { get; set; }

        /// <summary>
        /// A blank value keeps the current name, because PortGroupName is then copied into the spec
        /// instead.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Port Group Name")]
        [Description("Specify the new name for the port group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewPortGroupName { get; set; }

        /// <summary>
        /// Only values above 0 are put in the spec. Zero or a negative value leaves mtu
        /// unspecified.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MTU")]
        [Description("Specify the maximum transmission unit (MTU) of the virtual switch in bytes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> MTU { get; set; }

        /// <summary>
        /// Copied into the switch spec on every run, with no range check in this activity.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("NumPorts")]
        [Description("Specify the number of ports that this virtual switch is configured to use. Changing this setting does not take effect until the next reboot. The maximum value is 1024, although other constraints, such as memory limits, may establish a lower effective limit")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> NumPorts { get; set; }

        /// <summary>
        /// Unlike the other inputs, these three flags are plain strings set in the designer, not
        /// workflow arguments. An empty value leaves the flag unspecified. Any other value goes
        /// through bool.Parse, so text other than true or false throws inside the update block and
        /// makes Output False.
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
        [Description("Specify whether the virtual network adapter should be allowed to send network traffic with a different MAC address than that of the virtual network adapter or not ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(DialogPropertyValueEditor))]
        public string ForgedTransmits { get; set; }

        /// <summary>
        /// Set only once the host and its network system have been resolved. If an earlier step
        /// throws, the outer catch runs and Output is never set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing and leaves Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Checked first, so a blank switch name fails before
                    // PersistanceConnectionCheck is called.
                    if (String.IsNullOrWhiteSpace(VSwitchName.Get(context)))
                        throw new Exception("Please specify a valid virtual switch name");

                    bool isOk = false;
                    string exStr = string.Empty;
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
                        // FindByIp is called with no datacenter and vmSearch false, so it searches
                        // hosts rather than virtual machines. If neither input is given, the run
                        // fails here.
                        if (this.Location.Get(context) != null && this.Location.Get(context) != string.Empty)
                            hostRefObj = myConnection.service.FindByIp(SearchIndex, null, this.Location.Get(context), false);
                        else
                            throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the FindByIp branch can leave this null, when no host with that IP is
                    // found.
                    if (hostRefObj == null)
                    {
                        this.TrackData(string.Empty, "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The host's configManager property holds the network system reference that
                    // both update calls act on.
                    ManagedObjectReference networkSystem = ((HostConfigManager)VMwareSVC.getObjectProperty(myConnection, hostRefObj, "configManager")).networkSystem;

                    // Errors from here on are kept in exStr instead of propagating. StopOnError
                    // does not apply to them, and the outer catch does not track them.
                    try  // try to update the virtual switch
                    {
                        HostVirtualSwitchSpec hostVSSpec = new HostVirtualSwitchSpec();
                        // Example: MTU 9000 sets mtu to 9000 and mtuSpecified to true. MTU 0
                        // leaves both at their defaults, so the spec carries no MTU.
                        if (this.MTU.Get(context) > 0)
                        {
                            hostVSSpec.mtu = this.MTU.Get(context);
                            hostVSSpec.mtuSpecified = true;
                        }
                        hostVSSpec.numPorts = this.NumPorts.Get(context);

                        // The switch is updated before the port group. If the port group call then
                        // throws, the switch call has already returned, and Output is still False.
                        myConnection.service.UpdateVirtualSwitch(networkSystem, this.VSwitchName.Get(context), hostVSSpec);

                        // try to update the port group, if specified
                        if (!String.IsNullOrWhiteSpace(this.PortGroupName.Get(context)))
                        {
                            HostPortGroupSpec vpgSpec = new HostPortGroupSpec();
                            // Example: PortGroupName "VM Network" with NewPortGroupName "Prod"
                            // sends a spec named "Prod" for the group addressed as "VM Network".
                            // With a blank new name, the spec keeps "VM Network".
                            if (!String.IsNullOrWhiteSpace(this.NewPortGroupName.Get(context)))
                                vpgSpec.name = this.NewPortGroupName.Get(context);
                            else
                                vpgSpec.name = this.PortGroupName.Get(context);

                            // vlanId is set to 0 on every port group update, and the spec always
                            // names the switch given in VSwitchName.
                            vpgSpec.vlanId = 0;
                            vpgSpec.vswitchName = this.VSwitchName.Get(context);

                            // Only the flags set below get their Specified marker set, so the
                            // policy carries just the non-empty ones.
                            HostNetworkSecurityPolicy hostVPolicy = new HostNetworkSecurityPolicy();

                            if (!String.IsNullOrWhiteSpace(this.AllowPromiscuous))
                            {
                                hostVPolicy.allowPromiscuous = bool.Parse(this.AllowPromiscuous);
                                hostVPolicy.allowPromiscuousSpecified = true;
                            }

                            if (!String.IsNullOrWhiteSpace(this.ForgedTransmits))
                            {                              
                                hostVPolicy.forgedTransmits = bool.Parse(this.ForgedTransmits);
                                hostVPolicy.forgedTransmitsSpecified = true;
                            }

                            if (!String.IsNullOrWhiteSpace(this.MacChanges))
                            {                              
                                hostVPolicy.macChanges = bool.Parse(this.MacChanges);
                                hostVPolicy.macChangesSpecified = true;
                            }                                                                                    

                            vpgSpec.policy = new HostNetworkPolicy() { security = hostVPolicy };

                            // The group is addressed by its current name, while the spec may carry
                            // the new one.
                            myConnection.service.UpdatePortGroup(networkSystem, this.PortGroupName.Get(context), vpgSpec);
                        }

                        // Reached only when every requested update call returned without throwing.
                        isOk = true;
                    }
                    catch (Exception ex)
                    {
                        exStr = ex.Message;
                    }

                    // isOk.ToString() yields "True" or "False".
                    this.Output.Set(context, isOk.ToString());

                    // On failure, the tracked text is only the update exception's message, without
                    // the inner exception details the outer catch adds.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (isOk)
                            this.TrackData("Output", "The virtual switch was updated successfully", context);
                        else
                            this.TrackData("Output", exStr, context);
                    }

                    // Reached after either update outcome, because the inner catch does not
                    // rethrow.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), myConnection);
                }
                catch (Exception ex)
                {
                    // The text combines the exception message with the full inner exception text
                    // when that has content. It is tracked whether or not it is then rethrown.
                    string exceptionDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionDetails = exceptionDetails + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData(string.Empty, exceptionDetails, context);

                    // With StopOnError Yes, a new exception carrying only this text faults the
                    // activity. Otherwise the activity completes after tracking.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(exceptionDetails);
                }
            }
        }
    }
}
