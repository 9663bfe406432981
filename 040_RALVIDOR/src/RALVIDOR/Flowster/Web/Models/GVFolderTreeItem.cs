/*
 * Folder node in the GV tree that holds child items and admin group ids. Its Icon always returns
 * the folder image, even after a value is set through the base setter.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class GVFolderTreeItem : GVBaseTreeItem
    {
        public override string Icon { get { return "/js/jstree/themes/default/folder.png"; } }
        public int ParentId { get; set; }
        public string ParentName { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
        public List<GVBaseTreeItem> Children { get; set; }
    }
}
