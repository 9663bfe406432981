using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EventLogs
    {
        public int Id { get; set; }
        public DateTime UpdatedAt { get; set; }
        public int IdEvent { get; set; }
        public string UpdatedBy { get; set; }
        public string DataBody { get; set; }
        public int ResponseHttpCode { get; set; }
    }
}
