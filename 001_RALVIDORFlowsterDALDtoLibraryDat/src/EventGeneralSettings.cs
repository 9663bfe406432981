namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EventGeneralSettings
    {
        public int Id { get; set; }
        public string TeamId { get; set; }
        public string ServiceToken { get; set; }
    }
}
