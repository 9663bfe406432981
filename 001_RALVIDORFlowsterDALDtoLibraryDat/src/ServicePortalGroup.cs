namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServicePortalGroup
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdServicePortal { get; set; }

        public Group Group { get; set; }
        public ServicePortal ServicePortal { get; set; }
    }
}
