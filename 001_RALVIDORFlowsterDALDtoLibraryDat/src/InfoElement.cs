using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class InfoElement
    {
        public InfoElement()
        {
            InfoElementRights = new HashSet<InfoElementRights>();
            InfoElementTranslations = new HashSet<InfoElementTranslations>();
        }

        public int Id { get; set; }
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? OrderIndex { get; set; }
        public string Sandbox { get; set; }
        public string Source { get; set; }
        public InfoElementType Type { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public byte[] Icon { get; set; }

        public Category Category { get; set; }
        public ICollection<InfoElementRights> InfoElementRights { get; set; }
        public ICollection<InfoElementTranslations> InfoElementTranslations { get; set; }
    }
}
