/*
 * Runs as a workflow activity that fetches chosen fields of chosen objects from a Valuemation REST
 * endpoint, or from a URL taken as is when the token names another system. Execute reads the
 * token, builds a JSON GetObjectRequest from the id and field lists, posts it synchronously, and
 * then walks the response's data.objects map once per requested id and field. Errors on a single
 * field or object are logged and skipped. Any other error is logged, and it is rethrown only when
 * StopOnError is Yes. Nothing runs unless Enabled is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using Designers = RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using Editors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription("Get an object via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Asset Management")]
    [Designer(typeof(Designers.GetObjectDesigner))]
    public sealed class GetAssetManagement : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent in the request's service field.
        /// </summary>
        private const string Service = "GetObject";

        /// <summary>
        /// Appended to the token URL for Valuemation, and also sent as the value of the header
        /// named below on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";

        /// <summary>
        /// Only this value of token.System is checked. Any other value, null included, posts
        /// straight to token.Url.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        /// <summary>
        /// Both collections start empty, so the designer editors and Execute never see them as
        /// null.
        /// </summary>
        public GetAssetManagement()
        {
            RequestedFields = new System.Collections.ObjectModel.ObservableCollection<Editors.Classes.NameValuePair>();
            ObjectIds = new System.Collections.ObjectModel.ObservableCollection<Editors.Classes.NameValuePair>();
        }

        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [Description("List of ids of the objects you want to get")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("ObjectIds")]
        [ShowDropDown(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<Editors.Classes.NameValuePair> ObjectIds { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<Editors.Classes.NameValuePair> RequestedFields { get; set; }

        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, Dictionary<string, string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as the string "Yes". Any other value skips the activity and
            // leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A token of another type throws InvalidCastException here, and a null token
                    // throws on first use. Both go to the outer catch.
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);

                    // The lists returned here, not the designer collections, drive both the
                    // request and the parsing, so the ids and fields looked up in the response
                    // match what was sent.
                    List<Editors.Classes.NameValuePair> objectIdsOverwritten = OverwriteAttribute(context, ObjectIds);

                    List<Editors.Classes.NameValuePair> requestedFieldsOverwritten
                        = OverwriteAttribute(context, RequestedFields);

                    var request = new GetObjectRequest
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken
                    };

                    // Only each pair's Name is used, as the object id or field name. For example,
                    // a pair named 4711 becomes an objects entry with id "4711", and its Value is
                    // ignored.
                    request.@params = new GetObjectParams
                    {
                        objects = objectIdsOverwritten
                        .Select(o => new RALVIDOR.Flowster.ActivityLibrary.USU.Classes.objectId { id = o.Name })
                        .ToArray(),
                        fields = requestedFieldsOverwritten
                        .Select(p => new RALVIDOR.Flowster.ActivityLibrary.USU.Classes.RequestedObjectField { name = p.Name })
                        .ToArray()
                    };

                    // See if the VM Web is to be used (else Orchestra)
                    Uri serviceUri;

                    if (token.System == SystemValuemation)
                    {
                        // The path is joined to the URL as plain text. A token URL that ends in a
                        // slash gives a double slash, and an invalid URL throws UriFormatException
                        // into the outer catch.
                        serviceUri = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        serviceUri = new Uri(token.Url);
                    }

                    StringContent content =
                        new StringContent(request.SerializeToJson(), Encoding.UTF8, "application/json");

                    // The header is added whichever branch chose the URI.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string result = string.Empty;
                    HttpStatusCode statusCode;

                    using (HttpClient httpClient = new HttpClient())
                    {
                        // The POST blocks the workflow thread until the response arrives. Error
                        // status codes do not throw here; only transport failures reach the outer
                        // catch.
                        HttpResponseMessage httpResponseMessage
                            = httpClient.PostAsync(serviceUri, content).GetAwaiter().GetResult();

                        result = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = httpResponseMessage.StatusCode;
                    }

                    // Track output
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", result ?? string.Empty, context);
                    }

                    // Only a 200 response with a non-blank body is parsed. Any other response
                    // leaves Output unset, and the body is still tracked below.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status", $"Attempting to parse result into output", context);
                            }

                            // JavaScriptSerializer turns JSON objects into string-keyed
                            // dictionaries, so indexing a key that is missing throws
                            // KeyNotFoundException. The nested catches below depend on that.
                            dynamic deserializedResult = new JavaScriptSerializer().Deserialize<dynamic>(result);
                            Dictionary<string, Dictionary<string, string>> parsed
                                = new Dictionary<string, Dictionary<string, string>>();

                            foreach (var requestedObject in objectIdsOverwritten)
                            {
                                Dictionary<string, string> requestedObjectParsed = new Dictionary<string, string>();

                                try
                                {
                                    // The lookup follows data, then objects, then the id. If any
                                    // of these is missing, only this object's fields are skipped.
                                    var requestedObjectResult = deserializedResult["data"]["objects"][requestedObject.Name];

                                    foreach (var requestedField in requestedFieldsOverwritten)
                                    {
                                        try
                                        {
                                            var requestedFieldResult = requestedObjectResult[requestedField.Name];
                                            // The value is bound at runtime. A string or null is
                                            // stored, but a number or nested object fails to bind
                                            // and ends in the catch. A repeated field name makes
                                            // Add throw, so only its first value is kept.
                                            requestedObjectParsed.Add(requestedField.Name, requestedFieldResult);
                                        }
                                        catch (Exception exc)
                                        {
                                            // This error is tracked even when TrackOutputs is No,
                                            // unlike the object-level error below.
                                            TrackData("Error", exc.Message, context);
                                            TrackData("Error while reading requestedField from response", $"object: {requestedObject.Name}, field: {requestedField.Name}", context);
                                        }
                                    }
                                }
                                catch(Exception exc)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Error", exc.Message, context);
                                        TrackData("Error while reading requested object from response", $"object: {requestedObject.Name}", context);
                                    }
                                }

                                // Every id gets an entry, even an empty one when its lookup
                                // failed. A repeated id makes Add throw, and the catch below then
                                // leaves Output unset for the whole call.
                                parsed.Add(requestedObject.Name, requestedObjectParsed);
                            }

                            // Output is set only here, after every id has been processed.
                            Output.Set(context, parsed);
                        }
                        catch (Exception exc1)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // The exception message is used as the tracking key and the fixed
                                // text as the value.
                                TrackData($"Exception occured: {exc1.Message}", "Attempting to parse result into message", context);
                            }

                            // Not used for now
                            ValuemationResponseMessage resultMessage = new ValuemationResponseMessage();
                            // An exception thrown here escapes this catch and reaches the outer
                            // handler, where it is logged and may stop the workflow.
                            resultMessage.DeserializeFromJson(result);
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The raw body is tracked whether parsing succeeded, failed or was
                        // skipped.
                        TrackData("Output", result, context);
                    }
                }
                catch (Exception exc)
                {
                    // Only the message of the caught exception is kept. The inner exception below
                    // is added with its full ToString, stack trace included.
                    String errorLog = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorLog += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    // The error is logged with an empty key, whatever TrackOutputs says.
                    TrackData("", errorLog, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built text, not the original
                        // exception object. When StopOnError is No, the activity completes
                        // normally and Output stays unset.
                        throw new Exception(errorLog);
                    }
                }
            }
        }
    }
}
