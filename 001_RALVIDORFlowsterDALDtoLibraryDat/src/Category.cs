using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Category
    {
        public Category()
        {
            CategoryTranslations = new HashSet<CategoryTranslation>();
            WfDisplayName = new HashSet<WfDisplayName>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public byte[] Icon { get; set; }
        public bool? IsDeleted { get; set; }
        public bool? IsReadOnly { get; set; }
        public bool? IsSnippetCategory { get; set; }
        public string Name { get; set; }
        public int? OrderIndex { get; set; }
        public int? ParentId { get; set; }

        public ICollection<CategoryTranslation> CategoryTranslations { get; set; }
        public ICollection<WfDisplayName> WfDisplayName { get; set; }
    }
}
