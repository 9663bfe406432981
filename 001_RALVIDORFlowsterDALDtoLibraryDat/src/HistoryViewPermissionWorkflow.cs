namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class HistoryViewPermissionWorkflow
    {
        public int Id { get; set; }
        public int IdWorkflow { get; set; }
        public int IdPermission { get; set; }
        public int IdWorkflowTimestamp { get; set; }
    }
}
