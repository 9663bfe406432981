/*
 * Defines the tree-node model and the JSAttribute flags for a node's selected, loaded, disabled
 * and opened state. ItemViewModelTree picks its Icon path from NodeType, compared after ToLower,
 * and HasDistinctIcon matters only for admin groups. Subclasses may override Icon to return a
 * fixed path. Children nests nodes of the same type to build the tree.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class JSAttribute
    {
        public bool Selected { get; set; }
        public bool Loaded { get; set; }
        public bool Disabled { get; set; }
        public bool Opened { get; set; }
    }

    public class ItemViewModelTree
    {
        /// <summary>
        /// Public field that both constructors leave null.
        /// </summary>
        public JSAttribute State;
        public virtual string Id { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string DisplayName { get; set; }
        public virtual bool IsRoot { get; set; }
        public virtual string NodeDescription { get; set; }
        public virtual string Text { get; set; }
        public virtual List<ItemViewModelTree> Children { get; set; }

        public bool HasDistinctIcon { get; set; }

        public virtual string Icon {
            get
            {
                // NodeType must be set before Icon is read, since ToLower on a null NodeType
                // throws. Example: "AdGroup" lowers to "adgroup" and yields the multiple-users
                // image, while an unlisted type such as "user" falls to the default user image.
                switch (NodeType.ToLower())
                {
                    case "admingroup":
                        // HasDistinctIcon is checked only here. True gives the team image; false
                        // gives the same image as the other group types.
                        if (HasDistinctIcon)
                        {
                            return "/js/jstree/themes/default/team.png";
                        }
                        return "/js/jstree/themes/default/multiple_users.png";
                    case "adgroup":
                    case "group":
                    case "localgroup":
                        return "/js/jstree/themes/default/multiple_users.png";
                    case "usergroup":
                        return "/js/jstree/themes/default/folder.png";
                    case "timestamp":
                        return "/images/Administrator/Windows/task.png";
                    case "role":
                        return "/images/Administrator/Windows/workflow.png";
                    default:
                        return "/js/jstree/themes/default/user.png";
                }
            }
        }

        public virtual string NodeType { get; set; }

        public virtual Dictionary<string, string> CustomInfo { get; set; }

        /// <summary>
        /// Sets only IsRoot and HasDistinctIcon; hasDistinctIcon defaults to false.
        /// </summary>
        public ItemViewModelTree(bool isRoot, bool hasDistinctIcon = false)
        {
            IsRoot = isRoot;
            HasDistinctIcon = hasDistinctIcon;
        }

        /// <summary>
        /// Leaves IsRoot and HasDistinctIcon false and every reference member null.
        /// </summary>
        public ItemViewModelTree()
        {
        }
    }
}
