/*
 * Records one vote cast by a group child on an approval detail, with the role id, the role name as
 * text and the time of voting.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Vote_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Approval_Detail { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
        [DataMember]
        public int ID_Role { get; set; }
        /// <summary>
        /// RoleVoted keeps the role as a string beside the numeric ID_Role, so both travel together
        /// in each vote.
        /// </summary>
        [DataMember]
        public string RoleVoted { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
        [DataMember]
        public virtual Approval_Detail_DTO Approval_Detail { get; set; }
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
    }
}
