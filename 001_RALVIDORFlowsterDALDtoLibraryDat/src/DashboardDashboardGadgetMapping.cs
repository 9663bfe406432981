namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class DashboardDashboardGadgetMapping
    {
        public int Id { get; set; }
        public int IdDashboard { get; set; }
        public int IdGadget { get; set; }
    }
}
