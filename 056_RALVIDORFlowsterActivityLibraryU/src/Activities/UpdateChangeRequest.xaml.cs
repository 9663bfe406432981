/*
 * Sends a field update for one Valuemation object as a JSON POST and hands selected reply values
 * back to the workflow. Execute takes the token object from an earlier token activity and builds a
 * ChangeObjectRequest from its credentials, the object id and the field pairs. It posts the
 * request and, on a 200 reply, parses the body into a dictionary with the keys SCORE, ID and
 * MESSAGEID. Failures outside the reply parsing are tracked as one message and rethrown only when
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

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    [CustomDescription("Update a change request via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Update Change Request")]
    [Designer(typeof(USUChangeObjectDesigner))]
    public sealed class UpdateChangeRequest : RALVIDORActivityBase
    {
        /// <summary>
        /// Written into the request's service field on every call.
        /// </summary>
        private const string Service = "ChangeObject";
        /// <summary>
        /// Appended to the token URL when the token's system is Valuemation; the same path is also
        /// sent as a header value on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// Name of the content header that carries the path above; it is added whatever system the
        /// token names.
        /// </summary>
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        /// <summary>
        /// Starts with an empty field list, so a freshly created activity never holds a null
        /// collection.
        /// </summary>
        public UpdateChangeRequest()
        {
            this.FieldsToChange = new ObservableCollection<NameValuePair>();
        }


        #region Parameters

        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<Object> Token { get; set; }

        [DisplayName("Object Type")]
        [Description("Type of the object you want to change")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ObjectType { get; set; }

        [DisplayName("ObjectId")]
        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ObjectId { get; set; }

        /// <summary>
        /// Plain property rather than an InArgument, so its pairs are fixed in the workflow
        /// definition; Execute passes them through OverwriteAttribute before use.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> FieldsToChange { get; set; }

        /// <summary>
        /// Holds an empty dictionary when the reply is not 200, has a blank body or cannot be
        /// parsed; it is left unset when an exception reaches the outer catch.
        /// </summary>
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Category("Read-Only Output")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name "No", so a disabled activity returns
            // without setting Output.
            if (Enabled == YesNoEditor.YesNo.No.ToString())
            {
                return;
            }

            try
            {
                // A token of another type throws InvalidCastException here, and a null token fails
                // on the next property access; both go to the outer catch.
                var token = (USUValuemationToken)Token.Get(context);

                // The pairs returned here, not FieldsToChange itself, become the request fields
                // below.
                var valuemationParams = this.OverwriteAttribute(context, this.FieldsToChange);

                // Build Object for request
                var objectChangeRequest = new ChangeObjectRequest();

                objectChangeRequest.token = token.Token;
                objectChangeRequest.client = token.ClientId;
                objectChangeRequest.service = Service;
                objectChangeRequest.accessToken = token.AccessToken;

                objectChangeRequest.@params = new ChangeObjectRequestParams();

                // The id goes out exactly as entered, with no type prefix or trailing #.
                objectChangeRequest.@params.id = ObjectId.Get(context);

                // Each pair becomes one field; an empty list gives an empty array rather than
                // null.
                objectChangeRequest.@params.fields = valuemationParams.Select(p => new ChangeObjectField { name = p.Name, value = p.Value }).ToArray();


                //Build URL
                var uri = token.System == SystemValuemation ? new Uri(token.Url + ServiceUrlForValueMation) : new Uri(token.Url);

                //Set header and content
                var request = new StringContent(objectChangeRequest.SerializeToJson(), Encoding.UTF8, "application/json");
                // The URL above is token.Url plus /vmweb/services/api/execwf only when System
                // equals "Valuemation" exactly; any other value uses token.Url unchanged. A
                // malformed URL throws in the Uri constructor into the outer catch.
                request.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                //Execute HTTP-Request and get response
                var result = string.Empty;
                HttpStatusCode statusCode;
                // A new HttpClient is created for each execution and disposed as soon as the body
                // has been read.
                using (var httpClient = new HttpClient())
                {
                    // Blocks the workflow thread until the reply arrives; a transport failure
                    // throws into the outer catch, while a non-success status code does not throw.
                    var response = httpClient.PostAsync(uri, request).GetAwaiter().GetResult();
                    result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    statusCode = response.StatusCode;
                }

                //Tracking
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Statuscode", statusCode.ToString(), context);
                    TrackData("Result", result ?? string.Empty, context);
                }

                //Return value
                var outputDictionary = new Dictionary<string, string>();
                // Only status 200 counts; any other code, other 2xx codes included, or a blank
                // body leaves the dictionary empty.
                if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                {
                    try
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Status", "Attempting to parse result into response message", context);
                        }

                        // The parsed fields are read straight away; if result or message comes
                        // back null, the access throws and the inner catch handles it.
                        var valueMationResult = new ValuemationResult().DeserializeFromJson(result);

                        // Entries are added one at a time, so a failure while reading MESSAGEID
                        // still leaves SCORE and ID in the dictionary that Output receives.
                        outputDictionary.Add("SCORE", valueMationResult.result.score);
                        outputDictionary.Add("ID", valueMationResult.result.id);
                        outputDictionary.Add("MESSAGEID", valueMationResult.result.message.messageId);
                        //Tracking
                        TrackData("State", valueMationResult.result.score, context);

                        //Tracking
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("SCORE", valueMationResult.result.score, context);
                            TrackData("ID", valueMationResult.result.id, context);
                            TrackData("MESSAGEID", valueMationResult.result.message.messageId, context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parse failures stop here and are tracked only when TrackOutputs is Yes,
                        // so a bad reply never triggers StopOnError.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData($"Exception occured: {ex.Message}", "Attempting to parse result into message", context);
                            TrackData("Error while parsing response", result, context);
                        }
                    }
                }

                // Reached after any reply that did not throw, whatever its status code.
                this.Output.Set(context, outputDictionary);
            }
            catch (Exception ex)
            {
                //Tracking
                string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // The inner exception's ToString includes its type and stack trace, so a network
                // failure adds a second line with those details after the outer message.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                // Tracked under an empty key whether or not TrackOutputs is Yes.
                TrackData("", msg, context);

                //Activity stoppen (Run to Completion)
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Raises a new Exception carrying only the built text; when StopOnError is not
                    // Yes the activity ends normally and Output stays unset.
                    throw new Exception(msg);
                }
            }
        }
        #endregion
    }
}
