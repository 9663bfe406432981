/*
 * A workflow activity that, when enabled, asks a remote service to create an object and returns
 * selected values from the JSON reply as a string dictionary. Execute takes the token and the
 * name/value fields (after the base class's OverwriteAttribute step) and builds a request object
 * from them. It picks the target URL from the token's system, sends the POST synchronously and, if
 * TrackOutputs is Yes, records the status and body. It then reads result.score, result.data.id and
 * result.message.messageId from the reply. Any exception is reported through TrackData and is
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    //Attributes
    //Description of Activity without the need to change the Description in the base class
    [CustomDescriptionAttribute("Create an object via the Valuemation REST-API")]
    //Position in Toolbox
    [ActivityTreePathAttribute("Flowster Solutions/ITSM/USU Valuemation/Generic")]
    //Icon
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    //Show in Toolbox
    [ShowInToolboxAttribute(true)]

    //Class
    [DisplayName("Create Object")]
    [Designer(typeof(Designers.CreateChangeRequestDesigner))]

    public sealed class CreateObject : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent in the service field of every request this activity builds.
        /// </summary>
        private const string Service = "CreateObject";
        /// <summary>
        /// Appended to the token's base URL only for the Valuemation system, but also sent on every
        /// request as the value of the header named below.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// Header name whose value is the path above; the header is added whatever the token's
        /// system.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";

        /// <summary>
        /// Compared exactly, and case-sensitively, with token.System; every other value uses
        /// token.Url unchanged.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        //Constructor
        public CreateObject()
        {
            // Starts as an empty collection so the designer editor and OverwriteAttribute get no
            // null when nothing is configured.
            ObjectProperties = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }

        //Arguments
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [Description("Type of the Object. Like Componente, Person, Reqitem, RequisitionComment, System, Ticket")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Type")]
        [ShowDropDown(true)]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ObjectType { get; set; }

        /// <summary>
        /// Each pair becomes one request field with the same name and value, in collection order,
        /// after OverwriteAttribute has applied any overrides.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Properties of the object you wish to create. Possible properties: ticketclass, tickettype, impact, catParent, category, status, persnoReqBy, persnoAffected, systemname, supportgroup, callmedia, feedbackmedia, dateReported, datePlanned, tckShorttext, description, statementtype, hotTicket")]
        [Description("Name and value of the requested fields. Possible properties: ticketclass, tickettype, impact, catParent, category, status, persnoReqBy, persnoAffected, systemname, supportgroup, callmedia, feedbackmedia, dateReported, datePlanned, tckShorttext, description, statementtype, hotTicket")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> ObjectProperties { get; set; }

        //Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'TICKETID', 'TICKETNO', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.Generic.Dictionary<String, String>> Output { get; set; }

        //Actual code that does what this activity is supposed to do
        protected override void Execute(NativeActivityContext context)
        {
            //1. Read the Arguments
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //2.1 Get the Token
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);

                    //2.2 Get ObjectProperties from Overwrite-Attribute
                    System.Collections.Generic.List<NameValuePair> attrData = base.OverwriteAttribute(context, this.ObjectProperties);

                    //2.3 Set up the request
                    CreateObjectRequest command = new CreateObjectRequest();
                    // If the Token argument holds null, the cast yields null and this dereference
                    // throws; a non-token value fails at the cast; the outer catch handles both.
                    command.token = token.Token;
                    command.client = token.ClientId;
                    command.service = Service;
                    command.accessToken = token.AccessToken;
                    // Example: pairs (status, open) and (impact, 2) with type Ticket give params
                    // with type Ticket and a two-element fields array in that same order.
                    command.@params = new CreateObjectData()
                    {
                        @type = ObjectType.Get(context),
                        fields = attrData.Select(p => new CreateObjectField()
                        {
                            name = p.Name,
                            value = p.Value
                        }).ToArray()
                    };

                    string urlString;
                    // Example: for system Valuemation and base URL B, the POST goes to B followed
                    // by /vmweb/services/api/execwf; any other system posts to B as given.
                    if (token.System == SystemValuemation)
                    {
                        urlString = token.Url + ServiceUrlForValueMation;
                    }
                    else
                    {
                        urlString = token.Url;
                    }

                    //2.4 Gather headers and body
                    StringContent content = new StringContent(command.SerializeToJson(), Encoding.UTF8, "application/json");
                    // Set on the content headers, so it travels with the JSON body.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string content_request = string.Empty;
                    HttpStatusCode content_http;

                    // The client is disposed after the body is read, which is why status and body
                    // are copied into locals inside the block.
                    using (var client = new HttpClient())
                    {
                        // 2.5 Send a POST request to the specified Uri
                        var requestTask = client.PostAsync(new Uri(urlString), content);
                        // Blocks the workflow thread until the reply arrives; a non-success status
                        // does not throw here, it is only recorded in content_http.
                        HttpResponseMessage response = requestTask.GetAwaiter().GetResult();

                        content_request = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        content_http = response.StatusCode;
                    }

                    // 3. Track the request and the response in the order it was returned
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked before any parsing, so status and raw body are recorded even
                        // when parsing later fails.
                        TrackData("Statuscode", content_http.ToString(), context);
                        TrackData("Result", content_request ?? string.Empty, context);
                    }

                    //4.1 Get the output
                    System.Collections.Generic.Dictionary<String, String> outputs = new System.Collections.Generic.Dictionary<String, String>();
                    // For JSON objects the serializer returns nested string-keyed dictionaries,
                    // which the dynamic indexers below walk key by key.
                    dynamic json = new JavaScriptSerializer().Deserialize<object>(content_request);

                    //4.1.1 Get the responsevalues for the response from Valuemation-API
                    if (content_http == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(content_request))
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into ticket", context);
                            }
                            outputs = new System.Collections.Generic.Dictionary<String, String>();
                            // A missing key throws, and a value that is not a string fails the
                            // dynamic conversion at run time.
                            outputs.Add("SCORE", json["result"]["score"]);
                            outputs.Add("ID", json["result"]["data"]["id"]);
                            outputs.Add("MESSAGEID", json["result"]["message"]["messageId"]);
                        }
                        catch (Exception e)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + e.Message, "Attempting to parse result into message", context);
                            }
                            // The same three lookups run again; if they fail here too, the
                            // exception goes to the outer catch and Output is never set.
                            outputs = new System.Collections.Generic.Dictionary<String, String>();
                            outputs.Add("SCORE", json["result"]["score"]);
                            outputs.Add("ID", json["result"]["data"]["id"]);
                            outputs.Add("MESSAGEID", json["result"]["message"]["messageId"]);
                        }
                    }

                    //5.2 Return the output
                    Output.Set(context, outputs);

                    // 6. Track the output
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The raw body is tracked once more under Output, after the dictionary has
                        // been assigned.
                        TrackData("Output", content_request, context);
                    }
                }
                catch (Exception ex) //error handling
                {
                    // The message carries ex.Message plus the full ToString of any inner
                    // exception, including its stack trace.
                    string exception = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exception = exception + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Errors are tracked whether or not TrackOutputs is Yes.
                    TrackData("", exception, context);

                    // When StopOnError is not Yes, the error is swallowed, Output stays unset and
                    // the workflow goes on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the text is carried over; the original exception is not attached as
                        // InnerException.
                        throw new Exception(exception);
                    }
                }
            }
        }
    }
}
