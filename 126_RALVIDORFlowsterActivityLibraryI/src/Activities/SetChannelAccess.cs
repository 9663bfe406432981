/*
 * Changes a device's IPMI channel access settings from four inputs and reports the boolean result
 * from the client. The three switches are held as "True"/"False" strings chosen through a
 * TrueFalseEditor. Execute turns each switch into a bool by comparing it with the text "True",
 * cuts the channel number to a byte, and passes all four to one SetChannelAccess call on a client
 * built around the connection scope. Disabled runs do nothing, and errors are tracked and rethrown
 * only when StopOnError is "Yes".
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Set Channel Access")]
    [CustomDescription("Sets Channel access for a device")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [ShowInToolbox(true)]
    [Designer(typeof (CreateContactDesigner))]
    public sealed class SetChannelAccess : RALVIDORActivityBase
    {
        /// <summary>
        /// The defaults are assigned as literal string arguments, so a newly added activity starts
        /// with all three switches on; the DefaultValue attributes below only describe a default to
        /// the designer and do not assign one.
        /// </summary>
        public SetChannelAccess()
        {
            EnablePEF = TrueFalseEditor.TrueFalse.True.ToString();
            DisableUserAuth = TrueFalseEditor.TrueFalse.True.ToString();
            AllowAccessMode = TrueFalseEditor.TrueFalse.True.ToString();
        }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the state of IPMI channel access operation")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Typed ushort but cast to byte in Execute. Under C#'s default unchecked context only the
        /// low 8 bits survive, so 256 becomes channel 0 and 300 becomes 44.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Channel ID")]
        [Description("Sets the channel ID to which you want access. 0-255")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<ushort> ChannelId { get; set; }

        [DefaultValue(TrueFalseEditor.TrueFalse.True)]
        [Category("Parameters")]
        [DisplayName("Enable PEF")]
        [Description("Enable PEF (Platform Event Filtering) Alerting ")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseEditor), typeof (ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> EnablePEF { get; set; }

        [DefaultValue(TrueFalseEditor.TrueFalse.True)]
        [Category("Parameters")]
        [DisplayName("Disable User Authentication")]
        [Description("Disable User Authentication for a device")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseEditor), typeof (ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DisableUserAuth { get; set; }

        [DefaultValue(TrueFalseEditor.TrueFalse.True)]
        [Category("Parameters")]
        [DisplayName("Access Mode")]
        [Description("Choose true to allow  channel access for a device")]
        [Browsable(true)]
        [Editor(typeof (TrueFalseEditor), typeof (ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> AllowAccessMode { get; set; }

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


                    // Each flag is true only when its text is exactly "True". The comparison is
                    // ordinal and case-sensitive, so "true", "Yes" or an empty string all give
                    // false. The values are passed by position in the order PEF, user
                    // authentication, access mode, so reordering them would swap settings without
                    // any error.
                    var answer = iPmiWmiClient.SetChannelAccess((byte) ChannelId.Get(context), EnablePEF.Get(context) == TrueFalseEditor.TrueFalse.True.ToString(), DisableUserAuth.Get(context) == TrueFalseEditor.TrueFalse.True.ToString(), AllowAccessMode.Get(context) == TrueFalseEditor.TrueFalse.True.ToString());

                    // Status holds the boolean the client returns; after a caught error that is
                    // not rethrown, it is left unset.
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
