/*
 * Tree node for an instance with connection details. Its Icon override always returns a fixed
 * image path and never consults the base NodeType switch.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class FlowsterInstanceTreeItemViewModel : ItemViewModelTree
    {
        public override string Icon { get { return "/js/jstree/themes/default/multiple_users.png"; } }
        public string URL { get; set; }
        public string APIUser { get; set; }
        public string Password { get; set; }
        public string GUID { get; set; }
    }
}
