/*
 * Carries one item to import: its target folder by name and id, an Overwrite flag, and its value
 * and type as strings.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class GVImportModel
    {
        public string Name { get; set; }
        public string FolderName { get; set; }
        public int FolderId { get; set; }

        public bool Overwrite { get; set; }
        public string Attributes { get; set; }


        public string Description { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }
}
