/*
 * Workflow display name that sits between a WorkflowCategoryOld parent and its WorkflowVersionOld
 * children. Unlike the category's lists, WorkflowVersions starts as an empty list, so versions can
 * be added without a null check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class WorkflowDisplayNameOld
    {
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public int ID_WorkflowDisplayName { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
        [DataMember]
        public WorkflowCategoryOld Parent { get; set; }
        [DataMember]
        public List<WorkflowVersionOld> WorkflowVersions { get; set; } = new List<WorkflowVersionOld>();
    }
}
