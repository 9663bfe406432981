using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// WMI data source. Like the SQL source, its parent key is ID_WorkflowParameter, so its member
    /// name differs from the SSH, PowerShell, directory and VM picker sources.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_WMI_DataSource_DTO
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
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Machine { get; set; }

        [DataMember]
        public string Query { get; set; }
    }
}
