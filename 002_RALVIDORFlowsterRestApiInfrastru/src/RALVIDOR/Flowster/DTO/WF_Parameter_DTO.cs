using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Stored form of a workflow parameter. Members have no explicit names or order, so the wire
    /// uses property names in alphabetical order. Renaming a property breaks existing serialized
    /// data and clients.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_DTO
    {

        //****************************************************************************  
        // Main WF Parameter properties
        //****************************************************************************   
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int ID_WF_Timestamp { get; set; }

        [DataMember]
        public int ID_Custom_Control_Type { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string DefaultValue { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public bool IsOptional { get; set; }

        [DataMember]
        public bool IsPassword { get; set; }

        /// <summary>
        /// This is a plain string here, while WorkflowParameter_DTO carries DependsOn as a
        /// dictionary keyed by int.
        /// </summary>
        [DataMember]
        public string DependsOn { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        /// <summary>
        /// Type of the parameter relatively to the type of the source
        /// </summary>
        public int DataSource_Type { get; set; }

        [DataMember]
        public bool IsVirtual { get; set; }


        [DataMember]
        public DateTime? MinDateValue { get; set; }


        [DataMember]
        public DateTime? MaxDateValue { get; set; }

        [DataMember]
        public int? ID_WF_Parameter_Group { get; set; }

        /// <summary>
        /// Nullable, so null, false and true are three distinct states on the wire.
        /// </summary>
        [DataMember]
        public bool? Today { get; set; }

        [DataMember]
        public string LDAP { get; set; }

        [DataMember]
        public string ADUSProp { get; set; }

        [DataMember]
        public string ADFilter { get; set; }

        /// <summary>
        /// Nullable here, while WorkflowParameter_DTO holds OutputVariable and InputVariable as
        /// plain ints that default to -1.
        /// </summary>
        [DataMember]
        /// <summary>
        /// JS Variable used to store the value of the parameter
        /// </summary>
        public int? OutputVariable { get; set; }

        [DataMember]
        /// <summary>
        /// Script that will run after user selects the value for the parameter
        /// If value has been populated by custom script then OutputScript will run
        /// When its finished it will be assigned to OuputVariable
        /// </summary>
        public string OutputScript { get; set; }

        [DataMember]
        /// <summary>
        /// JS Variable used to pass the current value of the parameter to any next parameter scripts
        /// </summary>
        public int? InputVariable { get; set; }

        [DataMember]
        
        /// <summary>
        /// Script that will run before parameter loads
        /// It is assigned to InputVariable which is readable in following parameter InputScript
        /// </summary>
        public string InputScript { get; set; }

        [DataMember]
        /// <summary>
        /// Temp Property used for restoring JSON web request inputScriptResult
        /// </summary>
        public string Dependents { get; set; }
    }
}
