using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A workflow category (Category row) with its display names and sub-categories. ParentId -1
    /// marks a top-level category, in the DTO and in the database.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    public class WorkflowCategoryDto
    {
        [DataMember]
        public int IdCategory { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public byte[] Icon { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public int ParentId { get; set; }

        [DataMember]
        public int Level { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        [DataMember]
        public bool IsSnippetCategory { get; set; }

        [DataMember]
        public List<WorkflowDisplayNameDto> WorkflowsDisplayName { get; set; }

        [DataMember]
        public List<WorkflowCategoryDto> WorkflowSubCategories { get; set; }

        [DataMember]
        public List<CategoryTranslation> CategoryTranslations { get; set; }

        public WorkflowCategoryDto()
        {
            WorkflowsDisplayName = new List<WorkflowDisplayNameDto>();
            WorkflowSubCategories = new List<WorkflowCategoryDto>();
        }

        /// <summary>
        /// The lists start empty: display names and sub-categories are added by the caller.
        /// </summary>
        public WorkflowCategoryDto(Category category) : this()
        {
            IdCategory = category.Id;
            Name = category.Name;
            Description = category.Description;
            ParentId = category.ParentId.GetValueOrDefault(-1);
            IsReadOnly = category.IsReadOnly.GetValueOrDefault();
            IsSnippetCategory = category.IsSnippetCategory.GetValueOrDefault();
            Icon = category.Icon?.ToArray();
            OrderIndex = category.OrderIndex.GetValueOrDefault();
        }

        /// <summary>
        /// A new row: id, children and translations are not carried over.
        /// </summary>
        public Category ToDatabase()
        {
            return new Category
            {
                Name = Name,
                Description = Description,
                Icon = Icon,
                OrderIndex = OrderIndex,
                ParentId = ParentId,
                IsReadOnly = IsReadOnly,
                IsSnippetCategory = IsSnippetCategory
            };
        }
    }
}
