using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Directory data source. It has the same shape as the other sources: a nullable parent id plus
    /// required data source and control type ids.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_AD_DataSource_DTO
    {
        //****************************************************************************  
        // Main WF Parameter DataSource properties
        //****************************************************************************   
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// FK to WF_Param_Ctrl_Type. Each WorkflowParameter can have multiple DataSource.
        /// </summary>
        [DataMember]
        public int? ID_WF_Parameter { get; set; }

        /// <summary>
        /// FK to WF_DataSource_Type. This describes where this datasource is linked to
        /// </summary>
        [DataMember]
        public int ID_DataSourceType { get; set; }

        [DataMember]
        public int ID_Control_Type { get; set; }

        [DataMember]
        public string ADObjectType { get; set; }

        [DataMember]
        public string LDAP { get; set; }

        [DataMember]
        public string Filter { get; set; }


        [DataMember]
        public string LDAP_DisplayName { get; set; }


        /// <summary>
        /// Nullable, so null is a third state besides true and false, and every check has to decide
        /// how to treat it.
        /// </summary>
        [DataMember]
        public bool? IsDefault { get; set; }
    }
}
