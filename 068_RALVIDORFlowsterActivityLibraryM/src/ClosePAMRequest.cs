/*
 * Closes an existing PAM request and reports the result as a true/false Output. Execute takes the
 * PAMsession object bound to Connection and checks the request ID. It then posts to that request's
 * Close endpoint and sets Output from the HTTP status. Errors pass through two catch layers: the
 * inner one logs full detail when TrackOutputs is Yes and throws a short generic message, and the
 * outer one always logs and rethrows only when StopOnError is Yes.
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
    [DisplayName("Close PAM Request")]
    [CustomDescription("Closes a request that was initiated to elevate to a PAM role")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers.ClosePAMRequestDesigner))]
    public sealed class ClosePAMRequest : RALVIDORActivityBase
    {
        public ClosePAMRequest()
        {
        }

        /// <summary>
        /// Typed as object so any workflow value can be bound. Execute casts it to PAMsession
        /// outside the inner try, so a value of another type goes straight to the outer catch and
        /// skips the detailed inner log.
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
        /// Only null or whitespace is rejected. The text is placed verbatim inside the endpoint
        /// path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Request ID")]
        [Description("The identifier (GUID) of the PAM request to be closed. E.g. 'xxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestID { get; set; }

        /// <summary>
        /// Set to false on a non-OK status and in the outer catch. It is never set when Enabled is
        /// not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The switch is compared as text with the name of the Yes enum member, so any other
            // text skips the activity entirely.
            if (base.Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                try
                {
                    // A null Connection casts to null without error. The failure then appears at
                    // the Invoke call inside the inner try.
                    RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession PAM = (RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession)Connection.Get(context);
                    try
                    {
                        string requestID = RequestID.Get(context);
                        if (string.IsNullOrWhiteSpace(requestID))
                        {
                            throw new Exception("Please specify a valid Request ID");
                        }

                        // For example, ID "1234" gives
                        // "pamresources/pamrequests(guid'1234')/Close", posted with no body.
                        var rejectResponse = PAM.Invoke($"pamresources/pamrequests(guid'{requestID}')/Close", "POST", null);
                        // Only 200 OK counts as success. Any other status sets false and returns
                        // without throwing, so StopOnError has no effect on this path.
                        if (rejectResponse.Key != System.Net.HttpStatusCode.OK)
                        {
                            Output.Set(context, false);
                            if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                base.TrackData("", "Close PAM request failed", context);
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
                            base.TrackData("", "PAM Request has been closed", context);
                        }

                        Output.Set(context, true);

                    }
                    catch (Exception ex)
                    {
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            base.TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The new exception carries no inner exception, so the outer catch reports
                        // only this text: An error has occurred. The error is "Close PAM request
                        // failed".
                        throw new Exception("Close PAM request failed");
                    }
                }
                catch (Exception ex)
                {
                    // This logging runs whatever TrackOutputs says.
                    Output.Set(context, false);
                    string errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errmsg = errmsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    base.TrackData("", errmsg, context);
                    // When StopOnError is not Yes, the error is absorbed and the workflow goes on
                    // with Output false.
                    if (this.StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }
    }
}
