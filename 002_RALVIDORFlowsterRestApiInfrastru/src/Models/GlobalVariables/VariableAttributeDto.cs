using System;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables
{
    /// <summary>
    /// One named attribute of a global variable (GvAttribute row).
    /// </summary>
    [DataContract]
    public class VariableAttributeDto
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int IdGvVariable { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public Enums.GlobalVariableType Type { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public bool IsVisible { get; set; }

        public VariableAttributeDto()
        {
        }

        /// <summary>
        /// Type is read as CVariableDto reads it: first letter upper-cased, then parsed; a missing or
        /// unknown type throws.
        /// </summary>
        public VariableAttributeDto(GvAttribute attribute)
        {
            ID = attribute.Id;
            IdGvVariable = attribute.IdGvVariable;
            Name = attribute.Name;
            Description = attribute.Description;
            Type = (Enums.GlobalVariableType)(Enum.Parse(typeof(Enums.GlobalVariableType), attribute.Type.Substring(0, 1).ToUpper() + attribute.Type.Substring(1)));
            Value = attribute.Value;
            IsVisible = true;
        }
    }
}
