namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Events
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public int IdAuthentication { get; set; }
        public int IdEventType { get; set; }
        public int IdentityProvider { get; set; }
        public string EndpointUrl { get; set; }
    }
}
