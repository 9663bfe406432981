/*
 * Looks up the privilege level one user holds on one channel and returns it as text. Execute casts
 * the bound connection to a ManagementScope and narrows UserId and Channel to bytes. It calls
 * IpmiWmiClient.GetUserPrivlige and writes the ToString() of the result's Privilege member to the
 * Privilege output. It shares the Enabled gate and StopOnError reporting of its sibling
 * activities.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PrivilegeLevelEditor;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [DisplayName("Get User Privilege")]
    [CustomDescription("Gets User Privilege for device")]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetUserPrivilege : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> IPMIConnection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Privilege")]
        [Description("Outputs the privilege of the user")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Privilege { get; set; }

        /// <summary>
        /// Narrowed with a byte cast before use. Values above 255 keep only their low eight bits in
        /// an unchecked context, so 511 becomes 255.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User ID")]
        [Description("The user id to get privileges (0-255)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<UInt16> UserId { get; set; }

        /// <summary>
        /// Narrowed the same way as UserId and passed as the second argument, after the user id.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Channel ID")]
        [Description("The channel id for the specified user to get privileges (0-255)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<UInt16> Channel { get; set; }

        public GetUserPrivilege() : base() { }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // Argument order matters: the user id comes first and the channel second.
                    // Swapping them would query a different user and channel pair without any
                    // error.
                    PrivilegeLevel privilege = new IpmiWmiClient((ManagementScope)this.IPMIConnection.Get(context)).GetUserPrivlige((byte)UserId.Get(context), (byte)Channel.Get(context)).Privilege;
                    // Only the ToString() text is stored, so later workflow steps compare strings
                    // rather than PrivilegeLevel values.
                    Privilege.Set(context, privilege.ToString());
                }
                catch (Exception exp)
                {
                    string err = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
                    if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
                    TrackData("", err, context);
                    // Without StopOnError set to Yes, the failure is only tracked and Privilege
                    // stays unset.
                    if (this.StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
