/*
 * Defines a WF4 workflow activity that creates a ticket through a REST endpoint: when the
 * activity's Enabled setting is Yes, Execute reads the token object and the ticket arguments,
 * builds an IncidentRequest wrapping an Incident, posts it as UTF-8 JSON, and writes a dictionary
 * of result values to Output. The target URI depends on the token's System value: the service path
 * is appended to the token Url only for SystemValuemation, otherwise the Url is used as is and the
 * path travels in a content header. A successful body is parsed first as IncidentResponse and, if
 * that throws, as ValuemationResponseMessage. Failures are tracked, and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.USU.Designers;
using RALVIDOR.Flowster.ActivityLibrary.USU.Classes;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.USU.Activities
{
    /// <summary>
    /// Models a .NET activity for use with WF4.
    /// </summary>
    [CustomDescriptionAttribute("Create an incident via the Valuemation REST-API")]
    [ActivityTreePathAttribute("Flowster Solutions/ITSM/USU Valuemation")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [DisplayName("Create Incident")]
    [Designer(typeof(CreateIncidentDesigner))]
    public sealed class CreateIncident : RALVIDORActivityBase
    {
        /// <summary>
        /// Value placed in the request's service field on every call.
        /// </summary>
        const string Service = "CreateIncident";
        const string ServiceUrlForValueMation = "/vmweb/services/api/execwf"; //service url exists, because valuemation is called over forwarder, when the activity is executed on a connector or agent
        /// <summary>
        /// Name of the content header that carries ServiceUrlForValueMation on every request,
        /// whichever branch built the URI.
        /// </summary>
        const string ServiceUrlHeaderForOrchestra = "vm_base_URL";
        const string SystemValuemation = "Valuemation";
        const string SystemOrchestra = "Orchestra";
        /// <summary>
        /// Fixed ticket class and initial status written into every Incident; of these header
        /// fields only the ticket type comes from the designer.
        /// </summary>
        const string DefaultTicketClass = "Incident";
        const string DefaultIncidentStatus = "IN_CRE";

        public CreateIncident()
        {
        }

        #region in arguments

        /// <summary>
        /// Must hold a USUValuemationToken at run time. Execute casts the object directly, so
        /// another type throws InvalidCastException and a null value fails when its Token is read;
        /// both end in the outer catch.
        /// </summary>
        [DescriptionAttribute("Token of the authenticated user. You will get the Object by using the Activity Get Token.")]
        [CategoryAttribute("Parameters")]
        [RequiredArgumentAttribute]
        [BrowsableAttribute(true)]
        [DisplayName("Authentification Token")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Token { get; set; }

        [DescriptionAttribute("Type of the Tickete")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Ticket Type")]
        [ShowDropDown(true)]
        [RequiredArgumentAttribute]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ValuemationTicketTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TicketType { get; set; }

        /// <summary>
        /// Copied unchanged into tckShorttext; unlike Systemname and RequestedBy it is not replaced
        /// by an empty string when null.
        /// </summary>
        [DescriptionAttribute("Short text of the incident you want to create")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [RequiredArgumentAttribute]
        [DisplayName("TicketShortText")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TicketShortText { get; set; }

        [DescriptionAttribute("Description of the incident you want to create")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [RequiredArgumentAttribute]
        [DisplayName("TicketDescription")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TicketDescription { get; set; }

        /// <summary>
        /// Sent in the Incident's persnoReqBy field, with null replaced by an empty string.
        /// </summary>
        [DescriptionAttribute("Persona that created the ticket")]
        [CategoryAttribute("Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("RequestedBy")]
        [RequiredArgumentAttribute]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RequestedBy { get; set; }

        /// <summary>
        /// Optional; Execute sends an empty string in systemname when it is unset.
        /// </summary>
        [DescriptionAttribute("Name of the affected system or systemId")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Systemname")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Systemname { get; set; }

        [DescriptionAttribute("Ticket Priority 1-5")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Priority")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Priority { get; set; }

        [DescriptionAttribute("Callmedia System")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Callmedia")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Callmedia { get; set; }

        [DescriptionAttribute("Category / CategoryId")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Category")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Category { get; set; }

        [DescriptionAttribute("Category Parent / Category Parent Id")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Category Parent")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CategoryParent { get; set; }

        [DescriptionAttribute("Impact / Impact Id")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Impact")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Impact { get; set; }

        [DescriptionAttribute("Ticket Server Parameter / Parameter Id")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Ticket Server Parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TckServParam { get; set; }

        [DescriptionAttribute("Statement Type / Statement Type Id")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Statement Type")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> StatementType { get; set; }

        [DescriptionAttribute("personId or persNo")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Affected Person")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PersnoAffected { get; set; }

        [DescriptionAttribute("personId or persNo")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Person Req. by")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> persnoReqBy { get; set; }

        [DescriptionAttribute("Date Reported Format yyy-MM-ddTHH:mm:ss (2016-11-19T17:14:34.131Z)")]
        [CategoryAttribute("Optional Parameters")]
        [BrowsableAttribute(true)]
        [DisplayName("Date Reported")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> dateReportedy { get; set; }


        #endregion in arguments

        #region out arguments

        /// <summary>
        /// Set only when the request completes without an exception. A non-OK status or blank body
        /// yields an empty dictionary, not one holding the five keys with empty values.
        /// </summary>
        [CategoryAttribute("Read-Only Output")]
        [DisplayName("Output")]
        [DescriptionAttribute("Outputs a dictionary with the following keys: 'SCORE', 'TICKETID', 'TICKETNO', 'ID', 'MESSAGEID' and corresponding values. Values can be empty if not returned from the API or an error occured.")]
        [BrowsableAttribute(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Dictionary<String, String>> Output { get; set; }

        /// <summary>
        /// Runs synchronously on the workflow thread and blocks on the HTTP call. When Enabled is
        /// not Yes it returns at once and leaves Output untouched.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are strings compared with the text of
            // YesNo.Yes, so any other value, null included, acts as No.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var usuVmToken = (USUValuemationToken)Token.Get(context);
                    // The token's credentials sit at the top level of the request, while the
                    // ticket fields are nested under @params, which needs the verbatim identifier
                    // because params is a C# keyword.
                    var newIncident = new IncidentRequest
                    {
                        token = usuVmToken.Token,
                        client = usuVmToken.ClientId,
                        service = Service,
                        accessToken = usuVmToken.AccessToken
                    };
                    newIncident.@params = new Incident
                    {
                        ticketclass = DefaultTicketClass,
                        tickettype = TicketType.Get(context),
                        status = DefaultIncidentStatus,
                        tckShorttext = TicketShortText.Get(context),
                        description = this.TicketDescription.Get(context),
                        systemname = Systemname.Get(context) ?? string.Empty,
                        persnoReqBy = this.RequestedBy.Get(context) ?? string.Empty,
                    };

                    //create uri for direct call or via forwarder
                    Uri uri;
                    //call based on type
                    if (usuVmToken.System == SystemValuemation)
                    {
                        //valuemation
                        uri = new Uri(usuVmToken.Url + ServiceUrlForValueMation);
                    }
                    else
                    {
                        // For any other System value, null included, the token Url is taken as the
                        // full endpoint. With SystemValuemation, a Url of X becomes
                        // X/vmweb/services/api/execwf. A Url that is not absolute makes the Uri
                        // constructor throw, which ends in the outer catch.
                        uri = new Uri(usuVmToken.Url);
                    }

                    // The body is whatever SerializeToJson produces for the whole request, sent as
                    // application/json with a UTF-8 charset.
                    var content = new StringContent(newIncident.SerializeToJson(), System.Text.Encoding.UTF8, "application/json");
                    content.Headers.Add(ServiceUrlHeaderForOrchestra, ServiceUrlForValueMation); //ServiceUrlForValueMation is overwritten by orchestra/connector, because the url param will overwrite the uri
                    var restRespMessage = string.Empty;
                    HttpStatusCode respStatusCode;
                    // A new HttpClient is created and disposed on each execution; the status and
                    // body are copied into locals first so they stay usable after the block.
                    using (var client = new HttpClient())
                    {
                        // Any status code is accepted here. PostAsync throws only for transport
                        // failures such as an unreachable host or a timeout, and those go to the
                        // outer catch.
                        var restResp = client.PostAsync(uri, content).GetAwaiter().GetResult();
                        restRespMessage = restResp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                        respStatusCode = restResp.StatusCode;
                    }
                    //track output if desired
                    if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Status and raw body are tracked before parsing, so they are recorded
                        // even when parsing later fails.
                        this.TrackData("Statuscode", respStatusCode.ToString(), context);
                        this.TrackData("Result", restRespMessage ?? string.Empty, context);
                    }

                    //parse output
                    var output = new Dictionary<string, string>();
                    // Only a 200 response with a non-blank body is parsed. Any other status, for
                    // example 201 or 500, leaves output as the empty dictionary.
                    if (respStatusCode == HttpStatusCode.OK && !string.IsNullOrWhiteSpace(restRespMessage))
                    {
                        try
                        {

                            if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("Status", $"Attempting to parse result into ticket", context);
                            }
                            output = new Dictionary<string, string>();
                            // If the body does not fit IncidentResponse, or its data is null, the
                            // exception thrown here or in the Add calls below switches to the
                            // message parse.
                            var getTicketTokenResponse = new IncidentResponse().DeserializeFromJson(restRespMessage);
                            output.Add("SCORE", getTicketTokenResponse.score);
                            output.Add("TICKETID", getTicketTokenResponse.data.id);
                            output.Add("TICKETNO", getTicketTokenResponse.data.ticketno);
                            output.Add("ID", getTicketTokenResponse.id);
                            // MESSAGEID is added empty so all five keys exist after a successful
                            // ticket parse.
                            output.Add("MESSAGEID", string.Empty);
                        }
                        catch (Exception ex)
                        {
                            if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                // The exception message is passed as the tracking key, and the
                                // next step as the value.
                                this.TrackData($"Exception occured: {ex.Message}", $"Attempting to parse result into message", context);
                            }

                            //error response while parsing ticket -> try to parse message
                            // (the ticket parse may have added SCORE before it failed)
                            output = new Dictionary<string, string>();
                            // A body that fits neither shape throws again here. That exception is
                            // not caught locally, so it reaches the outer catch and Output stays
                            // unset.
                            var getTicketTokenResponse = new ValuemationResponseMessage().DeserializeFromJson(restRespMessage);
                            output.Add("SCORE", getTicketTokenResponse.score);
                            output.Add("TICKETID", string.Empty);
                            output.Add("TICKETNO", string.Empty);
                            output.Add("ID", getTicketTokenResponse.id);
                            // A null message makes reading messageId throw, which the outer catch
                            // handles.
                            output.Add("MESSAGEID", getTicketTokenResponse.message.messageId);
                        }
                    }

                    // Reached with an empty dictionary when nothing was parsed, so every path that
                    // gets this far assigns Output.
                    Output.Set(context, output);

                    if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The raw body is tracked again under Output, separately from the earlier
                        // Result entry.
                        this.TrackData("Output", restRespMessage, context);
                    }
                }
                catch (Exception e)
                {
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The message quotes e.Message and, when an inner exception exists, adds its
                    // full ToString text on a new line, inner stack trace included.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    // Errors are tracked regardless of TrackOutputs, under an empty key.
                    this.TrackData("", msg, context);

                    // If StopOnError is TRUE, then stop and throw the error to the higher LEVEL
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception carries only the composed text, so the original
                        // exception type is not kept. When StopOnError is not Yes the error ends
                        // here and the workflow continues with Output unset.
                        throw new System.Exception(msg);
                    }
                }
            }
        }

        #endregion out arguments
    }
}
