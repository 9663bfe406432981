/*
 * Workflow version linking a WorkflowDisplayNameOld parent to its WorkflowTimestampOld children.
 * WorkflowTimestamps starts as an empty list, and IsReference = true keeps the parent
 * back-reference from looping during serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class WorkflowVersionOld
    {
        [DataMember]
        public int ID_WorkflowVersion { get; set; }
        [DataMember]
        public WorkflowDisplayNameOld Parent { get; set; }
        [DataMember]
        public string VersionName { get; set; }
        [DataMember]
        public List<WorkflowTimestampOld> WorkflowTimestamps { get; set; } = new List<WorkflowTimestampOld>();
    }
}
