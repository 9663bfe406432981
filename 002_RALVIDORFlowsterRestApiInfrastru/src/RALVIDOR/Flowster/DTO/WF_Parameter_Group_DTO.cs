/*
 * Carries one parameter group's id, timestamp id, name, description, icon bytes and order index.
 * IsReference = true makes a contract serializer write a shared instance once and refer back to it
 * where it repeats.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_Group_DTO
    {
        //****************************************************************************  
        // Main WF Parameter Group properties
        //****************************************************************************   
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
    }
}
