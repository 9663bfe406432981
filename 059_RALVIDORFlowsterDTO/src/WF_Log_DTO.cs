/*
 * Logs one workflow run: its GUID string, input data, start and optional end time, the group child
 * that started it, the workflow timestamp and instance ids, packed outputs, and nullable flags for
 * mail notification and persistence.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Log_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string WF_Guid { get; set; }
        [DataMember]
        public string Data { get; set; }
        [DataMember]
        public System.DateTime Start_Timestamp { get; set; }
        /// <summary>
        /// End_Timestamp is nullable while Start_Timestamp is not, so a run can be logged before it
        /// ends.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> End_Timestamp { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public string Type { get; set; }
        /// <summary>
        /// ID_Approval_Detail is nullable, so a log entry need not belong to an approval.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_Approval_Detail { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public int ID_Instance { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        /// <summary>
        /// Outputs travel as an opaque byte array; this class does not define how they are packed.
        /// </summary>
        [DataMember]
        public byte[] WF_Outputs { get; set; }
        [DataMember]
        public Nullable<bool> NotifiedByMail { get; set; }
        [DataMember]
        public Nullable<bool> NotifiedByMailForExpired { get; set; }
        [DataMember]
        public Nullable<bool> Persisted { get; set; }

        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
