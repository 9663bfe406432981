/*
 * A workflow activity that posts an error message back to a Valuemation process instance by
 * creating an "XAutomationMessage" object through a CreateObject call. Execute reads the token
 * object and the string arguments, builds the request body, picks the target URL from the token's
 * system, and sends a blocking HTTP POST. When output tracking is on, it records the masked
 * request, the status code and the raw response. It then parses the response into the Output
 * dictionary. Failures are logged through TrackData and rethrown only when StopOnError is "Yes".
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
    [ShowInToolbox(false), CustomDescription("Returns an Error Message to a Valuemation Process Instance."),
            ActivityTreeIcon("TalveNix.Common.Resources.Images.returnError_16x16.png"),
            ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation"),
            DisplayName("Return Error Message"),
            Designer(typeof(ReturnErrorMessageDesigner))]
    public sealed class ReturnErrorMessage : RALVIDORActivityBase
    {
        /// <summary>
        /// Service name placed in the request body's service field.
        /// </summary>
        private const string Service = "CreateObject";
        /// <summary>
        /// Path appended to the token URL for the Valuemation system; it is also sent as the header
        /// value for the Orchestra route.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Inserted unquoted into the message text, so it appears as a JSON number.
        /// </summary>
        private const string ReturnCode = "1";

        public ReturnErrorMessage()
        {
        }

        [RequiredArgument, Browsable(true), Category("Parameters"), DisplayName("Authentification Token"), ShowDropDown(true)
             , Description("Token of the authenticated user"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [RequiredArgument, Browsable(true), Category("Parameters"), DisplayName("Message"), ShowDropDown(true)
            , Description("Return Message"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Message { get; set; }

        [RequiredArgument, Browsable(true), Category("Parameters"), DisplayName("Process Instance"), ShowDropDown(true)
            , Description("Process Instance ex:PI-0000002711"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProcessInstance { get; set; }

        [RequiredArgument, Browsable(true), Category("Parameters"), DisplayName("ReqitemID"), ShowDropDown(true)
            , Description("Reqitem ID ex:100011"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReqitemID { get; set; }

        [Category("Read-Only Output"),
        DisplayName("Output"),
        Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID', and corresponding values. Values " +
            "can be empty if not returned from the API or an error occured."),
        Browsable(true),
        ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        /// <summary>
        /// Nothing runs unless Enabled is exactly "Yes"; in that case Output is never set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other flags are compared against the enum name as a string, so any
            // other text counts as "No".
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The Token argument must hold a USUValuemationToken; any other object makes
                    // this cast throw into the outer catch.
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);
                    ReturnAutomationMessageFields restObject = new ReturnAutomationMessageFields
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,
                        @params = new CreateError
                        {
                            type = "XAutomationMessage",
                            fields = new CreateObjectField[]
                            {
                            new CreateObjectField()
                            {
                                // The channel and status values are fixed; only the subject and
                                // message fields come from the activity's arguments.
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
                                value = $@"""returnCode"":{ReturnCode},""description"":""{Message.Get(context)}"",""reqitemId"":{ReqitemID.Get(context)}"
                            }
                        }
                        }
                    };

                    Uri requestUri;
                    // The system name must match "Valuemation" exactly, with the same case. Any
                    // other value, including "Orchestra", posts to the token URL unchanged.
                    if (token.System == SystemValuemation)
                    {
                        requestUri = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        requestUri = new Uri(token.Url);
                    }
                    var content = new StringContent(restObject.SerializeToJson(), Encoding.UTF8, "application/json");
                    // The vm_base_URL header is added whatever the system is.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Copy for tracking with both credentials replaced by "***". It shares the
                        // same @params object, so the logged fields match those sent.
                        ReturnAutomationMessageFields trackedObject = new ReturnAutomationMessageFields
                        {
                            token = "***",
                            client = restObject.client,
                            service = restObject.service,
                            accessToken = "***",
                            @params = restObject.@params
                        };
                        TrackData("Send Content", trackedObject.SerializeToJson(), context);
                    }
                    string result = string.Empty;
                    HttpStatusCode statusCode;
                    // A new HttpClient is created and disposed for each run. The async calls are
                    // blocked on, so the workflow thread waits for the response.
                    using (HttpClient client = new HttpClient())
                    {
                        var httpRequest = client.PostAsync(requestUri, content).GetAwaiter().GetResult();
                        result = httpRequest.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = httpRequest.StatusCode;
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", result != null ? result : string.Empty, context);
                    }
                    Dictionary<string, string> outDic = new Dictionary<string, string>();
                    // The response is parsed before the status check, so an empty or non-JSON body
                    // throws here and goes to the outer catch. JavaScriptSerializer returns JSON
                    // objects as string-keyed dictionaries, which the dynamic indexers below read.
                    var preOut = new JavaScriptSerializer().Deserialize<dynamic>(result);
                    // With any non-OK status, Output is set to an empty dictionary.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            // This State entry is tracked even when TrackOutputs is not "Yes". A
                            // missing result or score key throws into the local catch.
                            TrackData("State", preOut["result"]["score"], context);
                            // The three keys are filled only when output tracking is on; otherwise
                            // an OK response still yields an empty Output.
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                outDic = new Dictionary<string, string>();
                                outDic.Add("SCORE", preOut["result"]["score"]);
                                outDic.Add("ID", preOut["result"]["data"]["id"]);
                                outDic.Add("MESSAGEID", preOut["result"]["message"]["messageId"]);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // The exception text is used as the tracking key and the note as
                                // the value.
                                TrackData($"Exception occured: {ex.Message}", "Attempting to parse result into message", context);
                            }
                            // Reads the same paths again into a fresh dictionary. If the response
                            // lacks them, this throws again and reaches the outer catch, leaving
                            // Output unset.
                            outDic = new Dictionary<string, string>();
                            outDic.Add("SCORE", preOut["result"]["score"]);
                            outDic.Add("ID", preOut["result"]["data"]["id"]);
                            outDic.Add("MESSAGEID", preOut["result"]["message"]["messageId"]);
                        }
                    }
                    Output.Set(context, outDic);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", result, context);
                    }

                }
                catch (Exception ex)
                {
                    // Wraps the message in quotes. The inner exception's full ToString, including
                    // its stack trace, is appended on a new line when present.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Logged under an empty key regardless of TrackOutputs.
                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception carries only the composed text, not the original
                        // exception as its inner exception. When StopOnError is not "Yes", the
                        // activity completes normally.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
