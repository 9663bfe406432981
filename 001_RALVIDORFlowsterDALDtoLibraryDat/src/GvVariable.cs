using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GvVariable
    {
        public GvVariable()
        {
            GvAttribute = new HashSet<GvAttribute>();
            GvGroupMapping = new HashSet<GvGroupMapping>();
            GvTimestampMapping = new HashSet<GvTimestampMapping>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string FolderName { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string FileName { get; set; }

        public ICollection<GvAttribute> GvAttribute { get; set; }
        public ICollection<GvGroupMapping> GvGroupMapping { get; set; }
        public ICollection<GvTimestampMapping> GvTimestampMapping { get; set; }
    }
}
