using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// The name a workflow is shown under in its category (WfDisplayName row), with its versions.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class WorkflowDisplayNameDto
    {
        [DataMember]
        public WorkflowCategoryDto Parent { get; set; }

        [DataMember]
        public int IdWorkflowDisplayName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public List<WorkflowVersionDto> WorkflowVersions { get; set; }

        [DataMember]
        public List<WfDisplayNameTranslation> WfDisplayNameTranslations { get; set; }

        [DataMember]
        public bool? HasLocalLogging { get; set; }

        public WorkflowDisplayNameDto()
        {
            WorkflowVersions = new List<WorkflowVersionDto>();
        }

        /// <summary>
        /// Versions are not loaded; Parent is set when the category is loaded.
        /// </summary>
        public WorkflowDisplayNameDto(WfDisplayName wfDisplayName) : this(wfDisplayName, false)
        {
        }

        public WorkflowDisplayNameDto(WfDisplayName wfDisplayName, bool loadVersions)
            : this(wfDisplayName, wfDisplayName.Category, loadVersions)
        {
        }

        /// <summary>
        /// With loadVersions, the loaded versions are added with their timestamps and point back to
        /// this instance as their Parent.
        /// </summary>
        public WorkflowDisplayNameDto(WfDisplayName wfDisplayName, Category wfCategory, bool loadVersions) : this()
        {
            if (wfCategory != null)
            {
                Parent = new WorkflowCategoryDto(wfCategory);
            }
            IdWorkflowDisplayName = wfDisplayName.Id;
            DisplayName = wfDisplayName.DisplayName;
            OrderIndex = wfDisplayName.OrderIndex.GetValueOrDefault();
            HasLocalLogging = wfDisplayName.HasLocalLogging;
            if (loadVersions && wfDisplayName.WfVersion != null)
            {
                WorkflowVersions = wfDisplayName.WfVersion.Select(x =>
                {
                    var version = new WorkflowVersionDto(x, true);
                    version.Parent = this;
                    return version;
                }).ToList();
            }
        }

        /// <summary>
        /// Parent must be set: the new row goes into its category.
        /// </summary>
        public WfDisplayName ToDatabase()
        {
            return new WfDisplayName
            {
                DisplayName = DisplayName,
                OrderIndex = OrderIndex,
                IdCategory = Parent.IdCategory
            };
        }
    }
}
