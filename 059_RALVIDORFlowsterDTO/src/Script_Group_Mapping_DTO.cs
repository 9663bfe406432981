/*
 * Carries one pairing of a script with a group as a data contract, holding both integer keys and,
 * when populated, the linked group and script objects themselves.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Script_Group_Mapping_DTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int Id_Script { get; set; }
        [DataMember]
        public int Id_GR { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual Script_DTO Script { get; set; }
    }
}
