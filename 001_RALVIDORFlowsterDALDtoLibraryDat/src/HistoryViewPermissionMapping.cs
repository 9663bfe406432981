namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class HistoryViewPermissionMapping
    {
        public int Id { get; set; }
        public int IdDashboard { get; set; }
        public int IdPermission { get; set; }
        public int IdGroupChildAssigned { get; set; }
    }
}
