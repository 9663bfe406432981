/*
 * Builds a request to create a change ticket from the workflow arguments and a token object made
 * earlier in the workflow, posts it as JSON over HTTP, and returns chosen fields of the reply as a
 * string dictionary. Execute copies the arguments into a ChangeRequest whose params hold the
 * ticket fields, picks the endpoint from the token's System and Url, and blocks until the whole
 * response has been read. An OK reply is parsed first as a ticket and, if that throws, as a
 * message; any other reply yields an empty dictionary. Failures anywhere are tracked and are
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    ///     Creates a change request in the Valuemation system
    /// </summary>
    [CustomDescription("Create a change request via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create Change Request")]
    [Designer(typeof(CreateChangeRequestDesigner))]
    public sealed class CreateChangeRequest : RALVIDORActivityBase
    {
        /// <summary>
        /// Value placed in the request's service field on every call this activity makes.
        /// </summary>
        private const string Service = "CreateObject";
        private const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        private const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        private const string SystemValuemation = "Valuemation";
        private const string SystemOrchestra = "Orchestra";
        private const string DefaultTicketClass = "Normal Change";
        private const string DefaultTicketType = "RFC/Change";
        private const string DefaultClientId = "01";

        /// <summary>
        ///     constructor
        /// </summary>
        public CreateChangeRequest()
        {
            // Ticket class and type get literal default arguments, so a newly placed activity
            // already fills these two required arguments; the designer can replace them. Status,
            // short text and description get no default and must be set.
            this.Ticketclass = DefaultTicketClass;
            this.Tickettype = DefaultTicketType;
        }

        /// <summary>
        ///     The Token used to identify yourself against Valuemation API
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
        ///     The Ticketclass for the Ticket to create
        /// </summary>
        [Description("Ticket class to create")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Ticketclass")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Ticketclass { get; set; }

        /// <summary>
        ///     The Tickettype for the Ticket to create
        /// </summary>
        [Description("Type of the ticket you want to create")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Tickettype")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Tickettype { get; set; }

        /// <summary>
        ///     The Status for the Ticket to create
        /// </summary>
        [Description("Status of the ticket you want to create")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Ticketstatus")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Ticketstatus { get; set; }

        /// <summary>
        ///     The Shorttext for the Ticket to create
        /// </summary>
        [Description("Short text of the ticket you want to create")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("TicketShortText")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TicketShortText { get; set; }

        /// <summary>
        ///     The Long Description for the Ticket to create
        /// </summary>
        [Description("Description of the ticket you want to create")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("TicketDescription")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TicketDescription { get; set; }

        /// <summary>
        ///     The affected system
        /// </summary>
        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }

        /// <summary>
        ///     The Personnoreqby for the Ticket to create
        /// </summary>
        [Description("Persona that created the ticket")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("RequestedBy")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestedBy { get; set; }

        /// <summary>
        ///     the Activity Outputs
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(
            "Outputs a dictionary with the following keys: 'SCORE', 'TICKETID', 'TICKETNO', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured."
        )]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string, string>> Output { get; set; }

        /// <summary>
        ///     CodeSkeleton of the "Execute" method from the abstract parent class RALVIDORActivityBase
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes enum value; for any other
            // value the activity does nothing and Output is left unassigned.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Token is declared as object, so the value must be a USUValuemationToken; a
                    // wrong type fails this cast and a null fails on the member reads below, and
                    // both end in the outer catch.
                    var token = (USUValuemationToken)this.Token.Get(context);
                    var request = new ChangeRequest()
                    {
                        token = token.Token,
                        client = token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken
                    };

                    // Required arguments are copied as they are read; the two optional ones,
                    // Systemname and RequestedBy, become empty strings when they evaluate to null.
                    request.@params = new ChangeRequestData()
                    {
                        ticketclass = this.Ticketclass.Get(context),
                        tickettype = this.Tickettype.Get(context),
                        status = this.Ticketstatus.Get(context),

                        tckShorttext = this.TicketShortText.Get(context),
                        description = this.TicketDescription.Get(context),
                        systemname = this.Systemname.Get(context) ?? string.Empty,
                        persnoReqBy = this.RequestedBy.Get(context) ?? string.Empty
                    };

                    Uri serviceUrl;
                    // This is ordinal, case-sensitive string equality, so only an exact
                    // SystemValuemation match gets the API path appended, and every other system
                    // posts to token.Url unchanged. A malformed Url makes the Uri constructor
                    // throw into the outer catch.
                    if (token.System == SystemValuemation)
                        serviceUrl = new Uri(token.Url + ServiceUrlForValueMation);
                    else
                        serviceUrl = new Uri(token.Url);

                    var content = new System.Net.Http.StringContent(
                        request.SerializeToJson(),
                        System.Text.Encoding.UTF8,
                        "application/json");

                    // The relative API path goes in this header on every request, whichever branch
                    // above chose the URL.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);

                    string responseContent = string.Empty;
                    System.Net.HttpStatusCode statusCode;

                    // A new HttpClient is created for this call and disposed once the body has
                    // been read. The async calls are blocked on, so Execute goes on only after the
                    // full response arrives. PostAsync does not throw on non-success status codes,
                    // so those reach the status check below, while network failures and timeouts
                    // do throw.
                    using (var client = new System.Net.Http.HttpClient())
                    {
                        var response = client.PostAsync(
                            serviceUrl,
                            content).GetAwaiter().GetResult();
                        responseContent = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        statusCode = response.StatusCode;
                    }

                    // The raw status and body are tracked before any parsing, so they stay visible
                    // even if parsing later fails.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", statusCode.ToString(), context);
                        TrackData("Result", responseContent ?? string.Empty, context);
                    }

                    var output = new Dictionary<string, string>();

                    // Only 200 OK with a non-blank body is parsed. Any other status, for example
                    // 201 or 400, leaves output as the empty dictionary created above, and no
                    // error is raised.
                    if ((statusCode == System.Net.HttpStatusCode.OK) && !string.IsNullOrWhiteSpace(responseContent)) 
                    {
                        try
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into ticket", context);
                            }

                            //We already know that the status code is okay so we can assume that the response is a ticket
                            output = new Dictionary<string, string>();
                            // Any exception from this parse or from reading the ticket's members
                            // below sends control to the catch, which reads the same body as a
                            // message instead.
                            var ticket = new ChangeRequestResponse().DeserializeFromJson(responseContent);
                            output.Add("SCORE", ticket.score);
                            output.Add("TICKETID", ticket.data.id);
                            output.Add("TICKETNO", ticket.data.ticketno);
                            output.Add("ID", ticket.id);
                            output.Add("MESSAGEID", string.Empty);

                        }
                        catch (Exception ex)
                        {
                            //rather unlikely but you never know

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData(
                                    string.Concat("Exception occured: ", ex.Message),
                                    "Attempting to parse result into message",
                                    context);
                            }
                            // The dictionary is recreated because the ticket branch may already
                            // have added SCORE before it failed, and Add would then throw on the
                            // repeated key. If this second parse or its member reads fail too, the
                            // exception goes to the outer catch and Output is not set.
                            output = new Dictionary<string, string>();
                            var message = new ValuemationResponseMessage().DeserializeFromJson(responseContent);
                            output.Add("SCORE", message.score);
                            output.Add("TICKETID", string.Empty);
                            output.Add("TICKETNO", string.Empty);
                            output.Add("ID", message.id);
                            output.Add("MESSAGEID", message.message.messageId);
                        }
                    }

                    // After a successful parse the output has all five keys, and for a non-OK or
                    // blank reply it has none.
                    this.Output.Set(context, output);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The raw body is tracked once more, under the Output label, after Output
                        // has been assigned.
                        TrackData("Output", responseContent, context);
                    }
                }
                catch (Exception ex)
                {
                    // Inner exception text, when present, is added on a new line; an exception
                    // whose message is timeout gives: An error has occurred. The error is
                    // "timeout".
                    var msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    // This message is tracked whatever TrackOutputs says. The workflow stops only
                    // when StopOnError is Yes; otherwise the activity completes, and whether
                    // Output was set depends on how far the run got.
                    TrackData("", msg, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }
}
