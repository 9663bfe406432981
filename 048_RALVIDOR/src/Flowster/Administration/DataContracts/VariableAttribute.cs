/*
 * Carries a variable attribute from GV_Attribute_DTO into a serializable contract and keeps the
 * owning variable's id in ID_GV_Variable.
 */
using System;
using RALVIDOR.Flowster.DTO;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class VariableAttribute
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_GV_Variable { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsVisible { get; set; }


        /// <summary>
        /// Copies each field of the DTO and marks the result visible; a null attribute throws
        /// NullReferenceException on the first read.
        /// </summary>
        public VariableAttribute(GV_Attribute_DTO attribute)
        {
            ID = attribute.ID;
            Name = attribute.Name;
            Description = attribute.Description;
            Type = attribute.Type;
            Value = attribute.Value;
            ID_GV_Variable = attribute.ID_GV_Variable;
            Value = attribute.Value;
            IsVisible = true;
        }
    }
}
