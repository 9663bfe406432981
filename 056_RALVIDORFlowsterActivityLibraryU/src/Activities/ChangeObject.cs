/*
 * Defines a workflow activity that changes one object through a REST call. It builds a JSON
 * request from the authentication token, the object type and id, and a list of field name/value
 * pairs. It posts that request synchronously and turns a successful JSON reply into an output
 * dictionary. The token object supplies both the credentials in the body and the target URL.
 * Optional tracking records a masked copy of the request, the status code and the reply. Errors
 * are tracked and then either swallowed or rethrown, depending on StopOnError.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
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

    [CustomDescription("Change an object via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation/Generic")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Change Object")]
    [Designer(typeof(USUChangeObjectDesigner))]
    public sealed class ChangeObject : RALVIDORActivityBase
    {
        /// <summary>
        /// Sent as the service field of every request body.
        /// </summary>
        private const string Service = "ChangeObject";
        /// <summary>
        /// Appended to the token URL for one system type, and also sent as a header value on every
        /// request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        public ChangeObject()
        {
            // Starts with an empty collection so that the editor and Execute never see a null
            // list.
            this.FieldsToChange = new ObservableCollection<NameValuePair>();
        }

        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [Description("Type of the object you want to change")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Object Type")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ValuemationObjectTypeEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectType { get; set; }

        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("ObjectId")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> FieldsToChange { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: \'SCORE\', \'ID\', \'MESSAGEID\' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as the string form of YesNo.Yes. For any other value the
            // activity does nothing and Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // retrieve Dynamic Token
                    var token = (USUValuemationToken)this.Token.Get(context);
                    // The fields that are sent are the list returned by OverwriteAttribute, not
                    // FieldsToChange itself.
                    var fieldsToChange = OverwriteAttribute(context, FieldsToChange);
                    var body = new ChangeObjectRequest
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken,
                        @params = new ChangeObjectRequestParams
                        {
                            id = $"{ObjectType.Get(context)}-{ObjectId.Get(context)}#",
                            fields = fieldsToChange.Select(p => new ChangeObjectField { name = p.Name, value = p.Value }).ToArray()
                        }
                    };

                    Uri uri;

                    // The exact string match on token.System picks the URL form. Every other value
                    // takes the else branch.
                    if (token.System == SystemValuemation)
                    {
                        // Plain string concatenation with no separator, so the path is joined
                        // directly onto whatever token.Url ends with.
                        uri = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        // For any other system, token.Url is posted to unchanged.
                        uri = new Uri(token.Url);
                    }

                    var data = new StringContent(body.SerializeToJson(), Encoding.UTF8, "application/json");
                    // This header is added regardless of which branch built the URI.
                    data.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // This copy exists only for tracking. Both secrets are replaced with
                        // "***", while client, service and params are reused from the real body.
                        var trackedBody = new ChangeObjectRequest
                        {
                            token = "***",
                            client = body.client,
                            service = body.service,
                            accessToken = "***",
                            @params = body.@params
                        };
                        TrackData("Content", trackedBody.SerializeToJson(), context);
                        TrackData("Uri", uri.ToString(), context);
                    }

                    string result = string.Empty;

                    HttpStatusCode statusCode;

                    using (var httpResult = new HttpClient())
                    {
                        // The call blocks on the async methods. A non-success status code does not
                        // throw here, but a connection failure does, and the outer catch handles
                        // it.
                        var response = httpResult.PostAsync(uri, data).GetAwaiter().GetResult();
                        result = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;
                    }

                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        // Guards against a null body so that tracking always receives a string.
                        TrackData("Result", result ?? string.Empty, context);
                    }

                    var outputObject = new Dictionary<string, string>();

                    // Only a 200 response with a non-blank body is parsed. Otherwise the
                    // dictionary stays empty but is still assigned to Output.
                    if (statusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(result))
                    {
                        try
                        {
                            if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into response message", context);
                            }

                            var response = new ValuemationResult().DeserializeFromJson(result);

                            // Keys are added in order, so a failure part way through leaves the
                            // earlier ones in place. For example, a null message object still
                            // leaves SCORE, TICKETID, TICKETNO and ID in the output.
                            outputObject.Add("SCORE", response.result.score);
                            // These two keys are always present with empty values.
                            outputObject.Add("TICKETID", string.Empty);
                            outputObject.Add("TICKETNO", string.Empty);
                            outputObject.Add("ID", response.result.id);
                            outputObject.Add("MESSAGEID", response.result.message.messageId);

                            // This tracking call runs whether or not TrackOutputs is Yes.
                            TrackData("State", response.result.score, context);

                            if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("SCORE", response.result.score, context);
                                TrackData("ID", response.result.id, context);
                                TrackData("MESSAGEID", response.result.message.messageId, context);
                            }
                        }
                        catch (Exception ex)
                        {
                            if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                // The exception message becomes the tracking key, and the raw
                                // response is tracked separately so the unparsable text can be
                                // inspected.
                                TrackData($"Exception occured: {ex.Message}", "Attempting to parse result into message", context);
                                TrackData("Error while parsing response", result, context);
                            }
                        }
                    }

                    // Reached only if nothing above threw outside the inner parse block. If an
                    // outer exception occurs, Output is left unset.
                    Output.Set(context, outputObject);

                }
                catch (Exception exc)
                {
                    string errorMsg = "An error has occurred. The error is \"" + exc.Message + "\"";

                    // Appends the full text of the inner exception when one exists.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMsg = errorMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    // The error is always tracked under an empty key, even when TrackOutputs is
                    // not Yes.
                    TrackData("", errorMsg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is Yes, a new exception carrying only the composed
                        // message is thrown. Otherwise the workflow continues with Output unset.
                        throw new Exception(errorMsg);
                    }
                }
            }
        }
    }
}
