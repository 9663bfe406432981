using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Agent
    {
        public Agent()
        {
            AgentSetting = new HashSet<AgentSetting>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Hash { get; set; }
        public int? IdServicePortal { get; set; }
        public string Name { get; set; }

        public ServicePortal ServicePortal { get; set; }
        public ICollection<AgentSetting> AgentSetting { get; set; }
    }
}
