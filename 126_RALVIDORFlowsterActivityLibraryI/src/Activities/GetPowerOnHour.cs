/*
 * Reads a device's power-on hour count through the IPMI-over-WMI client and returns it as an
 * integer workflow output. As in the other IPMI activities, Execute does nothing unless Enabled is
 * "Yes". It casts the connection input to ManagementScope and makes one PowerOnHours call. On
 * failure it reports a combined message through TrackData and throws only when StopOnError is
 * "Yes".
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [DisplayName("Get Power On Hour")]
    [CustomDescription("Gets the device Power On Hour")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (GetMessagesDesigner))]
    public sealed class GetPowerOnHour : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed int, so the client's answer is stored as it is, with no text conversion; when an
        /// error is caught and not rethrown, this output is not set in that run.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Power On Hour")]
        [Description("Outputs the device power on hour")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<int> POH { get; set; }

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
                    // A new client is built on every run around the caller's scope; the activity
                    // keeps no client between executions.
                    var iPmiWmiClient= new IpmiWmiClient((ManagementScope)connection);
                    var answer =iPmiWmiClient.PowerOnHours();
                    POH.Set(context, answer);
                }
                catch (Exception err)
                {
                    // For example, a failure with the message "Access denied" and no inner
                    // exception produces: An error has occurred. The error is "Access denied".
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
