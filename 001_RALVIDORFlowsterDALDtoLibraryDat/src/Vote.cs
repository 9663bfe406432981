using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Vote
    {
        public int Id { get; set; }
        public int IdApprovalDetail { get; set; }
        public int IdGroupChild { get; set; }
        public int IdRole { get; set; }
        public string RoleVoted { get; set; }
        public DateTime Timestamp { get; set; }

        public ApprovalDetail ApprovalDetail { get; set; }
        public GroupChild GroupChild { get; set; }
    }
}
