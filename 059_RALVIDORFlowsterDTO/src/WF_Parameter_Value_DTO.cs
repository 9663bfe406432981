/*
 * Holds one fixed choice for a workflow parameter. Display_Value is the text a user sees and Value
 * is what gets stored or passed on, and they can differ.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_Value_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// Nullable, so a value row may have no parameter id; the WF_Parameter reference is set on
        /// its own.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public string Display_Value { get; set; }
        [DataMember]
        public string Value { get; set; }
    
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
