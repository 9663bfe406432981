using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WebService
    {
        public WebService()
        {
            WebServiceGroup = new HashSet<WebServiceGroup>();
            WebServiceUser = new HashSet<WebServiceUser>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public int IdWfTimestamp { get; set; }
        public int? IisId { get; set; }
        public string LocalIp { get; set; }
        public string Name { get; set; }
        public int? Port { get; set; }
        public string ServicePath { get; set; }
        public bool Status { get; set; }

        public WfTimestamp WfTimestamp { get; set; }
        public ICollection<WebServiceGroup> WebServiceGroup { get; set; }
        public ICollection<WebServiceUser> WebServiceUser { get; set; }
    }
}
