/*
 * Defines the node shape sent to a jsTree script tree, with fields shared by every node and a
 * folder subclass whose icon path is fixed.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.ScriptTreeModels
{
    public class ScriptBaseJSTreeItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
        public JSAttribute State;
        public virtual string Icon { get; set; } 
        public List<ScriptBaseJSTreeItem> Children { get; set; }
    }

    public class ScriptFolderJSTreeItem : ScriptBaseJSTreeItem
    {
        /// <summary>
        /// Only the getter is overridden, so values written through the inherited setter never
        /// change what this returns.
        /// </summary>
        public override string Icon { get { return "/js/jstree/themes/default/scriptFolder.png"; } }
    }
}
