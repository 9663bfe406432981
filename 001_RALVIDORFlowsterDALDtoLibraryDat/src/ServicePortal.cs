using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ServicePortal
    {
        public ServicePortal()
        {
            Agent = new HashSet<Agent>();
            ServicePortalFeature = new HashSet<ServicePortalFeature>();
            ServicePortalGroup = new HashSet<ServicePortalGroup>();
            ServicePortalSetting = new HashSet<ServicePortalSetting>();
            ServicePortalUser = new HashSet<ServicePortalUser>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Hash { get; set; }
        public byte[] Image { get; set; }
        public bool? IsShown { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }

        public ICollection<Agent> Agent { get; set; }
        public ICollection<ServicePortalFeature> ServicePortalFeature { get; set; }
        public ICollection<ServicePortalGroup> ServicePortalGroup { get; set; }
        public ICollection<ServicePortalSetting> ServicePortalSetting { get; set; }
        public ICollection<ServicePortalUser> ServicePortalUser { get; set; }
    }
}
