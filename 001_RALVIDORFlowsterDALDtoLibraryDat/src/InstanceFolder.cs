using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class InstanceFolder
    {
        public InstanceFolder()
        {
            InstanceFolderMapping = new HashSet<InstanceFolderMapping>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Folder { get; set; }
        public int? ParentId { get; set; }

        public ICollection<InstanceFolderMapping> InstanceFolderMapping { get; set; }
    }
}
