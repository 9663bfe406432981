using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// A version of a workflow display name: the level between WorkflowDisplayName (Parent) and
    /// its WorkflowTimestamps. IsReference like its neighbours, since timestamps point back to it.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class WorkflowVersion
    {
        [DataMember]
        public WorkflowDisplayName Parent { get; set; }

        [DataMember]
        public int ID_WorkflowVersion { get; set; }

        [DataMember]
        public string VersionName { get; set; }

        [DataMember]
        public List<WorkflowTimestamp> WorkflowTimestamps { get; set; }
    }
}
