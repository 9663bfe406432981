namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServicePortalSetting
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public int IdServicePortal { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public ServicePortal ServicePortal { get; set; }
    }
}
