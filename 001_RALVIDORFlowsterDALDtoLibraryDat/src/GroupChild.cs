using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GroupChild
    {
        public GroupChild()
        {
            GroupChildMapping = new HashSet<GroupChildMapping>();
            RoleUser = new HashSet<RoleUser>();
            ServicePortalUser = new HashSet<ServicePortalUser>();
            TrafficLog = new HashSet<TrafficLog>();
            Vote = new HashSet<Vote>();
            WebServiceUser = new HashSet<WebServiceUser>();
            WfCheckout = new HashSet<WfCheckout>();
            WfLog = new HashSet<WfLog>();
            WfSchedule = new HashSet<WfSchedule>();
            WfTrackingItem = new HashSet<WfTrackingItem>();
            WfUser = new HashSet<WfUser>();
        }

        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Domain { get; set; }
        public int? IdGroupChildType { get; set; }
        public string Identifier { get; set; }
        public string ExternalId { get; set; }
        public bool? IsExternalUser { get; set; }
        public int? ProviderId { get; set; }
        public string Username { get; set; }
        public string ExternalDomain { get; set; }
        public int? IdCustomUser { get; set; }
        public bool? IsCustomUser { get; set; }

        public GroupChildType GroupChildType { get; set; }
        public ICollection<GroupChildMapping> GroupChildMapping { get; set; }
        public ICollection<RoleUser> RoleUser { get; set; }
        public ICollection<ServicePortalUser> ServicePortalUser { get; set; }
        public ICollection<TrafficLog> TrafficLog { get; set; }
        public ICollection<Vote> Vote { get; set; }
        public ICollection<WebServiceUser> WebServiceUser { get; set; }
        public ICollection<WfCheckout> WfCheckout { get; set; }
        public ICollection<WfLog> WfLog { get; set; }
        public ICollection<WfSchedule> WfSchedule { get; set; }
        public ICollection<WfTrackingItem> WfTrackingItem { get; set; }
        public ICollection<WfUser> WfUser { get; set; }
    }
}
