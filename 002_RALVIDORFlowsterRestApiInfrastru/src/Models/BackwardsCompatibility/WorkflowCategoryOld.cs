/*
 * One node of the workflow category tree: a category holds subcategories of its own type plus
 * workflow display names, and each display name points back to it through Parent. IsReference =
 * true makes data-contract serialization keep object identity, so these back-references are
 * written as references instead of looping. Both lists have no initializer and stay null unless
 * set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class WorkflowCategoryOld
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int ID_Category { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public bool IsReadOnly { get; set; }
        [DataMember]
        public bool IsSnippetCategory { get; set; }
        [DataMember]
        public int Level { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
        [DataMember]
        public int ParentID { get; set; }
        [DataMember]
        public List<WorkflowCategoryOld> WorkflowSubCategories { get; set; }
        [DataMember]
        public List<WorkflowDisplayNameOld> WorkflowsDisplayName { get; set; }
    }
}
