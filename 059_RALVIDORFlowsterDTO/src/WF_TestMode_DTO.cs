/*
 * Records whether test mode is on for a timestamp, along with a source string.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_TestMode_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        [DataMember]
        public bool TestModeEnabled { get; set; }
        [DataMember]
        public string Source { get; set; }
    }
}
