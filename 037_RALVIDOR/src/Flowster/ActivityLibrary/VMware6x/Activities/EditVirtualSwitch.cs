/*
 * Changes an existing standard virtual switch on a host. When a port group name is given, it also
 * replaces that port group's settings and can rename it. Host resolution and connection handling
 * work as in the add activity: the host comes from an explicit HostSystem ID or from an IP lookup.
 * Failures of the vSphere update calls become a "False" status. Validation and lookup failures are
 * tracked by the outer handler and rethrown only when StopOnError is Yes. The switch is updated
 * before the port group, and no virtual NIC is touched.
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
    /// Workflow activity whose inputs are bound in the designer. As in the add activity, the
    /// security flags are design-time strings rather than workflow arguments.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Virtual Switch")]
    [CustomDescription("Edites the specified Virtual Switch")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Network")]
    [ShowInToolbox(true)]
    [Designer(typeof(EditVirtualSwitchDesigner))]

    public sealed class EditVirtualSwitch : RALVIDORActivityBase
    {
        public EditVirtualSwitch() : base() { }

        #region "Parameters"

        /// <summary>
        /// The same bound value is handed to Utils.PersistanceConnectionCheck at the start and to
        /// Utils.CloseConnection after the update.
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
        /// When non-null and non-empty, it overrides Location and becomes the HostSystem reference
        /// value without any lookup.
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
        /// Names the switch to update. It is also written into the port group spec, so the edited
        /// port group is assigned to this switch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VSwitch Name")]
        [Description("Specify the Name for the Virtual Switch to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VSwitchName { get; set; }


        /// <summary>
        /// Decides whether the port group step runs at all and which existing group it targets.
        /// Blank skips the step.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Port Group Name")]
        [Description("Specify the Name for the port group to be edited")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PortGroupName { get; set; }

        /// <summary>
        /// Only used when PortGroupName is set. Blank keeps the current name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Port Group Name")]
        [Description("Specify the new Name for the port group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewPortGroupName { get; set; }


        /// <summary>
        /// Zero or below, including the unbound default, leaves Mtu out of the update spec.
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
        /// Always copied into the spec, so an unbound argument sends 0.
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
        /// Parsed with bool.Parse when not blank, so only "true" or "false" in any case is
        /// accepted. Any other text fails inside the inner try and gives a False status. MacChanges
        /// and ForgedTransmits follow the same rule.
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
        /// Set to "True" or "False" unless the activity is disabled or the outer catch runs.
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
            // With Enabled set to anything other than "Yes", nothing runs and Output is left
            // unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

            
                try
                {
                    // A blank switch name is rejected before the connection is used, through the
                    // outer catch.
                    if (string.IsNullOrWhiteSpace(VSwitchName.Get(context)))
                        throw new Exception("Please specify a valid virtual switch Name");


                    Boolean eState = false;
                    string msg = string.Empty;

                    Classes.VMwareSVC.Connect theSVC = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference viewHost = new ManagedObjectReference();

                    // HOST SET BY ID OVERRIDE
                    if ((LocationID.Get(context) != null) && (LocationID.Get(context) != String.Empty))
                    {
                        // A mistyped ID is not caught here. It only surfaces when GetView below
                        // fails.
                        viewHost.Type = "HostSystem";
                        viewHost.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // HOST BY IP 
                        if ((Location.Get(context) == null) || (Location.Get(context) == String.Empty))
                            throw new Exception("The specified location is invalid or it was not found.");

                        // Returns null when no host matches, which the next check handles.
                        viewHost = VMwareSVC.findByIp(theSVC.client, null, Location.Get(context), false);
                    }

                    if (viewHost == null)
                    {
                        // HOST DOES NOT EXIST
                        TrackData("", "The specified location was not found", context);
                        // The location is already tracked above, so the outer catch tracks this
                        // failure a second time.
                        throw new Exception("The specified location is invalid or it was not found.");

                    }

                    // Outside the inner try, so a failed view lookup skips the status output.
                    HostConfigManager configMgr = ((HostSystem)theSVC.client.GetView(viewHost, null)).ConfigManager;
                    HostNetworkSystem hostNS = (HostNetworkSystem)theSVC.client.GetView(configMgr.NetworkSystem, null);

                    // From here on, failures become a False status with the vSphere message
                    // instead of reaching the outer handler.
                    try
                    {
                        HostVirtualSwitchSpec spec = new HostVirtualSwitchSpec();
                        // Example: MTU 1500 sends Mtu 1500, while MTU 0 sends none.
                        if (MTU.Get(context) > 0)
                            spec.Mtu = MTU.Get(context);


                        spec.NumPorts = NumPorts.Get(context);
                        // Runs before the port group update, so if it fails the port group is left
                        // as it was.
                        hostNS.UpdateVirtualSwitch(VSwitchName.Get(context), spec);
                        
                        if (!string.IsNullOrWhiteSpace(PortGroupName.Get(context)))
                        {
                            // Example: PortGroupName "PG1" with NewPortGroupName "PG2" calls
                            // UpdatePortGroup("PG1", spec) with the spec named "PG2". With
                            // NewPortGroupName blank, the spec keeps "PG1".
                            var pg = new HostPortGroupSpec();
                            // Name Change
                            if (!string.IsNullOrWhiteSpace(NewPortGroupName.Get(context)))
                                pg.Name = NewPortGroupName.Get(context);
                            else
                                pg.Name = PortGroupName.Get(context);

                            // The spec always carries VLAN 0, whatever VLAN the port group had.
                            pg.VlanId = 0;
                            pg.VswitchName = VSwitchName.Get(context);

                            // A new policy object is sent each time. Flags left blank stay unset
                            // in it instead of being copied from the current port group.
                            var vsPolicy = new HostNetworkSecurityPolicy();
                            if (!string.IsNullOrWhiteSpace(AllowPromiscuous))
                                vsPolicy.AllowPromiscuous = bool.Parse(AllowPromiscuous);

                            if (!string.IsNullOrWhiteSpace(ForgedTransmits))
                                vsPolicy.ForgedTransmits = bool.Parse(ForgedTransmits);

                            if (!string.IsNullOrWhiteSpace(MacChanges))
                                vsPolicy.MacChanges = bool.Parse(MacChanges);

                            pg.Policy = new HostNetworkPolicy() { Security = vsPolicy };
                            // Keyed by the old name, because the spec may carry the new one.
                            hostNS.UpdatePortGroup(PortGroupName.Get(context), pg);
                        }
                        // Reached only if both updates succeeded, or if the switch update
                        // succeeded and the port group step was skipped.
                        eState = true;
                    }
                    catch (Exception VM)
                    {
                        // Only the message text is kept for tracking.
                        msg = VM.Message;
                    }
			
			        Output.Set(context, eState.ToString());
			        // The status output is set whether or not tracking is turned on.
			        if( TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
			        {
				        if( eState )
					        TrackData("Output", "The virtual switch was updated successfully", context);
				        else
					        TrackData("Output", msg, context);
			        }
                    // Not reached when an error goes to the outer catch.
                    Classes.Utils.CloseConnection(connection.Get(context), theSVC);
    
            }
            catch (Exception ex)
            {
                // Example: a failed lookup with message "Not found" gives: An error has occurred.
                // The error is "Not found".
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                // The inner exception is appended through ToString, so its type and stack trace
                // appear in the message too.
                if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                {
                    msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", msg, context);
                // When StopOnError is not "Yes", the error is only tracked and the workflow
                // continues.
                if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    throw (new Exception(msg));
            }
        }   
            }

    }
}
