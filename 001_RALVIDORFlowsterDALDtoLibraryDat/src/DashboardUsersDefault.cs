namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DashboardUsersDefault
    {
        public int Id { get; set; }
        public int Pending { get; set; }
        public int Finished { get; set; }
        public int DashboardId { get; set; }
        public int GroupChildId { get; set; }
    }
}
