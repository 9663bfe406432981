namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServicePortalUser
    {
        public int Id { get; set; }
        public int IdGroupChild { get; set; }
        public int IdServicePortal { get; set; }
        public string RestApitoken { get; set; }

        public GroupChild GroupChild { get; set; }
        public ServicePortal ServicePortal { get; set; }
    }
}
