using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class PersistanceLogs
    {
        public long Id { get; set; }
        public DateTime? EndExecution { get; set; }
        public DateTime? StartExecution { get; set; }
        public string Status { get; set; }
        public int UserId { get; set; }
        public string WorkflowGuid { get; set; }
    }
}
