/*
 * Fetches chosen fields of objects from a Valuemation REST service as a workflow activity. On
 * execution it reads a token object and builds a GetObject request: the object ids come from
 * ObjectType and OId, and the field names come from the requested fields. It posts the request as
 * JSON, either to the Valuemation path under the token URL or to the token URL itself with that
 * path in a header. A 200 reply with a body is walked under result.data.objects to build a
 * per-object dictionary of field values, which is written to Output. Failures are tracked and then
 * rethrown or swallowed depending on StopOnError.
 */
#region

using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// These attributes only place the activity in the designer toolbox and tree and pick its
    /// designer; they play no part in Execute.
    /// </summary>
    [CustomDescriptionAttribute("Get an object via the Valuemation REST-API")]
    [ActivityTreePathAttribute("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [DisplayName("Get Incident")]
    [Designer(typeof(GetObjectDesigner))]
    public sealed class GetIncident : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the service member of every request.
        /// </summary>
        private const string Service = "GetObject";
        /// <summary>
        /// Appended to the token URL only when the token's system is Valuemation. For any other
        /// system the URL is used unchanged, and this path travels in the header named by
        /// ServiceUrlHeaderForOrchestra instead.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Each entry yields one object id in the request and one key in Output, keyed by its Name;
        /// it is filled nowhere but the constructor and is not exposed as a property.
        /// </summary>
        private ObservableCollection<NameValuePair> ObjectIds;
        /// <summary>
        /// Execute enumerates ObjectIds and RequestedFields directly, so both are created here to
        /// keep them non-null.
        /// </summary>
        public GetIncident()
        {
            RequestedFields = new ObservableCollection<NameValuePair>();
            ObjectIds = new ObservableCollection<NameValuePair>();
        }
        /// <summary>
        /// At run time the value must be a USUValuemationToken, whose Token, ClientId, AccessToken,
        /// System and Url all feed the request.
        /// </summary>
        [Description("Token of the authenticated user")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        /// <summary>
        /// Forms the id sent for an object: with ObjectType X and OId 100310 the id becomes
        /// X-100310#.
        /// </summary>
        [Description("Type of the object you want to change. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Object Type")]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ObjectType { get; set; }

        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("ObjectId")]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> OId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> FieldsToChange { get; set; }

        /// <summary>
        /// Only the Name of each pair matters to Execute; it becomes both a requested field and a
        /// key in each output dictionary.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> RequestedFields { get; set; }
        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }

        /// <summary>
        /// Set only when the reply is 200 with a non-blank body and the object loop completes;
        /// otherwise it keeps whatever value it had.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string,Dictionary<string,string>>> Output { get; set; }

        /// <summary>
        ///     Execution functionaliy
        /// </summary>
        /// <param name="context">Execution context given by the workflow foundation</param>
        protected override void Execute(NativeActivityContext context)
        {
            // The comparison is against the enum name as a string, so any other value skips the
            // whole call and leaves Output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A Token value that is null or not a USUValuemationToken fails on the cast or the
                // member access below and lands in the outer catch.
                try
                {
                    // Get the Token
                    var authenticationToken = (USUValuemationToken)Token.Get(context);
                    var objects = ObjectIds;
                    // The pairs returned here, not RequestedFields itself, drive both the request
                    // and the parsing loop.
                    var fields = OverwriteAttribute(context, RequestedFields);

                    // The id lambda ignores its element and reads ObjectType and OId, so n
                    // ObjectIds entries send n copies of the same id.
                    var domainReq = new GetObjectRequest()
                    {
                        token = authenticationToken.Token,
                        client = authenticationToken.ClientId,
                        service = Service,
                        accessToken = authenticationToken.AccessToken,
                        @params = new GetObjectParams()
                        {
                            objects =
                                objects.Select(
                                        o => new objectId()
                                        {
                                            id = ObjectType.Get(context) + "-" + OId.Get(context) + "#"
                                        })
                                    .ToArray(),
                            fields = fields.Select(p => new RequestedObjectField() { name = p.Name }).ToArray()
                        }
                    };



                    //Uri
                    Uri webSeviceUrl;
                    // An ordinal, case-sensitive match; a System of valuemation in lower case
                    // takes the else branch.
                    if (authenticationToken.System == SystemValuemation)
                    {
                        webSeviceUrl = new Uri(authenticationToken.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        webSeviceUrl = new Uri(authenticationToken.Url);
                    }

                    //Request-Header:
                    var message = new StringContent(domainReq.SerializeToJson(), Encoding.UTF8, "application/json");
                    // Added for every system, including the Valuemation case where the path is
                    // already part of the URL.
                    message.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string result;
                    HttpStatusCode statusCode;
                    //web service call:
                    using (var httpClient = new HttpClient())
                    {
                        // Blocks the workflow thread until the reply arrives; body and status are
                        // read before the client is disposed.
                        HttpResponseMessage httpResponse = httpClient.PostAsync(webSeviceUrl, message).GetAwaiter().GetResult();
                        result = httpResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = httpResponse.StatusCode;
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", result ?? string.Empty, context);
                    }

                    // A non-200 status or a blank body leaves Output unset and raises no error;
                    // only the tracking below records what came back.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status","Attempting to parse result into output",context);
                            }
                            // JavaScriptSerializer turns JSON objects into Dictionary<string,
                            // object>, so indexing a missing key throws KeyNotFoundException
                            // rather than returning null.
                            var jsonObj = new JavaScriptSerializer().Deserialize<dynamic>(result);
                            Dictionary<string,Dictionary<string,string>> outputList = new Dictionary<string, Dictionary<string, string>>();
                            foreach (var objectId in objects)
                            {
                                var dictionary = new Dictionary<string, string>();
                                try
                                {

                                    // Looked up by the entry's Name, not by the id that was sent.
                                    var item = jsonObj["result"]["data"]["objects"][objectId.Name];
                                    foreach (var requestedField in fields)
                                    {
                                        try
                                        {
                                            var fieldValue = item[requestedField.Name];
                                            // fieldValue is dynamic, so a number or nested object
                                            // fails runtime binding to Add(string, string). A
                                            // repeated field name throws on the second Add, which
                                            // keeps the first value. Both cases are caught per
                                            // field.
                                            dictionary.Add(requestedField.Name, fieldValue);
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                TrackData(requestedField.Name + ": ", fieldValue, context);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Field errors are tracked even when TrackOutputs is
                                            // No, unlike the object errors below.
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

                                // Runs after a failed lookup too, so a missing object still
                                // appears with an empty dictionary. A repeated Name throws here
                                // outside the object's try and falls to the parse catch, so Output
                                // is not set.
                                outputList.Add(objectId.Name, dictionary);
                            }
                            Output.Set(context, outputList);
                        }
                        catch (Exception ex)
                        {
                            
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: " + ex.Message, "Attempting to parse result into message", context);
                            }
                            // Reached when the loop or the deserializer throws; an exception from
                            // this parse goes on to the outer catch.
                            ValuemationResponseMessage mes = new ValuemationResponseMessage();
                            mes.DeserializeFromJson(result);
                        }
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", result, context);
                    }
                }
                catch (Exception ex)
                {
                    // Example: an InvalidCastException with no inner exception gives the message
                    // followed only by the quoted text, with no additional info line.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Tracked regardless of TrackOutputs, under an empty name.
                    TrackData("", errorMessage, context);
                    //checks if the error should be thrown or passed to output
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text survives; the original exception type and stack
                        // trace are not carried. With StopOnError not Yes the error is swallowed
                        // and the workflow continues with Output unset.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
