using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ApprovalLog
    {
        public int Id { get; set; }
        public int ApprovalDetailId { get; set; }
        public int ApprovalType { get; set; }
        public bool? DenyAction { get; set; }
        public string DenyComment { get; set; }
        public int GroupChildId { get; set; }
        public bool IsSequential { get; set; }
        public int? NumberOfDays { get; set; }
        public int RoleId { get; set; }
        public string Status { get; set; }
        public DateTime Timestamp { get; set; }
        public int VotesForNo { get; set; }
        public int VotesForYes { get; set; }
        public Guid WfexecutionGuid { get; set; }
    }
}
