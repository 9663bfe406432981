/*
 * Rejects a pending PAM request and reports the result as a true/false Output. Execute takes the
 * PAMsession from Connection and rejects a blank request ID. It then posts to the Reject endpoint
 * of the to-approve collection, so it works on requests awaiting approval rather than on the
 * caller's own. Success means an HTTP 200. Any other status sets false without throwing.
 * Exceptions are logged in detail by the inner catch when TrackOutputs is Yes, turned into a
 * generic message, and then logged again and rethrown by the outer catch only when StopOnError is
 * Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Reject PAM Request")]
    [CustomDescription("Rejects a PAM request to elevate to a PAM role")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers.ClosePAMRequestDesigner))]
    public sealed class RejectPAMRequest : RALVIDORActivityBase
    {
        public RejectPAMRequest()
        {
        }

        /// <summary>
        /// Must hold the PAMsession object. A different type throws in the cast before the inner
        /// try, so only the outer catch reports it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PAM Connection. The Output from Connect To PAM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Checked only for null or whitespace. Any other text is embedded as-is in the endpoint
        /// path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Request ID")]
        [Description("The identifier (GUID) of the PAM request to reject. E.g. 'xxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestID { get; set; }

        /// <summary>
        /// Not set at all when Enabled is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                try
                {
                    // A null value becomes a null session here. The failure then shows up at
                    // Invoke, inside the inner try.
                    RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession PAM = (RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession)Connection.Get(context);
                    try
                    {
                        string requestID = RequestID.Get(context);
                        // A blank ID throws before any HTTP call. The inner catch replaces the
                        // message with the generic rejection failure text.
                        if (string.IsNullOrWhiteSpace(requestID))
                        {
                            throw new Exception("Please specify a valid Request ID");
                        }

                        // For example, ID "1234" gives
                        // "pamresources/pamrequeststoapprove(guid'1234')/Reject", posted with no
                        // body.
                        var rejectResponse = PAM.Invoke($"pamresources/pamrequeststoapprove(guid'{requestID}')/Reject", "POST", null);
                        // Only 200 OK counts as success. Other statuses return false without an
                        // exception, so StopOnError is not consulted.
                        if (rejectResponse.Key != System.Net.HttpStatusCode.OK)
                        {
                            Output.Set(context, false);
                            if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                base.TrackData("", "Reject PAM request failed", context);
                                base.TrackData("StatusCode", rejectResponse.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(rejectResponse.Value))
                                {
                                    base.TrackData("ResponseMessage", rejectResponse.Value, context);
                                }
                            }

                            return;
                        }

                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            base.TrackData("", "PAM Request has been rejected", context);
                        }

                        Output.Set(context, true);

                    }
                    catch (Exception ex)
                    {
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            base.TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // No inner exception is attached, so the outer message reads: An error has
                        // occurred. The error is "Reject PAM request failed".
                        throw new Exception("Reject PAM request failed");
                    }
                }
                catch (Exception ex)
                {
                    // Also reached directly from a failed Connection cast.
                    Output.Set(context, false);
                    string errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errmsg = errmsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    base.TrackData("", errmsg, context);
                    // Without StopOnError the workflow continues with Output false.
                    if (this.StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }
    }
}
