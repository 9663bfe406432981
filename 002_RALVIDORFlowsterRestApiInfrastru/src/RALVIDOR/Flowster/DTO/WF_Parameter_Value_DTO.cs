/*
 * Pairs a parameter value with its display text and parent parameter id. WorkflowParameter_DTO's
 * constructor fills every member except WF_Parameter, which it leaves null.
 */
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_Value_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// FK to WF_Parameter. Each WorkflowParameter can have multiple Value.
        /// </summary>
        [DataMember]
        public int? ID_WF_Parameter { get; set; }
        [DataMember]
        public string Display_Value { get; set; }
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
