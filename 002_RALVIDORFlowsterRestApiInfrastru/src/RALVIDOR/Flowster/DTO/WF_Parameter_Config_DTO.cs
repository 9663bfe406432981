using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Without explicit Name or Order, wire names follow the property names and elements serialize
    /// alphabetically, so renaming a property changes the contract.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_Config_DTO
    {
        //****************************************************************************  
        // Main WF Parameter Config properties
        //****************************************************************************   
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// FK to WF_Parameter. Each WorkflowParameter can have multiple DataSource.
        /// </summary>
        [DataMember]
        public int? ID_WF_Parameter { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

    }
}
