namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DashboardGroupChildMapping
    {
        public int Id { get; set; }
        public int IdDashboard { get; set; }
        public int IdGroupChild { get; set; }
    }
}
