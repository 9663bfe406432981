using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ApprovalDetail
    {
        public ApprovalDetail()
        {
            Vote = new HashSet<Vote>();
        }

        public int Id { get; set; }
        public string Comments { get; set; }
        public DateTime? ExecutedAt { get; set; }
        public int IdGroupChildSubmittedBy { get; set; }
        public int IdWfTimestamp { get; set; }
        public string Status { get; set; }
        public DateTime SubmittedAt { get; set; }
        public string SubmitterEmail { get; set; }

        public ApprovalMapping ApprovalMapping { get; set; }
        public ICollection<Vote> Vote { get; set; }
    }
}
