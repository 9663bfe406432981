/*
 * Creates a ticket by posting a JSON request to a REST endpoint and turns the reply into a
 * dictionary on Output. It relies on the token object that GetToken puts on its Output. That
 * object supplies the request credentials, the base URL and the System value, which decides
 * whether a fixed service path is appended. A 200 reply is parsed first as a ticket result and, if
 * that fails, as a message result. Any other status gives an empty dictionary. Every exception
 * ends in one outer handler that logs it and rethrows only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    #region Namespaces
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using global::System.Collections.Generic;
    using System.Net.Http;
    using global::System.Text;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using Newtonsoft.Json;
    using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
    using System.Net;
    #endregion

    /// <summary>
    /// Creates a ticket with the Valuemation REST-API
    /// </summary>
    [CustomDescription("Create a ticket via the Valuemation REST-API")]
    [ActivityTreePath("Flowster Solutions/ITSM/USU Valuemation/Generic")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayNameAttribute("Create Ticket")]
    [Designer(typeof(CreateTicketDesigner))]
    public sealed class CreateTicket : RALVIDORActivityBase
    {

        /// <summary>
        /// Sent as the service field of every request. The Default constants fix the ticket class,
        /// type and status, because no property lets a workflow change them.
        /// </summary>
        const string Service ="CreateObject";
        const string ServiceUrlForValueMation = "/vmweb/services/api/execwf";
        /// <summary>
        /// Header name attached to the request body whichever System the token names. Its value is
        /// always ServiceUrlForValueMation.
        /// </summary>
        const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        const string SystemValuemation = "Valuemation";
        const string SystemOrchestra = "Orchestra";
        const string DefaultTicketClass= "Incident";
        const string DefaultTicketType = "Disturbance";
        const string DefaultTicketStatus = "IN_CRE";

        public CreateTicket()
            : base()
        {
        }

        #region Properties

        /// <summary>
        /// Token of the user to authenticate
        /// </summary>
        [Description("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Token { get; set; }

        /// <summary>
        /// Short text of the ticket to create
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
        /// Description of the ticket to create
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
        /// Systemname of the affected system
        /// </summary>
        [Description("Name of the affected system")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }
        /// <summary>
        /// Persona that created the ticket in USU
        /// </summary>
        [Description("Persona that created the ticket")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("RequestedBy")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestedBy { get; set; }

        /// <summary>
        /// Output of the activity
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary with the following keys: 'SCORE', 'TICKETID', 'TICKETNO', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Dictionary<string,string>> Output { get; set; }
        #endregion
        #region Private Methods

        /// <summary>
        /// Execute the creation of the ticket
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes. Any other value skips the
            // whole activity, so Output is never set.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The cast assumes Token holds the object GetToken produced. Another type
                    // throws InvalidCastException, and a null token throws NullReferenceException
                    // on the next line. Both are handled by the outer catch.
                    USUValuemationToken token = (USUValuemationToken)Token.Get(context);
                    // The credential fields come from the token. GetToken copies Token from its
                    // HTTP reply and ClientId and AccessToken from its own inputs.
                    TicketRequest newTicket = new TicketRequest()
                    {
                        token = token.Token,
                        client=token.ClientId,
                        service = Service,
                        accessToken = token.AccessToken
                    };
                    // The @ prefix is needed because params is a C# keyword. The optional inputs
                    // fall back to empty strings so the ticket never carries null for them. Short
                    // text and description are passed through unchanged.
                    newTicket.@params = new Ticket
                    {
                        ticketclass = DefaultTicketClass,
                        tickettype = DefaultTicketType,
                        status = DefaultTicketStatus,
                        tckShorttext = TicketShortText.Get(context),
                        description = TicketDescription.Get(context),
                        systemname = Systemname.Get(context)??string.Empty,
                        persnoReqBy = RequestedBy.Get(context)??string.Empty
                    };
                    Uri _url;
                    if(token.System==SystemValuemation)
                    {
                        _url = new Uri(token.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        // Any other System value posts to the stored URL unchanged. An invalid or
                        // relative string makes the Uri constructor throw UriFormatException.
                        _url = new Uri(token.Url);
                    }
                    
                    var content = new StringContent(newTicket.SerializeToJson(), global::System.Text.Encoding.UTF8, "application/json");
                    // The service path travels in this header in both modes, including when it is
                    // already part of the URL.
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation);
                    var _responseContent = string.Empty;
                    HttpStatusCode _statusCode;
                    Dictionary<string, string> _returnDictionary;
                    using (var _client = new HttpClient())
                    {
                        // Execute is synchronous, so the async calls are blocked on. A non-success
                        // status does not throw here; it is handled below through the status code.
                        var _response = _client.PostAsync(_url, content).GetAwaiter().GetResult();
                        _responseContent = _response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        // The status and body are copied out before the using block disposes the
                        // client and its response.
                        _statusCode = _response.StatusCode;
                    }

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Statuscode", _statusCode.ToString(), context);
                        TrackData("Result", _responseContent ?? string.Empty, context);
                    }
                    // Starts empty so that a non-200 status or a blank body still sets Output, to
                    // a dictionary with no keys.
                    _returnDictionary = new Dictionary<string, string>();
                    if(_statusCode==HttpStatusCode.OK&&!string.IsNullOrWhiteSpace(_responseContent))
                    {
                        try
                        {
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Status", "Attempting to parse result into ticket", context);
                            }
                            _returnDictionary = new Dictionary<string, string>();
                            // If data is absent, reading its fields throws NullReferenceException.
                            // That exception, like a deserialization error, sends control to the
                            // message-parsing fallback.
                            var _result = new TicketResult().DeserializeFromJson(_responseContent);
                            _returnDictionary.Add("SCORE", _result.score);
                            _returnDictionary.Add("TICKETID", _result.data.id);
                            _returnDictionary.Add("TICKETNO", _result.data.ticketno);
                            _returnDictionary.Add("ID", _result.id);
                            // MESSAGEID is added as empty so that a parsed ticket always yields
                            // all five keys.
                            _returnDictionary.Add("MESSAGEID", string.Empty);
                        }
                        catch(Exception ex)
                        {
                            if (TrackOutputs == YesNo.Yes.ToString())
                            {
                                TrackData("Exception occured: "+ex.Message, "Attempting to parse result into message", context);
                            }
                            // A fresh dictionary drops any keys the failed attempt had already
                            // added, such as SCORE. Without it, the next Add would throw a
                            // duplicate-key ArgumentException. If this second parse also fails,
                            // the exception reaches the outer catch.
                            _returnDictionary = new Dictionary<string, string>();
                            var _result = new ValuemationResponseMessage().DeserializeFromJson(_responseContent);
                            _returnDictionary.Add("SCORE", _result.score);
                            _returnDictionary.Add("TICKETID", string.Empty);
                            _returnDictionary.Add("TICKETNO", string.Empty);
                            _returnDictionary.Add("ID", _result.id);
                            _returnDictionary.Add("MESSAGEID", _result.message.messageId);
                        }
                    }
                    
                    // Reached for every response, including non-200 ones, which set an empty
                    // dictionary.
                    Output.Set(context, _returnDictionary);

                    
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output", _responseContent, context);
                    }
                }
                catch (Exception ex)
                {
                    // InnerException.ToString adds the inner exception's type and stack trace to
                    // the message.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is logged under an empty key whatever TrackOutputs is set to.
                    TrackData("", errorMessage, context);

                    // Otherwise the exception is swallowed, the workflow continues and Output
                    // stays unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion
    }
}
