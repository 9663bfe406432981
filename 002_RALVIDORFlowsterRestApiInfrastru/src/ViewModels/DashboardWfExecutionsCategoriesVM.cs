/*
 * Builds a tree of categories, display names and versions. Each node has an id, a parent id, text,
 * an icon and children, and each subclass fixes Type and TypeEnum to its WorkflowItemType.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class DashboardWfExecutionsCategoriesVM
    {
        /// <summary>
        /// Categories starts null.
        /// </summary>
        public List<DashboardTreeCategory> Categories { get; set; }
    }

    public class DashboardTreeItem
    {
        /// <summary>
        /// Id is a string while ParentId is an int.
        /// </summary>
        public virtual string Id { get; set; }
        public virtual string Type { get; set; }
        public virtual WorkflowItemType TypeEnum { get; set; }
        public int ParentId { get; set; }
        public string Text { get; set; }
        public string Icon { get; set; }

        /// <summary>
        /// Children is typed to the base class, so any node type can sit under any other; nothing
        /// here enforces that a category holds display names and a display name holds versions.
        /// </summary>
        public virtual List<DashboardTreeItem> Children { get; set; }
    }

    public class DashboardTreeCategory : DashboardTreeItem
    {
        /// <summary>
        /// Only the getters are overridden; setting Type or TypeEnum still stores into the base
        /// property, but reads always return Category, so a set value is never seen.
        /// </summary>
        public override string Type { get { return WorkflowItemType.Category.ToString(); }}
        public override WorkflowItemType TypeEnum { get { return WorkflowItemType.Category; } }
    }

    public class DashboardTreeDisplayName : DashboardTreeItem
    {
        public override string Type { get { return WorkflowItemType.DisplayName.ToString(); } }
        public override WorkflowItemType TypeEnum { get { return WorkflowItemType.DisplayName; } }
    }

    public class DashboardTreeVersion : DashboardTreeItem
    {
        public override string Type { get { return WorkflowItemType.Version.ToString(); } }
        public override WorkflowItemType TypeEnum { get { return WorkflowItemType.Version; } }
    }
}
