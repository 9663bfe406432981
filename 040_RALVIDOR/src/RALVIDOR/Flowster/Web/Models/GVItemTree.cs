/*
 * Item in the GV tree, placed by FolderId and FolderName, with type, file name and value as
 * strings. Icon always returns a fixed image path and ignores any value set through the base
 * setter.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class GVItemTree : GVBaseTreeItem
    {
        public override string Icon { get { return "/images/Administrator/Ribbon/db.png"; } }
        public int FolderId { get; set; }
        public string FolderName { get; set; }
        public string Type { get; set; }
        public string FileName { get; set; }
        public string Value { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }
}
