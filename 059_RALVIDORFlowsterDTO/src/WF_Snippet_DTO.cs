/*
 * Links a snippet id to a timestamp id, using plain ids and no object references.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Snippet_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_Timestamp { get; set; }
        [DataMember]
        public int ID_Snippet { get; set; }
    }
}
