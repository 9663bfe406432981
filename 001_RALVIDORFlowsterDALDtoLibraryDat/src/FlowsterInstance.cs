using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class FlowsterInstance
    {
        public FlowsterInstance()
        {
            InstanceFolderMapping = new HashSet<InstanceFolderMapping>();
        }

        public int Id { get; set; }
        public string Apiuser { get; set; }
        public string Description { get; set; }
        public string Guid { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }

        public ICollection<InstanceFolderMapping> InstanceFolderMapping { get; set; }
    }
}
