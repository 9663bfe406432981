using System;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ActivityApprovalVote
    {
        public int Id { get; set; }
        public int IdActivityApprovalDetail { get; set; }
        public int IdGroupChild { get; set; }
        public DateTime Timestamp { get; set; }
        public string Voted { get; set; }
    }
}
