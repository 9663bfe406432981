/*
 * Carries one pairing of a script folder with a group as a data contract, holding both integer
 * keys and, when populated, the linked group and folder objects themselves.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class Script_Folder_Group_Mapping_DTO
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int Id_Folder { get; set; }
        [DataMember]
        public int Id_GR { get; set; }
        [DataMember]
        public virtual Group_DTO Group { get; set; }
        [DataMember]
        public virtual Script_Folder_DTO Script_Folder { get; set; }
    }
}
