using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// SQL data source. Its parent key is named ID_WorkflowParameter rather than ID_WF_Parameter,
    /// so code matching sources to a parameter must read this member.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_SQL_DataSource_DTO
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
        public int? ID_WorkflowParameter { get; set; }

        /// <summary>
        /// FK to WF_DataSource_Type. This describes where this datasource is linked to
        /// </summary>
        [DataMember]
        public int ID_DataSourceType { get; set; }

        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
        [DataMember]
        public string Command { get; set; }
    }
}
