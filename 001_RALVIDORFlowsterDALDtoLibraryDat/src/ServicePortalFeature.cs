namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServicePortalFeature
    {
        public int Id { get; set; }
        public bool Agent { get; set; }
        public bool Configuration { get; set; }
        public int IdServicePortal { get; set; }
        public bool Security { get; set; }
        public bool Setting { get; set; }
        public bool SessionOptions { get; set; }

        public ServicePortal ServicePortal { get; set; }
    }
}
