/*
 * Records one approval vote on a timestamp: the voter's account name and when the vote was cast.
 * It refers back to the timestamp, whose WF_Timestamp_Active_Votes set holds these records.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Timestamp_Active_Votes_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Timestamp { get; set; }
        [DataMember]
        public string VoterSAMAccount { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset vote time is sent as DateTime.MinValue and not as
        /// null.
        /// </summary>
        [DataMember]
        public System.DateTime VoteTimestamp { get; set; }
    
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
