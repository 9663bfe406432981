/*
 * Tree node for a group member, adding domain, identity and user id to ItemViewModelTree. IsMaster
 * defaults to false, and the icon comes from the base NodeType switch.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class GroupChildTreeItemViewModel : ItemViewModelTree
    {
        public string FQDN { get; set; }
        public string Identifier { get; set; }
        public int GroupChildId { get; set; }
        public string DisplayName { get; set; }
        public bool IsMaster { get; set; } = false;
        public string Domain { get; set; }
        public int UserId { get; set; }
    }
}
