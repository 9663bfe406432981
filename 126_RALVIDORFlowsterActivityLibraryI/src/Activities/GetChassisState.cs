/*
 * Reads a machine's chassis state through an IPMI-over-WMI client and publishes three parts of it
 * as workflow string outputs. Execute runs only when the inherited Enabled flag equals "Yes". It
 * casts the connection input to a ManagementScope, builds a client around it, asks once for the
 * chassis state, and writes LastPowerEvent, PowerOnPolicy and PowerState from that single answer.
 * Any exception becomes one message that is reported through TrackData and rethrown only when
 * StopOnError is "Yes"; otherwise the workflow carries on without those outputs being written.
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
    [DisplayName("Get Chassis State")]
    [CustomDescription("Gets chassis(system status) state")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (GetContactsDesigner))]
    public sealed class GetChassisState : RALVIDORActivityBase
    {
        /// <summary>
        /// Each output gets the text form of the matching member of the chassis answer, through
        /// ToString, rather than its typed value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Last Power Event")]
        [Description("Outputs the Last Power Event ")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<string> LastPowerEvent { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Power On Policy")]
        [Description("Outputs the Power On Policy - AC Power Restore Policy")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<string> PowerOnPolicy { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Power State")]
        [Description("Outputs the Power State - System Power Policy State")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<string> PowerState { get; set; }
        
        /// <summary>
        /// Declared as object so any workflow variable can be bound to it, but Execute casts it to
        /// ManagementScope, so any other type fails with an invalid cast that the catch block
        /// reports.
        /// </summary>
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
            // Enabled is compared as text against the enum member's name, so only the exact string
            // "Yes" runs the body; any other value makes the activity do nothing and leaves every
            // output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connection = IPMIConnection.Get(context);
                    var iPmiWmiClient = new IpmiWmiClient((ManagementScope) connection);

                    var answer = iPmiWmiClient.GetChassisState();

                    // All three outputs come from one GetChassisState call; if a later line
                    // throws, outputs already set stay set and the rest are skipped.
                    LastPowerEvent.Set(context, answer.LastPowerEvent.ToString());
                    PowerOnPolicy.Set(context, answer.PowerOnPolicy.ToString());
                    PowerState.Set(context, answer.PowerState.ToString());

                }
                catch (Exception err)
                {
                    var errorMsg = "An error has occurred. The error is \"" + err.Message + "\"";
                    // The whole ToString of the inner exception, stack text included, is appended,
                    // not just its message.
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + err.InnerException + "\"";
                    }
                    TrackData("", errorMsg, context);
                    // Unless this is "Yes", the error is only tracked and the activity completes
                    // normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMsg);
                }
            }
        }
    }
}
