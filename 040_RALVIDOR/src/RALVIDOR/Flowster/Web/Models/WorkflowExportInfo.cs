/*
 * Builds an export description of a workflow from its database objects, following timestamp,
 * version, display name and category through each Dto's Parent. Each Dto constructor copies names
 * and flags, then resets the Id and parent id of every translation to 0 before keeping the list,
 * so the exported translations carry no keys of the source rows. These resets change the Dto's own
 * translation objects in place, because the same list is kept rather than copied. The
 * parameterless constructors leave everything unset so an instance can be created empty and filled
 * through setters.
 */
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.Web.Models
{
    public class WorkflowExportInfo
    {
        public string FileName { get; set; }
        public string Description { get; set; }
        public bool IsPersistable { get; set; }
        public string Timestamp { get; set; }
        public bool IsSnippet { get; set; }
        public bool IsDefault { get; set; }
        public List<int> LinkedTimestamps { get; set; }
        public List<int> SnippetIds { get; set; }
        public bool IsScheduleDisabled { get; set; }
        public int ScheduleMode { get; set; }
        public bool IsViewAllUsersVisible { get; set; }
        public bool IsFallbackVisible { get; set; }
        public bool IsDefaultViewAllUsersVisible { get; set; }
        public bool IsDefaultFallbackVisible { get; set; }
        public bool IsCommentVisible { get; set; }
        public List<ReportingParameter> ReportingParameters { get; set; }
        public List<DAL.DtoLibrary.Database.WfTimestampTranslation> WfTimestampTranslations { get; set; }

        /// <summary>
        /// The Dto constructor does not set this, nor Timestamp, LinkedTimestamps or SnippetIds;
        /// they stay null unless assigned later.
        /// </summary>
        public List<WorkflowExportInfoCategory> AllIntermediateCategories { get; set; }
        public WorkflowExportInfoVersion Version { get; set; }

        public WorkflowExportInfo() { }

        public WorkflowExportInfo(WorkflowTimestampDto timestampDto)
        {
            this.Description = timestampDto.Description;
            this.FileName = timestampDto.Filename;
            // A null PersistableValue exports as false.
            this.IsPersistable = timestampDto.PersistableValue ?? false;
            this.IsSnippet = timestampDto.IsSnippet;
            this.IsViewAllUsersVisible = timestampDto.IsViewAllUsersVisible;
            this.IsFallbackVisible = timestampDto.IsFallbackVisible;
            this.IsDefaultViewAllUsersVisible = timestampDto.ViewAllUsersDefaultConfig;
            this.IsDefaultFallbackVisible = timestampDto.FallbackDefaultConfig;
            this.IsCommentVisible = timestampDto.IsCommentVisible;
            this.IsDefault = timestampDto.IsDefault;
            this.IsScheduleDisabled = timestampDto.IsScheduleDisabled;
            this.ScheduleMode = timestampDto.ScheduleMode;


            // Throws if WfTimestampTranslations is null; an empty list has nothing to reset.
            // Example: a translation with Id 12 and WfTimestampId 5 leaves with both set to 0.
            timestampDto.WfTimestampTranslations.ForEach(o =>
            {
                o.Id = 0;
                o.WfTimestampId = 0;
            });
            this.WfTimestampTranslations = timestampDto.WfTimestampTranslations;

            // Chains to the version, which builds the display name, which builds the category. So
            // timestampDto.Parent, and the Parent of each of those Dtos in turn, must be non-null.
            this.Version = new WorkflowExportInfoVersion(timestampDto.Parent);
        }
    }

    /// <summary>
    /// Export form of a workflow version: its name and the display name built from the version's
    /// parent.
    /// </summary>
    public class WorkflowExportInfoVersion
    {
        public string Name { get; set; }
        public WorkflowExportInfoDisplayName DisplayName { get; set; }

        public WorkflowExportInfoVersion() { }
        public WorkflowExportInfoVersion(WorkflowVersionDto versionDto)
        {
            this.Name = versionDto.VersionName;
            this.DisplayName = new WorkflowExportInfoDisplayName(versionDto.Parent);
        }
    }

    public class WorkflowExportInfoDisplayName
    {
        public string Name { get; set; }
        public List<DAL.DtoLibrary.Database.WfDisplayNameTranslation> WfDisplayNameTranslations { get; set; }
        public WorkflowExportInfoCategory Category { get; set; }

        public WorkflowExportInfoDisplayName() { }
        /// <summary>
        /// Builds Category from the Dto's parent before resetting translation keys. A null Parent
        /// or a null translation list throws.
        /// </summary>
        public WorkflowExportInfoDisplayName(WorkflowDisplayNameDto displayNameDto)
        {
            this.Name = displayNameDto.DisplayName;
            this.Category = new WorkflowExportInfoCategory(displayNameDto.Parent);
            displayNameDto.WfDisplayNameTranslations.ForEach(o =>
            {
                o.Id = 0;
                o.WfDisplayNameId = 0;
            });
            this.WfDisplayNameTranslations = displayNameDto.WfDisplayNameTranslations;
        }
    }

    public class WorkflowExportInfoCategory
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The Dto constructor leaves this null, so the category chain stops at one level.
        /// </summary>
        public WorkflowExportInfoCategory Parent { get; set; }
        public List<CategoryTranslation> CategoryTranslations { get; set; }

        public WorkflowExportInfoCategory() { }
        public WorkflowExportInfoCategory(WorkflowCategoryDto categoryDto)
        {
            this.Name = categoryDto.Name;
            this.Description = categoryDto.Description;
            // Resets Id and CategoryId to 0 on each translation, as the other export constructors
            // do for their translation lists.
            categoryDto.CategoryTranslations.ForEach(o =>
            {
                o.Id = 0;
                o.CategoryId = 0;
            });
            this.CategoryTranslations = categoryDto.CategoryTranslations;
        }
    }
}
