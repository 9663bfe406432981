/*
 * Reads one object's requested fields from a remote workflow REST API and exposes them as a nested
 * dictionary output. Execute casts the Token argument to a USUValuemationToken, picks the endpoint
 * from its System and Url, and builds a GetObjectRequest. It posts the request synchronously as
 * JSON and parses the JSON reply with JavaScriptSerializer. The same composed key, ObjectType +
 * "-" + ObjectId + "#", is used in the request, to find the object in result.data.objects, and as
 * the outer key of Output. Failures are reported through TrackData and rethrown only when
 * StopOnError is Yes.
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
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// Use the Workflow of USU valuemation to get an object.
    /// </summary>
    [CustomDescription("Get an object via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Service Request")]
    [Designer(typeof(GetObjectDesigner))]
    public sealed class GetServiceRequest : RALVIDORActivityBase
    {
        #region Private Fields for API Request

        /// <summary>
        /// Sent as the request's service field.
        /// </summary>
        private const string Service = "GetObject";

        /// <summary>
        /// Appended to the token URL only when the token's System equals SystemValuemation, and
        /// sent as a header value on every call.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";

        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";

        /// <summary>
        /// Compared with the token's System to decide whether ServiceUrlForValueMation is appended.
        /// </summary>
        private const string SystemValuemation = "Valuemation";

        private const string SystemOrchestra = "Orchestra";

        private const string DefaultClientId = "01";

        #endregion

        #region Activity Properties

        /// <summary>
        /// At runtime this must hold a USUValuemationToken; any other type fails the cast in
        /// Execute, and a null value fails when its System is read, so either case ends in the
        /// outer catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Authentification Token")]
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        [RequiredArgument]
        public InArgument<object> Token { get; set; }

        [Category("Parameters")]
        [DisplayName("Systemname")]
        [Description("Name of the affected system")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> Systemname { get; set; }

        /// <summary>
        /// Becomes the prefix of the composed object key; for example type "SR" with id "100310"
        /// gives "SR-100310#".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Object Type")]
        [Description("Type of the object you want to change")]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> ObjectType { get; set; }

        /// <summary>
        /// Becomes the part of the composed key between the "-" and the trailing "#", so a value
        /// that already ends in "#" yields a double "#".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("ObjectId")]
        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> ObjectId { get; set; }

        /// <summary>
        /// Only each pair's Name is sent and used to read the response; the list is first passed
        /// through OverwriteAttribute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Requested Fields")]
        [DefaultValue("")]
        [Description("Name and value of the requested fields")]
        [Editor(typeof(SimpleNamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public ObservableCollection<NameValuePair> RequestedFields { get; set; }

        /// <summary>
        /// Set only when the response is 200 with a non-blank body whose result.score is "success";
        /// in every other path it stays unassigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary that holds a dictionary of the returned objects and the requested fields ( Dictionary<string, Dictionary<string, string>> ). Can be accessed via the object id and the returned values can be accessed through their respective names. Values can be empty if not returned from the API or an error occured.")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, Dictionary<string, string>>> Output { get; set; }

        #endregion

        public GetServiceRequest()
        {
            // Starts as an empty collection rather than null, so Execute and the collection editor
            // have a list to work with.
            this.RequestedFields = new ObservableCollection<NameValuePair>();
        }

        /// <summary>
        /// Activity execution
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Returns without calling the API or setting Output when Enabled is anything other
            // than "Yes".
            if (Enabled != YesNo.Yes.ToString())
            {
                return;
            }

            // Any failure below, including a bad token cast or a rethrown parse error, reaches the
            // handler at the end of the method.
            try
            {
                //Necessary to read out the token and url for the request afterwards
                USUValuemationToken valuemationToken = (USUValuemationToken)this.Token.Get(context);
                // This list drives both the field names in the request and the loop that reads
                // them back.
                List<NameValuePair> RequestedFieldsList = OverwriteAttribute(context, RequestedFields);

                Uri ValueMationEndpoint;

                // With a match the endpoint is Url plus the fixed path; otherwise Url is used
                // unchanged, and an invalid URI string throws here.
                if (valuemationToken.System == SystemValuemation)
                {
                    ValueMationEndpoint = new Uri(valuemationToken.Url + ServiceUrlForValueMation);
                }
                else
                {
                    ValueMationEndpoint = new Uri(valuemationToken.Url);
                }

                // Build request
                GetObjectRequest getObjectRequest = new GetObjectRequest()
                {
                    token = valuemationToken.Token,
                    client = valuemationToken.ClientId,
                    service = Service,
                    accessToken = valuemationToken.AccessToken,
                    @params = new GetObjectParams()
                    {
                        objects = new objectId[] { new objectId() { id = this.ObjectType.Get(context) + "-" + this.ObjectId.Get(context) +"#" } },
                        fields = RequestedFieldsList.Select(p => new RequestedObjectField { name = p.Name }).ToArray()
                    }
                };

                // The body is the request's JSON serialization encoded as UTF-8 with content type
                // application/json.
                var apicall = new StringContent(getObjectRequest.SerializeToJson(), Encoding.UTF8, "application/json");
                // Added regardless of which system the token names.
                apicall.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                string ValuemationMessage = String.Empty;
                HttpStatusCode ValuemationStatus;

                // Make post request
                using (var client = new HttpClient())
                {
                    // Blocks on the async call; a non-success status code does not throw here,
                    // only transport failures do.
                    var response = client.PostAsync(ValueMationEndpoint, apicall).GetAwaiter().GetResult();
                    ValuemationMessage = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    ValuemationStatus = response.StatusCode;
                }

                // Log status code
                if (TrackOutputs == YesNo.Yes.ToString())
                {
                    TrackData("Statuscode", ValuemationStatus.ToString(), context);
                }

                // A non-200 status or a blank body skips parsing entirely, so no error is raised
                // and the raw message is only logged below.
                if (ValuemationStatus == HttpStatusCode.OK && !String.IsNullOrWhiteSpace(ValuemationMessage))
                {
                    try
                    {
                        //It is possible that the route is correct and the API responds as intended but still there is an error thrown. 
                        dynamic jsonDe = new JavaScriptSerializer().Deserialize<dynamic>(ValuemationMessage);
                        // A reply can arrive with status 200 and still report failure, so
                        // result.score must equal "success" before any data is read.
                        if (jsonDe["result"]["score"] == "success")
                        {
                            Dictionary<string, Dictionary<string, string>> OutputDictionary = new Dictionary<string, Dictionary<string, string>>();
                            Dictionary<string, string> RequestedFieldDictionary = new Dictionary<string, string>();
                            try
                            {
                                // A missing object key or missing data path throws and is handled
                                // by the catch below, which leaves the field dictionary empty.
                                dynamic jsonDeReturnedObject = jsonDe["result"]["data"]["objects"][ObjectType.Get(context) + "-" + this.ObjectId.Get(context) + "#"];
                                foreach (NameValuePair pair in RequestedFieldsList)
                                {
                                    try
                                    {
                                        // Each field is read by its own try, so one absent field
                                        // is logged and the remaining fields are still read.
                                        dynamic toAdd = jsonDeReturnedObject[pair.Name];
                                        // Adding the same field name twice throws
                                        // ArgumentException, which the per-field catch logs.
                                        RequestedFieldDictionary.Add(pair.Name, toAdd);
                                    }
                                    catch (Exception exeptionRequestedField)
                                    {
                                        // Unlike the other error branches, these per-field errors
                                        // are tracked even when TrackOutputs is not Yes.
                                        TrackData("Error", exeptionRequestedField.Message, context);
                                        TrackData("Error while reading requestedField from response", "object: " + this.ObjectType.Get(context) + "-" + this.ObjectId.Get(context) + "#, field: " + pair.Name, context);
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                if (TrackOutputs == YesNo.Yes.ToString())
                                {
                                    TrackData("Error", exception.Message, context);
                                    TrackData("Error while reading requested object from response", "object: " + this.ObjectType.Get(context) + "-" + this.ObjectId.Get(context) + "#", context);
                                }
                            }
                            // The composed key is added even when no field could be read, so
                            // callers always find the entry on success.
                            OutputDictionary.Add(this.ObjectType.Get(context) + "-" + this.ObjectId.Get(context) + "#", RequestedFieldDictionary);
                            this.Output.Set(context, OutputDictionary);
                        }
                        else
                        {
                            // The failing score is logged and the whole response body becomes the
                            // exception message, caught just below.
                            this.TrackData("State", jsonDe["result"]["score"], context);
                            throw new Exception(ValuemationMessage);
                        }
                    }
                    catch (Exception exception)
                    {
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            this.TrackData("Exception occured: " + exception.Message, "Attempting to parse result into message", context);
                        }
                        new ValuemationResponseMessage().DeserializeFromJson(ValuemationMessage);
                        // Only the message survives; the outer handler adds the error prefix and
                        // decides whether to stop.
                        throw new Exception(exception.Message);
                    }
                }
                // Also runs after a successful parse, so the full raw response is tracked
                // alongside Output.
                if (TrackOutputs == YesNo.Yes.ToString())
                {
                    TrackData("Output", ValuemationMessage, context);
                }
            }
            catch (Exception e)
            {
                // For example, a failure with message "timeout" is tracked as: An error has
                // occurred. The error is "timeout".
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                TrackData("Error", errorMessage, context);
                // When StopOnError is not Yes the activity finishes normally with Output unset
                // after the error is tracked.
                if (StopOnError == YesNo.Yes.ToString())
                    throw new Exception(errorMessage);
            }
        }
    }
}
