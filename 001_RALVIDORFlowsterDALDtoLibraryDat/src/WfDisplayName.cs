using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfDisplayName
    {
        public WfDisplayName()
        {
            WfDisplayNameTranslations = new HashSet<WfDisplayNameTranslation>();
            WfVersion = new HashSet<WfVersion>();
        }

        public int Id { get; set; }
        public string DisplayName { get; set; }
        public int IdCategory { get; set; }
        public bool? IsDeleted { get; set; }
        public int? OrderIndex { get; set; }
        public bool? HasLocalLogging { get; set; }

        public Category Category { get; set; }
        public ICollection<WfDisplayNameTranslation> WfDisplayNameTranslations { get; set; }
        public ICollection<WfVersion> WfVersion { get; set; }
    }
}
