namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event
{
    /// <summary>
    /// One request an event received, with the HTTP status answered and the workflow it started.
    /// Timestamp is already formatted for display.
    /// </summary>
    public class EventLogDto
    {
        public int Id { get; set; }
        public string Timestamp { get; set; }
        public int Status { get; set; }
        public string RequestInformation { get; set; }
        public string Response { get; set; }
        public int? ID_Event { get; set; }
        public int wfId { get; set; }

        public EventLogDto()
        {
        }

        public EventLogDto(int id, string timestamp, int status, string requestInformation, string response, int idEvent, int wfId)
        {
            Id = id;
            Timestamp = timestamp;
            Status = status;
            RequestInformation = requestInformation;
            Response = response;
            ID_Event = idEvent;
            this.wfId = wfId;
        }
    }
}
