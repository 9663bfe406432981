/*
 * Workflow activity that posts a comment record of type "RequisitionComment", marked ERROR, to a
 * REST endpoint and attaches a caller-supplied message to the object named by ObjectType and
 * ObjectId. Execute reads the connection data from a token object made earlier in the workflow and
 * builds a CreateErrorObjectRequest. It picks the URI from the token's System value, sends the
 * request synchronously with HttpClient, and parses the JSON reply into the Output dictionary. The
 * inherited TrackOutputs flag decides what goes to TrackData, and StopOnError decides whether a
 * failure ends the workflow or is only tracked.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// Besides these designer attributes, the class holds no state of its own beyond the bound
    /// arguments and the inherited Enabled, TrackOutputs and StopOnError settings.
    /// </summary>
    [CustomDescriptionAttribute("Create an error object via the Valuemation REST-API.")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [ShowInToolbox(true)]
    [System.ComponentModel.DisplayName("Create Error Object")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.USU.Designers.CreateErrorObjectDesigner))]
    public sealed class CreateErrorObject : Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the service field of every request; it names the remote operation, not the
        /// endpoint.
        /// </summary>
        private const string Service = "CreateObject";
        /// <summary>
        /// Appended to the token URL when System equals SystemValuemation, and also sent as a
        /// header value on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        /// <summary>
        /// Compared with the token's System field to choose the URI; any other value,
        /// SystemOrchestra included, uses the token URL unchanged.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
     
        public CreateErrorObject() { }
        /// <summary>
        /// Execute casts this value to USUValuemationToken, so an object of another type makes the
        /// cast throw into the outer catch, and a null value fails on the first member access.
        /// </summary>
        [System.ComponentModel.Description("Token of the authenticated user")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.DisplayName("Authentification Token")]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Token { get; set; }

        /// <summary>
        /// Sent unchanged as the reqComment field of the request.
        /// </summary>
        [System.ComponentModel.Description("Error Message which will be displayed in Valuemation. You will get the Object by using the Activity Get Token.")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.DisplayName("Error Message")]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ErrorMessage { get; set; }

        /// <summary>
        /// Joined with ObjectId to build the reqitem field.
        /// </summary>
        [System.ComponentModel.Description("Type of the object you want to change") ]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Object Type")]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.Editor(typeof(ValuemationObjectTypeEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ObjectType { get; set; }

        /// <summary>
        /// Example: ObjectType "Ticket" and ObjectId "100310" give reqitem "Ticket-100310#",
        /// because Execute appends the # itself.
        /// </summary>
        [System.ComponentModel.Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("ObjectId")]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.Activities.RequiredArgument()]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ObjectId { get; set; }

        /// <summary>
        /// Holds an empty dictionary when the status is not OK or the body is blank, and is not set
        /// at all when Enabled is not Yes or an exception escapes before Output.Set.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output")]
        [System.ComponentModel.Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID', and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [System.ComponentModel.Browsable(true)]
        [Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<String, String>> Output { get; set; }

        /// <summary>
        /// Blocks the workflow thread on PostAsync and ReadAsStringAsync through GetResult; when
        /// Enabled is not Yes it returns at once without touching Output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Token, ClientId and AccessToken from this object fill the request envelope;
                    // its Url and System fields decide where the request goes.
                    var ConnectionToken = (USUValuemationToken)Token.Get(context);
                    var cof = new CreateErrorObjectRequest()
                    {
                        token = ConnectionToken.Token,
                        client = ConnectionToken.ClientId,
                        service = Service,
                        accessToken = ConnectionToken.AccessToken,
                        @params = new CreateError()
                        {
                            type = "RequisitionComment",
                            fields = new CreateObjectField[]
    {
                                new CreateObjectField()
                                {
                                    // The three fields give the comment text, fix the comment type
                                    // to ERROR and name the object the comment belongs to.
                                    name="reqComment",
                                    value =ErrorMessage.Get(context)
                                },
                                new CreateObjectField()
                                {
                                    name="typeComment",
                                    value ="ERROR"
                                },
                                new CreateObjectField()
                                {
                                    name="reqitem",
                                    value =ObjectType.Get(context) + "-" + ObjectId.Get(context) +"#"

                                },
    }
                        }
                    };

                    Uri uri;
                    // Example: for a token Url of X with System equal to SystemValuemation, the
                    // request goes to X/vmweb/services/api/execwf.
                    if (ConnectionToken.System == SystemValuemation)
                    {
                        uri = new Uri(ConnectionToken.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        // Other systems get the bare URL and receive the service path only through
                        // the header added below.
                        uri = new Uri(ConnectionToken.Url);
                    }

                    var req = new StringContent(cof.SerializeToJson(), Encoding.UTF8, "application/json");
                    // The header is added for both systems, not just when System is
                    // SystemOrchestra.
                    req.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracked copy has token and accessToken set to null, so no
                        // credentials go into tracking data; client, service and params point at
                        // the same values as the real request.
                        var trackedRequest = new CreateErrorObjectRequest()
                        {
                            token = null,
                            client = cof.client,
                            service = cof.service,
                            accessToken = null,
                            @params = cof.@params
                        };
                        TrackData("Send Content", trackedRequest.SerializeToJson(), context);
                    }
                    var tempResponse = string.Empty;
                    HttpStatusCode statusCode;

                    // The status and body are copied into locals inside the using block because
                    // the client is disposed when the block ends.
                    using (var httpClient = new HttpClient())
                    {
                        var response =
                            httpClient.PostAsync(uri, req).GetAwaiter().GetResult();
                        tempResponse = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;

                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", tempResponse ?? string.Empty, context);
                    }

                    var result = new Dictionary<String, String>();
                    // Parsing runs before the status check, so a body that is not valid JSON
                    // throws here and goes to the outer catch, even on a non-OK status.
                    var returningJson = new JavaScriptSerializer().Deserialize<dynamic>(tempResponse);

                    // Only an OK status with a non-blank body fills the dictionary; in every other
                    // case Output receives the empty dictionary created above.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(tempResponse))
                    {
                        try
                        {
                            // The score is tracked whatever TrackOutputs says, while the three
                            // keys are added here only when TrackOutputs is Yes; a missing result,
                            // data or message entry throws into the catch below.
                            TrackData("State", returningJson["result"]["score"], context);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                result = new Dictionary<String, String>();
                                result.Add("SCORE", returningJson["result"]["score"]);
                                result.Add("ID", returningJson["result"]["data"]["id"]);
                                result.Add("MESSAGEID", returningJson["result"]["message"]["messageId"]);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex.Message, "Attempting to parse result into message", context);
                            }
                            // This branch adds the same three keys without the TrackOutputs
                            // condition, so if an entry is still missing, the exception reaches
                            // the outer catch.
                            result = new Dictionary<String, String>();
                            result.Add("SCORE", returningJson["result"]["score"]);
                            result.Add("ID", returningJson["result"]["data"]["id"]);
                            result.Add("MESSAGEID", returningJson["result"]["message"]["messageId"]);

                        }
                    }
                    Output.Set(context, result);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", tempResponse, context);
                    }
                }
                catch (Exception ex)
                {
                    // Example: an exception with message "Timeout" gives: An error has occurred.
                    // The error is "Timeout"; a second Additional error info line follows when an
                    // inner exception exists.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMsg += ("\nAdditional error info: \"" + ex.InnerException.ToString() + "\"");
                    }
                    // The error is always tracked, with an empty label, whether or not
                    // TrackOutputs is Yes.
                    TrackData("", errorMsg, context);
                    // When StopOnError is not Yes, the activity completes normally and Output
                    // keeps only what was set before the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMsg);
                    }
                }
            }
        }



    }
}
