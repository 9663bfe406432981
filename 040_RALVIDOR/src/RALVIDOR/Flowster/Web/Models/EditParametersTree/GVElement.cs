/*
 * Tree nodes for the parameter editing view: GVBase holds the shared node data and its child list,
 * and each subclass pins Icon to one fixed image path.
 */
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models.EditParametersTree
{
    public class GVBase
    {
        public JSAttribute State;
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsFolder { get; set; }
        public string Text { get; set; }
        public virtual string Icon { get; set; }
        public List<GVBase> Children { get; set; }

    }

    public class GVEditItem : GVBase
    {
        /// <summary>
        /// Only the getter is overridden, so a value assigned to Icon is kept by the inherited
        /// setter but never returned; every read yields this path.
        /// </summary>
        public override string Icon { get { return "/images/Administrator/Ribbon/db.png"; } }
    }

    public class GVAttributeItem : GVBase
    {
        public override string Icon { get { return "/images/Administrator/Ribbon/attribute.png"; } }
    }

    public class GVFolderEdit : GVBase
    {

        public override string Icon { get { return "/js/jstree/themes/default/folder.png"; } }

    }
}
