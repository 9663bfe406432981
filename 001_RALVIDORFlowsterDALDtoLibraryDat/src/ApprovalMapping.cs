using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ApprovalMapping
    {
        public ApprovalMapping()
        {
            ApprovalDetail = new HashSet<ApprovalDetail>();
        }

        public int IdWfTimestampAction { get; set; }
        public int DaysValid { get; set; }
        public int Id { get; set; }
        public int IdWfTimestampApproval { get; set; }

        public ICollection<ApprovalDetail> ApprovalDetail { get; set; }
        public WfTimestamp WfTimestampAction { get; set; }
        public WfTimestamp WfTimestampApproval { get; set; }
    }
}
