/*
 * Folder node whose Icon always returns the folder image, whatever NodeType holds.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class InstanceFolderTreeItemViewModel : ItemViewModelTree
    {
        public override string Icon { get { return "/js/jstree/themes/default/folder.png"; } }
    }
}
