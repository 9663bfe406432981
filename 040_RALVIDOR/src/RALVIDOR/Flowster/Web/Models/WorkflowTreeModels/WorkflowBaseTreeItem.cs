/*
 * Defines the node types of the workflow tree: category, display name, info element, timestamp and
 * version. Each subclass fixes its Type to one WorkflowItemType and adds a letter prefix to the
 * stored Id, so nodes of different kinds with the same numeric id read back as distinct node ids.
 * TypeValue gives the type name as text. Some subclasses override Icon with a fixed or computed
 * path, while the rest use the settable base value.
 */
#region Usings

using System.Collections.Generic;
using System.Data.SqlTypes;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

#endregion

namespace RALVIDOR.Flowster.Web.Models.WorkflowTreeModels
{
    public class WorkflowBaseTreeItem
    {
        public virtual string Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Reads the virtual Type, so a category item reports "Category" even though its override
        /// has no setter.
        /// </summary>
        public string TypeValue { get { return Type.ToString(); } }
        /// <summary>
        /// Subclasses override only the getter, so the inherited setter still writes a base value
        /// that their getter ignores.
        /// </summary>
        public virtual WorkflowItemType Type { get; set; }
        public JSAttribute State { get; set; }
        public string Text { get; set; }
        public virtual string Icon { get; set; }
        public virtual List<WorkflowBaseTreeItem> Children { get; set; }
        public virtual int OrderIndex { get; set; } = 0;
    }

    public class WorkflowCategoryTreeItem : WorkflowBaseTreeItem
    {
        public override WorkflowItemType Type
        {
            get { return WorkflowItemType.Category; }
        }

        public bool IsSnippet { get; set; }

        /// <summary>
        /// Declared without override, this hides the base OrderIndex. Code that holds a
        /// WorkflowBaseTreeItem reference reads the base value, not this one.
        /// </summary>
        public int OrderIndex { get; set; }

        public override string Id
        {
            // The prefix is added on every read. Setting "7" reads back as "c_7", and writing that
            // value back would give "c_c_7".
            get { return "c_" + base.Id; }
        }
    }

    public class WorkflowDisplayNameTreeItem : WorkflowBaseTreeItem
    {
        /// <summary>
        /// A default icon path that the setter can replace, which the other subclasses do not
        /// allow.
        /// </summary>
        private string icon = "/images/Administrator/Windows/workflow.png";

        public override string Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public override WorkflowItemType Type
        {
            get { return WorkflowItemType.DisplayName; }
        }

        public override string Id
        {
            get { return "d_"+ base.Id; }
        } 

        /// <summary>
        /// This override has its own storage, and because it is virtual, base-typed references see
        /// this value too.
        /// </summary>
        public override int OrderIndex { get; set; }
    }


    public class WorkflowInfoElementTreeItem : WorkflowBaseTreeItem
    {
        public override string Icon
        {
            // Built from the unprefixed base id. Id 42 gives a URL ending "infoElementId=42",
            // while Id reads "i_42".
            get { return "../AdminHome/GetInfoElementTreeImage?infoElementId=" + base.Id; }
        }

        public override WorkflowItemType Type
        {
            get { return WorkflowItemType.InfoElement; }
        }

        public override string Id
        {
            get { return "i_" + base.Id; }
        }

        public override int OrderIndex { get; set; }
        public InfoElementType InfoType { get; set; }
        public string Source { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
        public string Sandbox { get; set; }
    }

    /// <summary>
    /// Has no Icon override, so the icon is whatever is assigned to the base property.
    /// </summary>
    public class WorkflowTimestampTreeItem : WorkflowBaseTreeItem
    {
        public override WorkflowItemType Type
        {
            // Reports Version, the same as WorkflowVersionTreeItem, so the two kinds differ only
            // by their "t_" and "v_" id prefixes.
            get { return WorkflowItemType.Version; }
        }
        public override string Id
        {
            get { return "t_" + base.Id; }
        }
        public System.DateTime Timestamp { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Declared without override, this hides the base Description. Which value is read depends
        /// on the static type of the reference.
        /// </summary>
        public string Description { get; set; }

        public string Comment { get; set; }
        public string TimestampType { get; set; }
        public bool IsDefault { get; set; }
        public bool IsAutostart { get; set; }
        /// <summary>
        /// Nullable, so an unset persistence choice stays distinct from false.
        /// </summary>
        public bool? PersistableValue { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsExclusiveMode { get; set; }
        public int IdRuntimeGroup { get; set; }

        public bool IsScheduleDisabled { get; set; }
        public int ScheduleMode { get; set; }

        public bool TriggerDependencyOnEmpty { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsSnippet { get; set; }

        public bool IsTestModeEnabled { get; set; }

        public bool IsViewAllUsersVisible { get; set; }
        public bool ViewAllUsersDefaultConfig { get; set; }
        public bool IsFallback { get; set; }
        public bool FallbackDefaultConfig { get; set; }

        /// <summary>
        /// Holds raw image bytes in the model itself, while WorkflowTimestampInfo refers to a
        /// screenshot by path.
        /// </summary>
        public byte[] Screenshot { get; set; }
        public int WorkflowID { get; set; }
        public bool IsCommentVisible { get; set; }
        public bool ContainsApprovalActivity { get; set; }
        public int TrackingData { get; set; }
        public int ParameterVisibility { get; set; }
        public bool DisplayStartSummary { get; set; }
        public bool HasCheckoutUsers { get; set; }

        public string CheckoutString { get; set; }
    }

    public class WorkflowVersionTreeItem : WorkflowBaseTreeItem
    {
        public override string Icon
        {
            get { return "/images/Administrator/Windows/version.png"; }
        }

        public override WorkflowItemType Type
        {
            get { return WorkflowItemType.Version; }
        }

        public override string Id
        {
            get { return "v_" + base.Id; }
        }
    }

}
