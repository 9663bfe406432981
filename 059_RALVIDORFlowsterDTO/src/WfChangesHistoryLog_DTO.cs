/*
 * Logs one change to a workflow display name, recording who made it, the operation as text, the
 * time and, when known, the workflow timestamp.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WfChangesHistoryLog_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_DisplayName { get; set; }
        /// <summary>
        /// ID_WF_Timestamp is nullable, so an entry can be logged without a specific timestamp.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Timestamp { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
        [DataMember]
        public string AdminUser { get; set; }
        [DataMember]
        public string Operation { get; set; }
    }
}
