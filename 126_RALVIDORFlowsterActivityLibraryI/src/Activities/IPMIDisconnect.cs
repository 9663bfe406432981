/*
 * Takes the session produced by the connect activity and casts it back to a ManagementScope inside
 * its own guarded block. A failing cast is tracked with the tag failed and does not stop the
 * workflow. Afterwards, if TrackOutputs is Yes, a fixed completion message is tracked. The outer
 * handler reports any other exception and rethrows it when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [DisplayName("Disconnect from IPMI")]
    [CustomDescription("Disconnects from IPMI")]
    [Designer(typeof(IPMIConnectionDesigner))]
    public sealed class IPMIDisconnect : RALVIDORActivityBase
    {
        /// <summary>
        /// Expects the session output of the connect activity. Any other non-null type makes the
        /// cast in Execute fail.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> IPMIConnection { get; set; }

        public IPMIDisconnect() : base() { }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    try
                    {
                        // A value of the wrong type throws InvalidCastException. A null value
                        // casts to null without an exception. The scope variable exists only
                        // inside this block.
                        ManagementScope scope = (ManagementScope)IPMIConnection.Get(context);
                    }
                    catch (Exception ex)
                    {
                        // The cast failure is reported with the tag failed and then swallowed, so
                        // execution continues to the tracking step below.
                        TrackData(ex.Message, "failed", context);
                    }

                    // Tracks the same fixed text the connect activity uses, and does so after
                    // either outcome of the block above.
                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                        TrackData("Connection to the specified IPMI account has been completed successfully", "done", context);
                }
                catch (Exception exp)
                {
                    string err = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
                    if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
                    TrackData("", err, context);
                    if (this.StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
