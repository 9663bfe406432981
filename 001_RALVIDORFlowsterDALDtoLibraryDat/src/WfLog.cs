using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfLog
    {
        public int Id { get; set; }
        public string Comments { get; set; }
        public string Data { get; set; }
        public DateTime? EndTimestamp { get; set; }
        public string ErrorMessage { get; set; }
        public int? IdApprovalDetail { get; set; }
        public int IdGroupChild { get; set; }
        public int IdInstance { get; set; }
        public int IdWfTimestamp { get; set; }
        public bool? Persisted { get; set; }
        public DateTime StartTimestamp { get; set; }
        public string Type { get; set; }
        public string WfGuid { get; set; }
        public byte[] WfOutputs { get; set; }
        public WorkflowStateEnum WorkflowStatusId { get; set; }
        public int? PendingWfId { get; set; }
        public byte[] WorkflwoStartParameters { get; set; }

        public GroupChild GroupChild { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
