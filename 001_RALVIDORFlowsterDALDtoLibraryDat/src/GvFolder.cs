using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvFolder
    {
        public GvFolder()
        {
            GvFolderGroupMapping = new HashSet<GvFolderGroupMapping>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string ParentName { get; set; }

        public ICollection<GvFolderGroupMapping> GvFolderGroupMapping { get; set; }
    }
}
