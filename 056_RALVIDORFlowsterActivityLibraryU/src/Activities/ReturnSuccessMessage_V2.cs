/*
 * Sends a success notice for a process instance to a Valuemation or Orchestra endpoint and returns
 * selected fields of the reply. Execute builds an XAutomationMessage object from the token, the
 * Subject and the Details pairs, serializes it to JSON and posts it synchronously. When
 * TrackOutputs is Yes, the request (without credentials), status code and raw reply are tracked. A
 * 200 reply is parsed, and SCORE, ID and MESSAGEID are copied into the Output dictionary. Errors
 * are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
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
    [CustomDescription("Returns the Succsess Message to a Valuemation Process Instance.")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.previous_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Return Success Message V2")]
    [Designer(typeof(ReturnSuccessMessageDesigner))]
    public sealed class ReturnSuccessMessage_V2 : RALVIDORActivityBase
    {
        /// <summary>
        /// Value sent in the request's service field; the object type itself is set in the params
        /// block.
        /// </summary>
        private const string Service = "CreateObject";
        /// <summary>
        /// Appended to the token Url only for Valuemation, and also sent as the value of the
        /// Orchestra header on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Sent as the returnCode field of the message.
        /// </summary>
        private const string ReturnCode = "0";

        public ReturnSuccessMessage_V2()
        {
            // Details starts as an empty collection, so an unconfigured activity sends an empty
            // details object.
            Details = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }

        [Description("Token of the authenticated user")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [Description("Custom fields like Name:object, value:objectvalue of Valuemation or return values form the workflow process for Valuemation")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Details")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> Details { get; set; }

        [Description("ID from Valuemation to map the request with the Valuemation process")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Subject")]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID', and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        /// <summary>
        /// Does nothing unless Enabled is Yes; any failure in the request or parsing is handled by
        /// the outer catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) // check if activity is enabled
            {
                try
                {
                    //Retrieve the variables from the InArguments
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);
                    List<NameValuePair> dt = this.OverwriteAttribute(context, Details);

                    // Arguments are retrieved
                    string detailsString = "";
                    // Each pair is written as a JSON member with the value quoted; for pairs a=1
                    // and b=2 this gives "a":"1","b":"2", with a trailing comma.
                    foreach (var detail in dt) { detailsString += "\"" + detail.Name + "\":\"" + detail.Value + "\","; }
                    // Drops the trailing comma; with no pairs the string stays empty and the
                    // details field becomes {}.
                    if (detailsString.Length > 0)
                        detailsString = detailsString.Substring(0, detailsString.Length - 1);

                    // Credentials come from the token, and the details text is placed inside
                    // braces as a JSON object stored in a string field.
                    ReturnAutomationMessageFields automationMessage = new ReturnAutomationMessageFields
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,
                        @params = new CreateError
                        {
                            type = "XAutomationMessage",
                            fields = new CreateObjectField[] {
                                new CreateObjectField() { name = "channel", value = "FLOWSTER" },
                                new CreateObjectField() { name = "subject", value = Subject.Get(context) },
                                new CreateObjectField() { name = "status", value = "SENT" },
                                new CreateObjectField() { name = "returnCode", value = ReturnCode },
                                new CreateObjectField() { name = "message", value = "Succesful" },
                                new CreateObjectField() { name = "details", value = "{" + detailsString + "}" }
                            }
                        }
                    };

                    Uri serviceURI;

                    // Only an exact "Valuemation" match gets the API path; any other system value
                    // posts to the token Url as it is.
                    if (token.System == SystemValuemation)
                    {
                        serviceURI = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        serviceURI = new Uri(token.Url);
                    }

                    StringContent content = new StringContent(automationMessage.SerializeToJson(), Encoding.UTF8, "application/json");
                    // The header carries the Valuemation API path regardless of which system was
                    // chosen.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A copy with token and accessToken set to null, so tracking records the
                        // request without credentials; params is the same object as in the sent
                        // message.
                        ReturnAutomationMessageFields trackedMessage = new ReturnAutomationMessageFields
                        {
                            token = null,
                            client = automationMessage.client,
                            service = automationMessage.service,
                            accessToken = null,
                            @params = automationMessage.@params
                        };
                        TrackData("Send Content", trackedMessage.SerializeToJson(), context);
                    }

                    string result = string.Empty;
                    HttpStatusCode statusCode;
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocks on the async calls so the activity completes within Execute; the
                        // client is disposed after the body has been read.
                        HttpResponseMessage response = client.PostAsync(serviceURI, content).GetAwaiter().GetResult();
                        result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        // Guards against a null body so tracking always receives a string.
                        TrackData("Result", result ?? string.Empty, context);
                    }

                    // Stays empty, and is returned empty, when the status is not OK or the body is
                    // blank.
                    var requestDict = new Dictionary<string, string>();

                    // Parsed before the status check; a body that is not valid JSON throws here
                    // and goes to the outer catch. JavaScriptSerializer yields nested
                    // dictionaries, so each key is read by indexing.
                    var reader = new JavaScriptSerializer().Deserialize<dynamic>(result);

                    // Only a 200 reply with a non-blank body is read for output values.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            // Tracks the score from the nested result object; if that key is
                            // missing, the inner catch runs.
                            TrackData("State", reader["result"]["score"], context);

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                requestDict = new Dictionary<string, string>();
                                // Expected shape is result.score, result.data.id and
                                // result.message.messageId; for example,
                                // {"result":{"score":"1","data":{"id":"7"},"message":{"messageId":"9"}}}
                                // gives SCORE=1, ID=7, MESSAGEID=9.
                                requestDict.Add("SCORE", reader["result"]["score"]);
                                requestDict.Add("ID", reader["result"]["data"]["id"]);
                                requestDict.Add("MESSAGEID", reader["result"]["message"]["messageId"]);
                            }
                        }
                        catch (Exception e)
                        {
                            // The exception text is tracked only when tracking is on; the
                            // dictionary is then rebuilt from the same paths.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + e.Message, "Attempting to parse result into message", context);
                            }

                            requestDict = new Dictionary<string, string>();
                            requestDict.Add("SCORE", reader["result"]["score"]);
                            requestDict.Add("ID", reader["result"]["data"]["id"]);
                            requestDict.Add("MESSAGEID", reader["result"]["message"]["messageId"]);
                        }
                    }

                    // Output is set only on this path; when the outer catch handles an error, the
                    // activity leaves Output unset.
                    Output.Set(context, requestDict);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", result, context);
                    }

                }
                catch (Exception _ex)
                {
                    // An error has occurred - we populate the tracking data with it
                    string error = "An error has occurred. The error is \"" + _ex.Message.ToString() + "\"";
                    // Appends the full inner exception text, which is useful for HttpClient
                    // failures that wrap the real cause.
                    if (_ex.InnerException != null && _ex.InnerException.ToString().Length > 0)
                        error = error + "\nAdditional error info: \"" + _ex.InnerException.ToString() + "\"";

                    TrackData("", error, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
