/*
 * Fetches objects by id from a Valuemation REST service inside a workflow and returns chosen field
 * values as a nested dictionary. Execute reads a token object, builds a GetObjectRequest from the
 * object ids and requested field names, and POSTs it as JSON to a URL derived from the token's
 * system and base URL. A 200 response with a non-empty body is parsed and walked per object and
 * per field, and any other response leaves Output unset. Failures on a single object or field are
 * logged and skipped, while any other failure is logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription("Get an object via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Change")]
    [Designer(typeof(GetObjectDesigner))]
    public sealed class GetChange : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the request's service value.
        /// </summary>
        private const string Service = "GetObject";
        /// <summary>
        /// Used twice: appended to the token URL for the Valuemation system, and sent as the value
        /// of the vm_base_URL header on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        #region Properties
        /// <summary>
        /// Cast to USUValuemationToken at run time, so any other object type fails the cast and
        /// ends in the outer catch.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Authentification Token")]
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> Token { get; set; }

        /// <summary>
        /// Only each pair's Name is sent as an object id and used as an Output key; the Value is
        /// not read in Execute.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("ObjectIds")]
        [Description("List of ids of the objects you want to get")]
        [RequiredArgument]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public ObservableCollection<NameValuePair> ObjectIds { get; set; }

        /// <summary>
        /// Each pair's Name is both the field requested from the service and the key of that field
        /// in every inner Output dictionary.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [Description("Name and value of the requested fields")]
        [DefaultValue("")]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> RequestedFields { get; set; }

        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Systemname")]
        [Description("Name of the affected system")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Systemname { get; set; }
        #endregion

        #region Outputs
        /// <summary>
        /// For ids "A" and "B" with field "title", a parsed response yields {"A": {"title": ...},
        /// "B": {"title": ...}}, and an id whose object could not be read maps to an empty
        /// dictionary.
        /// </summary>
        [Browsable(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). " +
            "Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Dictionary<string, Dictionary<string, string>>> Output { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Both collections start empty rather than null, so the editors and Execute have a list to
        /// work with before anything is added.
        /// </summary>
        public GetChange() : base()
        {
            this.RequestedFields = new ObservableCollection<NameValuePair>();
            this.ObjectIds = new ObservableCollection<NameValuePair>();
        }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled, nothing is sent and Output is never set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null token makes the next lines throw, which is handled by the outer catch
                    // like any other failure.
                    USUValuemationToken token = (USUValuemationToken)this.Token.Get(context);

                    // Execute works from the lists OverwriteAttribute returns, not from the bound
                    // collections themselves.
                    List<NameValuePair> objectValues = this.OverwriteAttribute(context, this.ObjectIds);
                    List<NameValuePair> requestedValues = this.OverwriteAttribute(context, this.RequestedFields);

                    GetObjectRequest message = new GetObjectRequest();
                    message.token = token.Token;
                    message.client = token.ClientId;
                    message.service = Service;
                    message.accessToken = token.AccessToken;
                    message.@params = new GetObjectParams()
                    {
                        objects = (from o in objectValues
                                   select new objectId()
                                   {
                                       id = o.Name
                                   }).ToArray<objectId>(),
                        fields = (from p in requestedValues
                                  select new RequestedObjectField()
                                  {
                                      name = p.Name,
                                  }).ToArray<RequestedObjectField>()
                    };

                    Uri serviceUrl;
                    // Any system other than Valuemation uses the token URL unchanged; with
                    // Valuemation, a base URL X becomes X/vmweb/services/api/execwf.
                    if (token.System == SystemValuemation)
                    {
                        serviceUrl = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        serviceUrl = new Uri(token.Url);
                    }

                    StringContent stringContent = new StringContent(message.SerializeToJson(), System.Text.Encoding.UTF8, "application/json");
                    //Add header for Orchestra as this is needed
                    stringContent.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    //Call API with POST
                    string result = string.Empty;
                    HttpStatusCode statusCode;
                    using (HttpClient client = new HttpClient())
                    {
                        // Blocks the workflow thread until the body has been read; a non-success
                        // status does not throw here and is handled by the status check below,
                        // while a network failure throws into the outer catch.
                        HttpResponseMessage response = client.PostAsync(serviceUrl, stringContent).GetAwaiter().GetResult();
                        result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;
                    }


                    // Status code and raw body are logged before parsing, so they are recorded
                    // even when parsing later fails.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Statuscode", statusCode.ToString(), context);
                        this.TrackData("Result", result ?? string.Empty, context);
                    }

                    //If successful, try to deserialize
                    if (statusCode == System.Net.HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("Status", "Attempting to parse result into output", context);
                            }

                            // Parses into nested dictionaries, so the indexers below look up keys,
                            // and a missing key throws.
                            dynamic deserialized = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<dynamic>(result);

                            //Create dictionary
                            Dictionary<string, Dictionary<string, string>> resultDictionary = new Dictionary<string, Dictionary<string, string>>();



                            // Every requested id gets an entry, even one missing from the
                            // response, which keeps the Output keys matching ObjectIds.
                            foreach (var o in objectValues)
                            {
                                Dictionary<string, string> tempDictionary = new Dictionary<string, string>();
                                try
                                {
                                    // Expects the body shape data → objects → id; if any level is
                                    // missing, this object's fields are skipped and it keeps an
                                    // empty dictionary.
                                    var tempResult = deserialized["data"]["objects"][o.Name];

                                    //Get requested fields
                                    foreach (var p in requestedValues)
                                    {
                                        try
                                        {
                                            var tempValue = tempResult[p.Name];
                                            // A repeated field name throws on this Add and is
                                            // logged, and the first value is kept.
                                            tempDictionary.Add(p.Name, tempValue);
                                        }
                                        catch (Exception exception)
                                        {
                                            //Move on
                                            this.TrackData("Error", exception.Message, context);
                                            // Field errors are logged even when TrackOutputs is
                                            // No, unlike object errors.
                                            this.TrackData("Error while reading requestedField from response", "object: " + o.Name + ", field: " + p.Name, context);
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        this.TrackData("Error", exception.Message, context);
                                        this.TrackData("Error while reading requested object from response", "object: " + o.Name, context);
                                    }
                                }
                                // A repeated object id throws here, which escapes to the parse
                                // catch below, so Output is not set at all.
                                resultDictionary.Add(o.Name, tempDictionary);
                            }
                            //Set output
                            this.Output.Set(context, resultDictionary);
                        }
                        catch (Exception exception)
                        {
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("Exception occured: " + exception.Message, "Attempting to parse result into message", context);
                            }
                            // Only reached when the success path threw, and the parsed message is
                            // not assigned to any output.
                            ValuemationResponseMessage message2 = new ValuemationResponseMessage();
                            message2.DeserializeFromJson(result);
                        }
                    }
                    // Runs whether or not the call succeeded, so the raw body is logged again.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", result, context);
                    }

                }
                catch (Exception exception)
                {
                    // For an exception with message "timeout" and no inner exception, this gives:
                    // An error has occurred. The error is "timeout".
                    string error = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                        error = error + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";

                    //Write to activity log
                    this.TrackData("", error, context);
                    //If stop on error is true, throw exception
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is No, the failure is only logged, the activity
                        // completes normally, and Output stays unset.
                        throw new Exception(error);
                    }
                }
            }
        }

    }
}
