/*
 * Sets a device's power-on delay through the IPMI-over-WMI client and outputs the boolean the
 * client returns. The interval input is a uint but reaches the client as a byte. The activity
 * follows the shared pattern: skip unless Enabled is "Yes", cast the connection to
 * ManagementScope, make one call, and report failures through TrackData, throwing only when
 * StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Set Power On Time")]
    [CustomDescription("Sets Power On Time for a device")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (CreateContactDesigner))]
    public sealed class SetPowerOnTime : RALVIDORActivityBase
    {
        /// <summary>
        /// 0u converts implicitly to a literal InArgument&lt;uint&gt;, so an unedited activity
        /// sends an interval of 0.
        /// </summary>
        public SetPowerOnTime()
        {
            Interval = 0u;
        }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of IPMI power on time action")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Only 0-255 fit in the byte the client receives; larger values are not rejected here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Interval")]
        [Description("Set the interval of power on ( 0 - 255 ) in seconds. 00 by default (none)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<uint> Interval { get; set; }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> IPMIConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connection = IPMIConnection.Get(context);
                    var iPmiWmiClient= new IpmiWmiClient((ManagementScope)connection);

                    // The explicit cast keeps the low 8 bits under the default unchecked context,
                    // so 255 passes through unchanged, 256 becomes 0 and 600 becomes 88.
                    var answer = iPmiWmiClient.SetPowerOnTime((byte) Interval.Get(context));
                    // Status is written only when the client call returns; after a caught error
                    // that is not rethrown, it stays unset.
                    Status.Set(context, answer);
                }
                catch (Exception err)
                {
                    var errorMsg = "An error has occurred. The error is \"" + err.Message + "\"";
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + err.InnerException + "\"";
                    }
                    TrackData("", errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }
    }
}
