namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ActivityApprovalRole
    {
        public int Id { get; set; }
        public bool? ApproveByAll { get; set; }
        public bool ContinueExecution { get; set; }
        public int? Delay { get; set; }
        public string EscalationUsers { get; set; }
        public bool? SequentialApproval { get; set; }
        public string Users { get; set; }
    }
}
