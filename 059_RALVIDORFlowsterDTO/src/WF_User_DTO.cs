/*
 * Links a group child to a timestamp by id and by reference; WF_Timestamp_DTO holds these links in
 * its WF_User set.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_User_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public int ID_Group_Child { get; set; }
    
        /// <summary>
        /// Both ids are plain ints and both references are nullable objects; nothing here checks
        /// that each pair matches.
        /// </summary>
        [DataMember]
        public virtual Group_Child_DTO Group_Child { get; set; }
        [DataMember]
        public virtual WF_Timestamp_DTO WF_Timestamp { get; set; }
    }
}
