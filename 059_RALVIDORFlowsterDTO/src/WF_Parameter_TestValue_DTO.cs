/*
 * Stores one test value string for a workflow parameter, keyed by a workflow id and a dependency
 * id.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_TestValue_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// Both ids are plain ints, not nullable as in the data source classes, so an unset id is
        /// sent as 0.
        /// </summary>
        [DataMember]
        public int ID_WF { get; set; }
        [DataMember]
        public int ID_Dependency { get; set; }
        [DataMember]
        public string TestValue { get; set; }
    
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
