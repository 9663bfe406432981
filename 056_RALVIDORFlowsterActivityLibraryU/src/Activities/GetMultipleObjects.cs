/*
 * Posts one request for several objects to a Valuemation REST endpoint, using a token from an
 * earlier activity, and turns the JSON reply into a dictionary keyed by object id, each holding
 * field name to value. Execute resolves the id and field collections, builds the request, and
 * picks the target URL from the token's system. It then posts synchronously and, on a 200 reply
 * with a non-blank body, parses the objects. Failures on a single object or field are tracked and
 * skipped, so the others still reach the output. Any other exception becomes a tracked message,
 * rethrown only when StopOnError is Yes.
 */
#region Using Directives
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using System.Collections.Generic;
using System.Linq;


#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription(@"Get multiple objects via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation/Generic")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [DisplayName("Get Multiple Objects")]
    [Designer(typeof(GetObjectDesigner))]

    public sealed class GetMultipleObjects : RALVIDORActivityBase
    {
        #region constructor
        public GetMultipleObjects()
            : base()
        {
            // Both collections start empty rather than null, so the designer editors and the
            // Select calls in Execute always have a collection to work on.
            RequestedFields = new ObservableCollection<NameValuePair>();
            ObjectIds = new ObservableCollection<NameValuePair>();
        }
        #endregion

        #region properties
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Token { get; set; }

        [Description("List of ids of the objects you want to get")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("ObjectIds")]
        [ShowDropDown(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> ObjectIds { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> RequestedFields { get; set; }

        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Systemname { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, Dictionary<string, string>>> Output { get; set; }
        #endregion

        #region parameters
        /// <summary>
        /// Sent as the request's service name; the same name is used whichever system receives the
        /// call.
        /// </summary>
        private const string Service = "GetObject";
        /// <summary>
        /// Appended to the token URL for direct Valuemation calls and also sent as a header value
        /// in every call.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        /// <summary>
        /// Compared with the token's System to decide whether the service path is appended to the
        /// URL.
        /// </summary>
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        #endregion parameters

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs and Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A Token value of another type makes this cast throw, which lands in the
                    // outer catch.
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);
                    // Only the Name of each resolved pair is used below; the Value part of
                    // ObjectIds and RequestedFields is ignored.
                    var ids = OverwriteAttribute(context, ObjectIds);
                    var fields = OverwriteAttribute(context, RequestedFields);

                    GetObjectRequest objectRequest = new GetObjectRequest
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,
                        @params = new GetObjectParams
                        {
                            objects = ids.Select(o => new objectId 
                            {
                                id = o.Name
                            }).ToArray(),
                            fields = fields.Select(p => new RequestedObjectField
                            {
                                name = p.Name
                            }).ToArray(),
                        },
                    };

                    var completeAddress = token.Url;
                    var authentication_path = ServiceUrlForValueMation;
                    // For a token URL of X on a Valuemation system, the request goes to
                    // X/vmweb/services/api/execwf. For any other system, such as Orchestra, it
                    // goes to X itself, and the service path travels in the header added below.
                    var address = token.System == SystemValuemation ? new Uri(completeAddress + authentication_path) : new Uri(completeAddress);

                    //Inhalt POST:
                    StringContent content = new StringContent(objectRequest.SerializeToJson(), Encoding.UTF8, "application/json");
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, authentication_path);


                    string responseBody = string.Empty;
                    HttpStatusCode responseStatus;


                    //Post
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocking on the async calls keeps Execute synchronous. Network failures
                        // throw into the outer catch, while non-200 statuses do not throw and only
                        // skip parsing.
                        var response = client.PostAsync(address, content).GetAwaiter().GetResult();
                        responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        responseStatus = response.StatusCode;
                    }


                    #region TRACING

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", responseStatus.ToString(), context);
                        TrackData("Result", responseBody ?? string.Empty, context);
                    }
                    #endregion
                    // Any other status, or an empty body, leaves Output unset, and the activity
                    // still completes normally.
                    if (responseStatus == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(responseBody))
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Status", "Attempting to parse result into output", context);
                            // The dynamic result is a tree of nested dictionaries, so each missing
                            // key below throws KeyNotFoundException rather than returning null.
                            var responseObject = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(responseBody);
                            var output = new Dictionary<string, Dictionary<string, string>>();
                            // Looping over the requested ids, not the response keys, gives every
                            // requested id an entry, empty if its object was missing. A duplicate
                            // id makes output.Add throw, which the catch at the end of this block
                            // handles, so Output is not set.
                            foreach (var resultObject in ids)
                            {
                                var fieldDict = new Dictionary<string, string>();
                                try
                                {
                                    // An id missing under data.objects is caught per object; it is
                                    // tracked only when TrackOutputs is Yes.
                                    var currentResult = responseObject["data"]["objects"][resultObject.Name];
                                    foreach (var requestedField in fields)
                                    {
                                        try
                                        {
                                            // Field errors are tracked regardless of TrackOutputs,
                                            // unlike the object-level errors below.
                                            var fieldValue = currentResult[requestedField.Name];
                                            // The value is dynamic, so Add binds at run time. A
                                            // string or null is stored, but a number or nested
                                            // object finds no matching overload and throws. A
                                            // repeated field name also throws here, and either way
                                            // only that field is dropped.
                                            fieldDict.Add(requestedField.Name, fieldValue);
                                        }
                                        catch (Exception e)
                                        {
                                            TrackData("Error", e.Message, context);                                            
                                            TrackData("Error while reading requestedField from response", $"object: {resultObject.Name}, field: {requestedField.Name}", context);
                                        }
                                    }                                 
                                }
                                catch (Exception e)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Error", e.Message, context);
                                        TrackData("Error while reading requested object from response", $"object: {resultObject.Name}", context);
                                    }
                                }
                                // Added even when fieldDict is empty, so callers can index by
                                // every requested id.
                                output.Add(resultObject.Name, fieldDict);
                            }
                            // Set only after every id has been processed; an exception anywhere in
                            // the loop leaves Output unset.
                            Output.Set(context, output);
                        }
                        catch (Exception e)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())                            
                                TrackData($"Exception occured: {e.Message}", "Attempting to parse result into message", context);
                            
                            // Reached when the parse or output building fails.
                            new ValuemationResponseMessage().DeserializeFromJson(responseBody);   
                        }
                    }

                    // The raw body is tracked regardless of the status code or parsing outcome.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())                    
                        TrackData("Output", responseBody, context); 

                    
                }
                catch (Exception exc)
                {
                    // Message and inner exception text are combined so one tracked entry and one
                    // rethrown exception carry the full cause.
                    var errorMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if ((exc.InnerException != null) && (exc.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    // Always tracked under an empty name, even when TrackOutputs is No.
                    TrackData("", errorMessage, context);

                    // With StopOnError set to No, the error is swallowed and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
                #endregion
            }
        }
    }
}
