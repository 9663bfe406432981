/*
 * Posts an automation-message record to a remote workflow endpoint and returns chosen fields of
 * the JSON reply as a dictionary output. Execute casts the Token argument to USUValuemationToken
 * and builds a ReturnAutomationMessageFields payload with four fields: channel, subject, status
 * and message. It serializes the payload and sends it with a blocking HttpClient POST. When
 * TrackOutputs is "Yes", the payload, status code, raw reply and parsed values are recorded
 * through TrackData. Any exception becomes one error string, which is tracked and rethrown only
 * when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescriptionAttribute("Returns the Succsess Message to a Valuemation Process Instance.")]
    [ActivityTreePathAttribute("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolboxAttribute(false)]
    [DisplayName("Return Success Message")]
    [Designer(typeof(ReturnSuccessMessageDesigner))]
    public sealed class ReturnSuccessMessage : RALVIDORActivityBase
    {
        /// <summary>
        /// Service is sent as the payload's service property. SystemValuemation is compared with
        /// token.System to decide whether ServiceUrlForValueMation is appended to the base URL.
        /// </summary>
        const string Service = "CreateObject";
        const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// The API path is always added as a content header under this name, whatever system the
        /// token names.
        /// </summary>
        const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        const string SystemValuemation = "Valuemation";
        const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Inserted unquoted into the message text, so it appears there as a bare number.
        /// </summary>
        const string ReturnCode = "0";

        public ReturnSuccessMessage()
        {
        }


        /// <summary>
        /// Typed as Object for the designer but cast to USUValuemationToken in Execute. Any other
        /// runtime type raises InvalidCastException, which the outer catch handles.
        /// </summary>
        [Description("Token of the authenticated user")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Token { get; set; }

        /// <summary>
        /// Inserted verbatim between double quotes as the description inside the message field.
        /// </summary>
        [Description("Return Message")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Message")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Message { get; set; }


        [Description("Process Instance ex:PI-0000002711")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Process Instance")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProcessInstance { get; set; }

        /// <summary>
        /// Inserted verbatim and unquoted after "reqitemId": in the message field.
        /// </summary>
        [Description("Reqitem ID ex:100011")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("ReqitemID")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReqitemID { get; set; }

        /// <summary>
        /// Filled only on a 200 response with a non-blank body, and only when TrackOutputs is "Yes"
        /// or the first parse attempt throws. In other cases that reach the assignment, an empty
        /// dictionary is set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID', and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [OutputParameter]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not "Yes", nothing is sent and Output is never assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);

                    // With Message "Done" and ReqitemID "100011", the message field value becomes
                    // "returnCode":0,"description":"Done","reqitemId":100011.
                    ReturnAutomationMessageFields createObject = new ReturnAutomationMessageFields
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,
                        @params = new CreateError()
                        {
                            type = "XAutomationMessage",
                            fields = new CreateObjectField[]
                            {
                                new CreateObjectField()
                                {
                                    name = "channel",
                                    value = "FLOWSTER"
                                },
                                new CreateObjectField()
                                {
                                    name = "subject",
                                    value = ProcessInstance.Get(context)
                                },
                                new CreateObjectField()
                                {
                                    name = "status",
                                    value = "SENT"
                                },
                                new CreateObjectField()
                                {
                                    name = "message",
                                    value = $"\"returnCode\":{ReturnCode},\"description\":\"{Message.Get(context)}\",\"reqitemId\":{ReqitemID.Get(context)}"
                                }
                            }
                        }
                    };

                    // When token.System equals SystemValuemation, the URL is token.Url followed by
                    // /vmweb/services/api/execwf. Any other System, including SystemOrchestra,
                    // posts to token.Url unchanged, and the path then travels only in the header
                    // added below.
                    var serviceUrl = token.System == SystemValuemation ? new Uri(token.Url + ServiceUrlForValueMation) : new Uri(token.Url);
                    HttpContent content = new StringContent((createObject).SerializeToJson(), Encoding.UTF8, "application/json");
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracked copy sets only client, service and @params, leaving token
                        // and accessToken unset.
                        ReturnAutomationMessageFields trackedObject = new ReturnAutomationMessageFields
                        {
                            client = createObject.client,
                            service = createObject.service,
                            @params = createObject.@params
                        };
                        TrackData("Send Content", trackedObject.SerializeToJson(), context);
                    }

                    var result = string.Empty;
                    HttpStatusCode status;

                    using (var client = new HttpClient())
                    {
                        // Blocking on the async calls keeps Execute synchronous. A non-success
                        // status code does not throw here; it only skips the parsing block below.
                        HttpResponseMessage response = client.PostAsync(serviceUrl, content).GetAwaiter().GetResult();
                        result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        status = response.StatusCode;
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", status.ToString(), context);
                        TrackData("Result", result ?? string.Empty, context);
                    }

                    var scoreAndId = new Dictionary<string, string>();

                    // Parsing runs before the status check. A body that is not valid JSON
                    // therefore throws into the outer catch, even when the status is an error.
                    var des = new JavaScriptSerializer().Deserialize<dynamic>(result);

                    if (status == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            // This TrackData call runs whatever TrackOutputs is set to. The lookup
                            // expects result.score in the reply; a missing key throws and moves
                            // control to the fallback below.
                            TrackData("State", des["result"]["score"], context);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                scoreAndId = new Dictionary<string, string>();
                                scoreAndId.Add("SCORE", des["result"]["score"]);
                                scoreAndId.Add("ID", des["result"]["data"]["id"]);
                                scoreAndId.Add("MESSAGEID", des["result"]["message"]["messageId"]);
                            }

                        }
                        catch (Exception ex)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData($"Exception occured: {ex.Message}", $"Attempting to parse result into message", context);
                            }
                            // The fallback repeats the same three lookups without the TrackOutputs
                            // check. So when the first attempt failed after TrackData, the
                            // dictionary is still filled. If a key is truly missing, the exception
                            // escapes to the outer catch and Output stays unset.
                            scoreAndId = new Dictionary<string, string>();
                            scoreAndId.Add("SCORE", des["result"]["score"]);
                            scoreAndId.Add("ID", des["result"]["data"]["id"]);
                            scoreAndId.Add("MESSAGEID", des["result"]["message"]["messageId"]);
                        }
                    }

                    // Reached on every path that did not throw; the dictionary may be empty.
                    Output.Set(context, scoreAndId);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", result, context);
                    }
                } catch (Exception ex)
                {
                    // Starts from ex.Message and appends the full inner exception text when there
                    // is one. The result is tracked under an empty key.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);

                    // Otherwise the error is only tracked, Execute returns normally and Output
                    // remains unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
