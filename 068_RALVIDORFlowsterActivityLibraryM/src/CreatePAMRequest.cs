/*
 * Creates a PAM elevation request and returns the server's description of it as a string
 * dictionary. Execute builds a PAMRequest from the inputs and serializes it to JSON with
 * JavaScriptSerializer. It posts the JSON to the requests collection and, on 200 OK, deserializes
 * the body into CreatePAMRequestResponse. It then copies ten fields into Output under fixed keys.
 * Failures follow the same two-layer pattern as the other PAM activities: the inner catch gives
 * detailed tracking and a generic rethrow, and the outer catch always logs and rethrows only under
 * StopOnError.
 */
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create PAM Request")]
    [CustomDescription("Creates a request to elevate the privileged account to a PAM role")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers.CreatePAMRequestDesigner))]
    public sealed class CreatePAMRequest : RALVIDORActivityBase
    {
        public CreatePAMRequest()
        {
        }

        /// <summary>
        /// Must hold the PAMsession object at run time. A value of another type fails in the cast
        /// and is handled only by the outer catch.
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
        /// Not marked required, so it may be null. It is passed into the JSON unchanged.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Justification")]
        [Description("The user-supplied reason for the elevation request")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Justification { get; set; }

        [Category("Parameters")]
        [DisplayName("Role ID")]
        [Description("The unique identifier (GUID) of the PAM role to elevate to")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RoleID { get; set; }

        /// <summary>
        /// Read as an int and sent as its decimal text, e.g. 3600 becomes "3600" in the request
        /// body.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("RequestedTTL")]
        [Description("The requested expiration time, in seconds")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> RequestedTTL { get; set; }

        /// <summary>
        /// Each value is non-null because a missing field is replaced by an empty string. The
        /// dictionary stays unset when the status is not OK, when an error occurs, or when Enabled
        /// is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new request's details. In order to use the output you can use the GetKeyValuePair activity with the keys: 'RequestID','CreatorID','Justification','CreationTime','CreationMethod','ExpirationTime','RoleID','RequestedTTL','RequestedTime' and 'RequestStatus'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession PAM = (RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession)Connection.Get(context);
                    try
                    {
                        JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();

                        PAMRequest pamRequest = new PAMRequest();
                        pamRequest.Justification = Justification.Get(context);
                        pamRequest.RoleId = RoleID.Get(context);
                        pamRequest.RequestedTTL = RequestedTTL.Get(context).ToString();
                        // Explicitly null, so the serializer writes a JSON null for this property.
                        pamRequest.RequestedTime = null;

                        // JSON property names come from the public property names declared on
                        // PAMRequest.
                        string jsonData = jsonSerializer.Serialize(pamRequest);

                        var createRequestResponse = PAM.Invoke("pamresources/pamrequests", "POST", jsonData);
                        // A non-OK status returns without throwing and leaves Output unset, so
                        // StopOnError has no effect here.
                        if (createRequestResponse.Key != System.Net.HttpStatusCode.OK)
                        {
                            if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                base.TrackData("", "Create PAM request failed", context);
                                base.TrackData("StatusCode", createRequestResponse.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(createRequestResponse.Value))
                                {
                                    base.TrackData("ResponseMessage", createRequestResponse.Value, context);
                                }
                            }

                            return;
                        }

                        // If the body deserializes to null, reading its fields below throws, and
                        // the inner catch handles it like any other error.
                        var apiAnswer = jsonSerializer.Deserialize<CreatePAMRequestResponse>(createRequestResponse.Value);

                        // Every key is added once, so Add cannot hit a duplicate key. The "??
                        // \"\"" keeps later lookups from returning null.
                        var result = new Dictionary<string, string>();
                        result.Add("CreationMethod", apiAnswer.CreationMethod ?? "");
                        result.Add("CreationTime", apiAnswer.CreationTime ?? "");
                        result.Add("CreatorID", apiAnswer.CreatorID ?? "");
                        result.Add("ExpirationTime", apiAnswer.ExpirationTime ?? "");
                        result.Add("Justification", apiAnswer.Justification ?? "");
                        result.Add("RequestedTime", apiAnswer.RequestedTime ?? "");
                        result.Add("RequestedTTL", apiAnswer.RequestedTTL ?? "");
                        result.Add("RequestID", apiAnswer.RequestID ?? "");
                        result.Add("RequestStatus", apiAnswer.RequestStatus ?? "");
                        result.Add("RoleID", apiAnswer.RoleID ?? "");

                        // Show in the output paremeters if need to
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            // Each entry is tracked under an empty name as text such as "RoleID :
                            // <value>".
                            foreach (var kvp in result)
                            {
                                base.TrackData("", kvp.Key + " : " + kvp.Value, context);
                            }
                        }

                        Output.Set(context, result);

                    }
                    catch (Exception ex)
                    {
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            base.TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The original exception is not attached, so its detail appears only in
                        // the tracking above, and only when TrackOutputs is Yes.
                        throw new Exception("Create PAM request failed");
                    }
                }
                catch (Exception ex)
                {
                    // Built from the message plus the inner exception when present. For errors
                    // rethrown from the inner catch, this is just the generic text.
                    string errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errmsg = errmsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    base.TrackData("", errmsg, context);
                    // Without StopOnError the activity completes normally and Output is left
                    // unset.
                    if (this.StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }
    }
}
