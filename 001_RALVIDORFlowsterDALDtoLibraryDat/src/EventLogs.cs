using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EventLogs
    {
        public int Id { get; set; }
        public DateTime UpdatedAt { get; set; }
        public int? IdEvent { get; set; }
        public string UpdatedBy { get; set; }
        public string DataBody { get; set; }
        public int ResponseHttpCode { get; set; }

        // One webhook call as the eventing service (011) logs it.
        public DateTime Timestamp { get; set; }
        public int Status { get; set; }
        public string RequestInformation { get; set; }
        public string Response { get; set; }
    }
}
