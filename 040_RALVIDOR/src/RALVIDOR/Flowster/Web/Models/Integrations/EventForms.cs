/*
 * Form models for event integrations: EventForm holds an event's settings, and EventLogForm holds
 * one logged call with its status, request information and response. The Display attributes look
 * up label text under the given key in the Eventing resources rather than using a literal.
 */
using RALVIDOR.Flowster.Web.Resources;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.Web.Models.Integrations
{
    public class EventForm
    {

        [Display(Name = "Name", ResourceType = typeof(Eventing))]
        public string Name { get; set; }
        [Display(Name = "Authentication", ResourceType = typeof(Eventing))]
        public int AuthenticationId { get; set; }
        public string Username { get; set; }
        public string Token { get; set; }

        [Display(Name = "HTTPMethod", ResourceType = typeof(Eventing))]
        public string HttpMethod { get; set; }

        [Display(Name = "ContentType", ResourceType = typeof(Eventing))]
        public string ContentType { get; set; }

        [Display(Name = "ResponseBehaviour", ResourceType = typeof(Eventing))]
        public string ResponseBehaviour { get; set; }

        public int WorkflowId { get; set; }

        /// <summary>
        /// Nullable, so the form can carry no event id at all, unlike WorkflowId, which falls back
        /// to 0.
        /// </summary>
        public int? EventId { get; set; }

        public int EventType { get; set; }

        public string EventGuid { get; set; }

        /// <summary>
        /// The explicit false matches the default for bool, so a new form always starts with State
        /// off.
        /// </summary>
        public bool State { get; set; } = false;

    }

    public class EventLogForm
    {
        public int LogId { get; set; }
        public string Timestamp { get; set; }
        public int Status { get; set; }
        public string RequestInformation { get; set; }
        public string Response { get; set; }
        public int EventId { get; set; }
        public int WfId { get; set; }
    }
}
