/*
 * Sends a field update for one existing object to the endpoint named in the token, through the
 * ChangeObject service. Execute casts the token, resolves the configured name and value pairs,
 * builds an object id from ObjectType and ObjectId, serializes the request as JSON and posts it
 * synchronously. A 200 reply with a body is parsed as a ValuemationResult whose score, id and
 * message id go to tracking; parse failures are tracked and swallowed. Other exceptions are
 * tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// Activity that changes fields of one object; it is edited through USUChangeObjectDesigner
    /// rather than the designer used for creating change requests.
    /// </summary>
    [CustomDescription("Update a service request via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Update Service Request")]
    [Designer(typeof(USUChangeObjectDesigner))]
    public sealed class UpdateServiceRequest : RALVIDORActivityBase
    {
        /// <summary>
        /// Service value sent in every request; it differs from the CreateObject value used for
        /// creation, while the token fields around it are filled the same way.
        /// </summary>
        private const string Service = "ChangeObject";
        /// <summary>
        /// Appended to token.Url only when the token's System equals SystemValuemation, and also
        /// sent as a header value on every request.
        /// </summary>
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";

        /// <summary>
        ///     constructor
        /// </summary>
        public UpdateServiceRequest()
        {
            // Starts with an empty collection, so the field editor and Execute get a list rather
            // than null; with no pairs the request carries an empty fields array.
            this.FieldsToChange = new System.Collections.ObjectModel.ObservableCollection<NameValuePair>();
        }

        /// <summary>
        ///     The Token used to identify yourself against the Valuemation API
        /// </summary>
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        /// <summary>
        ///     The type of object you want to change
        /// </summary>
        [Description("Type of the object you want to change")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Object Type")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof (ValuemationObjectTypeEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> ObjectType { get; set; }

        /// <summary>
        ///     Id of the Service Request you want to change
        /// </summary>
        [Description("Id of the object you want to change without the # at the End. Example: 100310")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("ObjectId")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> ObjectId { get; set; }

        /// <summary>
        ///     Name and value of the fields you want to update
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields to update")]
        [Description("Name and value of the requested fields")]
        [Browsable(true)]
        [Editor(typeof (NamedValueCollectionEditor), typeof (DialogPropertyValueEditor))]
        public System.Collections.ObjectModel.ObservableCollection<NameValuePair> FieldsToChange { get; set; }

        /// <summary>
        ///     the Activity Outputs
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(
             "Outputs a dictionary with the following keys: 'SCORE', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured."
             )]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        /// <summary>
        ///     CodeSkeleton of the "Execute" method from the abstract parent class RALVIDORActivityBase
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with the Yes enum name; for any other value nothing
            // runs and Output stays unassigned.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Token is declared as object and must hold a USUValuemationToken; a wrong
                    // type or a null ends in the outer catch.
                    var token = (USUValuemationToken) this.Token.Get(context);
                    // The configured pairs go through OverwriteAttribute with the current context
                    // before use, and the list it returns, not FieldsToChange itself, supplies the
                    // names and values sent.
                    var fieldlist = this.OverwriteAttribute(context, this.FieldsToChange);

                    var request = new ChangeObjectRequest()
                                  {
                                      token = token.Token,
                                      client = token.ClientId,
                                      service = Service,
                                      accessToken = token.AccessToken
                                  };

                    // The id joins type and number with a dash and ends with a hash, so ObjectType
                    // "A" with ObjectId "100310" gives "A-100310#"; this is why ObjectId must be
                    // given without the trailing #. Each resolved pair becomes one field, in list
                    // order.
                    request.@params = new ChangeObjectRequestParams()
                                      {
                                          id =
                                              string.Concat(
                                                            this.ObjectType.Get(context),
                                                            "-",
                                                            this.ObjectId.Get(context),
                                                            "#"),
                                          fields =
                                              fieldlist.Select(
                                                               p =>
                                                               new ChangeObjectField()
                                                               {
                                                                   name = p.Name,
                                                                   value = p.Value
                                                               })
                                                .ToArray()
                                      };

                    Uri serviceUrl;
                    // Exact, case-sensitive match only; other systems post to token.Url as given,
                    // and a malformed Url throws into the outer catch.
                    if (token.System == SystemValuemation)
                        serviceUrl = new Uri(token.Url + ServiceUrlForValueMation);
                    else
                        serviceUrl = new Uri(token.Url);

                    var content = new System.Net.Http.StringContent(
                                                                    request.SerializeToJson(),
                                                                    System.Text.Encoding.UTF8,
                                                                    "application/json");

                    // The relative API path is sent in this header whichever URL was chosen above.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string responseContent = string.Empty;
                    System.Net.HttpStatusCode statusCode;

                    // A fresh client is used and disposed per call, and the blocking waits make
                    // Execute continue only after the full body has been read. Non-success
                    // statuses come back without an exception; only transport failures throw here.
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        var response = client.PostAsync(
                                                        serviceUrl,
                                                        content).GetAwaiter().GetResult();
                        responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", responseContent ?? string.Empty, context);
                    }

                    var output = new Dictionary<string, string>();

                    // Only 200 OK with a non-blank body is parsed. Other statuses are not treated
                    // as errors and show up only in the tracked Statuscode when TrackOutputs is
                    // Yes.
                    if ((statusCode == System.Net.HttpStatusCode.OK) && !string.IsNullOrWhiteSpace(responseContent))
                    {
                        try
                        {
                            var objectResult = new ValuemationResult().DeserializeFromJson(responseContent);
                            // The score is tracked as State after every successful parse, whatever
                            // TrackOutputs says; the detailed values below are tracked only when
                            // TrackOutputs is Yes.
                            TrackData("State", objectResult.result.score, context);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("SCORE", objectResult.result.score, context);
                                TrackData("ID", objectResult.result.id, context);
                                // A result whose message is null makes this read throw, which
                                // lands in the catch below after State, SCORE and ID have already
                                // been tracked.
                                TrackData("MESSAGEID", objectResult.result.message.messageId, context);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parse failures are not rethrown, even when StopOnError is Yes, and
                            // when TrackOutputs is off they leave no tracking entry.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData(
                                          string.Concat("Exception occured: ", ex.Message),
                                          "Attempting to parse result into message",
                                          context);
                                TrackData("Error while parsing response", responseContent, context);
                            }
                        }
                    }
                    // This assignment is reached on every path that leaves the HTTP call without
                    // an exception, including non-OK replies and swallowed parse errors.
                    this.Output.Set(context, output);
                }
                catch (Exception ex)
                {
                    // Inner exception text, when present, is added on a new line after the main
                    // message.
                    var msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", msg, context);
                    // The error was tracked just above whatever TrackOutputs says; it stops the
                    // workflow only when StopOnError is Yes, and otherwise the activity completes
                    // without assigning Output.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}
