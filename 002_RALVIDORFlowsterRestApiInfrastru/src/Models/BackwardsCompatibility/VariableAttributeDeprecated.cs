/*
 * Converts a VariableAttributeDto into a data-contract shape, renaming IdGvVariable to
 * ID_GV_Variable.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [DataContract]
    public class VariableAttributeDeprecated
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
        /// Type becomes the lowercase text of the source's Type, so "Text" turns into "text", and
        /// ToLower follows the current culture. IsVisible is set to true whatever the source holds.
        /// </summary>
        public VariableAttributeDeprecated(VariableAttributeDto attribute){
            ID = attribute.ID;
            Name = attribute.Name;
            Description = attribute.Description;
            Type = attribute.Type.ToString().ToLower();
            Value = attribute.Value;
            ID_GV_Variable = attribute.IdGvVariable;
            Value = attribute.Value;
            IsVisible = true;
        }
    }
}
