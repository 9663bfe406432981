/*
 * Sends a JSON request for chosen fields of chosen object ids to a REST endpoint described by an
 * incoming token, and returns the answer as a dictionary from object id to a dictionary of field
 * name to value. Execute does nothing unless Enabled is Yes. When it runs, it resolves both name
 * lists through OverwriteAttribute and builds a GetObjectRequest from them. It picks the URL from
 * token.System, posts synchronously, and then walks the dynamic response along
 * result.data.objects.<id>.<field>. Failures for a single object or field are tracked and leave
 * partial entries. Any other failure becomes a message that is rethrown only when StopOnError is
 * Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// Workflow activity whose attributes place it in the designer toolbox under the given tree
    /// path and bind it to GetObjectDesigner.
    /// </summary>
    [CustomDescription("Get an object via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation/Generic")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Object")]
    [Designer(typeof(GetObjectDesigner))]
    public sealed class GetObject : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the request's service field to name the remote operation.
        /// </summary>
        const string Service = "GetObject";
        /// <summary>
        /// For SystemValuemation this path is appended to token.Url. For SystemOrchestra it is
        /// instead sent as the value of the vm_base_URL header.
        /// </summary>
        const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        const string SystemValuemation = "Valuemation";
        const string SystemOrchestra = "Orchestra";
        const string DefaultClientId = "01";

        public GetObject()
        {
            // Both collections start empty, not null, so the designer editors and the
            // OverwriteAttribute calls in Execute always get a collection.
            RequestedFields = new ObservableCollection<NameValuePair>();
            ObjectIds = new ObservableCollection<NameValuePair>();

        }

        /// <summary>
        /// At run time the value must be a USUValuemationToken. Any other type makes the cast in
        /// Execute throw, and the outer catch reports it.
        /// </summary>
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }


        /// <summary>
        /// Only each pair's Name is used, both as the id sent in the request and as the key in
        /// Output. Duplicate names make ResultMessage.Add throw, so the parse fails and Output is
        /// not set.
        /// </summary>
        [Description("List of ids of the objects you want to get")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("ObjectIds")]
        [ShowDropDown(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> ObjectIds
        {
            get;
            set;
        }

        /// <summary>
        /// Only each pair's Name is sent and read back. A duplicate name fails on the per-field Add
        /// and is tracked, and the first value is kept.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> RequestedFields
        {
            get;
            set;
        }

        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }

        /// <summary>
        /// Set only when the call returns 200, the body is not blank, and the whole parse loop
        /// finishes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, Dictionary<string, string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);

                    // Both resolved lists feed the request and the later parse, so the request and
                    // the output keys use the same names in the same order.
                    List<NameValuePair> objectIds = OverwriteAttribute(context, ObjectIds);
                    List<NameValuePair> fields = OverwriteAttribute(context, RequestedFields);

                    // Get the request message
                    GetObjectRequest objectRequest = new GetObjectRequest
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,

                        @params = new GetObjectParams()
                        {
                            objects = objectIds.Select(o => new objectId() { id = o.Name }).ToArray(),
                            fields = fields.Select(p => new RequestedObjectField { name = p.Name }).ToArray()
                        }

                    };

                    Uri serviceUrl;
                    if (token.System == SystemValuemation)
                    {
                        serviceUrl = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        serviceUrl = new Uri(token.Url);
                    }

                    // The request is serialized once as a UTF-8 JSON body, and the Orchestra
                    // header below is added to this content's headers.
                    var content = new StringContent(objectRequest.SerializeToJson(), Encoding.UTF8, "application/json");

                    if (token.System == SystemOrchestra)
                    {
                        content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);
                    }
                    string responseContentString = string.Empty;

                    HttpStatusCode responseStatusCode;
                    using (HttpClient httpClient = new HttpClient())
                    {
                        // The async calls are blocked on synchronously because Execute itself is
                        // synchronous. The client is disposed right after the body and status are
                        // read.
                        var responseMessage = httpClient.PostAsync(serviceUrl, content).GetAwaiter().GetResult();
                        responseContentString = responseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        responseStatusCode = responseMessage.StatusCode;
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", responseStatusCode.ToString(), context);
                        TrackData("Result", responseContentString ?? string.Empty, context);
                    }

                    // A non-200 status or an empty body skips parsing entirely, so Output keeps no
                    // value from this run.
                    if (responseStatusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(responseContentString))
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into output", context);
                            }

                            // JavaScriptSerializer turns JSON objects into nested
                            // Dictionary<string, object>, so the indexers below do key lookups and
                            // throw on missing keys.
                            var response = new JavaScriptSerializer().Deserialize<dynamic>(responseContentString);
                            Dictionary<string, Dictionary<string, string>> ResultMessage = new Dictionary<string, Dictionary<string, string>>();

                            foreach (NameValuePair objectId in objectIds)
                            {
                                var ResultValues = new Dictionary<string, string>();

                                try
                                {
                                    // Example: for id "42" this reads
                                    // {"result":{"data":{"objects":{"42":{...}}}}}. If any level
                                    // is missing, the object gets an empty inner dictionary.
                                    var objOutput = response["result"]["data"]["objects"][objectId.Name];

                                    foreach (NameValuePair requestedField in fields)
                                    {
                                        try
                                        {
                                            // The dynamic value is converted to string, so a field
                                            // returned as a number or an object throws here and is
                                            // skipped. The per-field error is tracked even when
                                            // TrackOutputs is No.
                                            string value = objOutput[requestedField.Name];
                                            ResultValues.Add(requestedField.Name, value);
                                        }
                                        catch (Exception ex)
                                        {
                                            TrackData("Error", ex.Message, context);
                                            TrackData("Error while reading requestedField from response", "object: " + objectId.Name + ", field: " + requestedField.Name, context);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Error", ex.Message, context);
                                        TrackData("Error while reading requested object from response", "object: " + objectId.Name, context);
                                    }
                                }

                                // Each requested id gets an entry even when all its reads failed,
                                // so callers can index by every id but may find missing fields.
                                ResultMessage.Add(objectId.Name, ResultValues);
                            }

                            this.Output.Set(context, ResultMessage);
                        }
                        catch (Exception ex)
                        {
                            // Reached when building the result dictionary fails as a whole, for
                            // example on a duplicate object id. Output is left unset in that case.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex.Message, "Attempting to parse result into message", context);
                            }

                            ValuemationResponseMessage objectResponse = new ValuemationResponseMessage();

                            objectResponse = objectResponse.DeserializeFromJson<ValuemationResponseMessage>(responseContentString);
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", responseContentString, context);
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's full text is appended so that errors wrapped by
                    // HttpClient keep their cause.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // This error is tracked regardless of TrackOutputs.
                    TrackData("", msg, context);

                    // When StopOnError is not Yes, the workflow continues without Output having
                    // been set by this activity.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
