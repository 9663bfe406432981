using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// PowerShell data source for a parameter. Every member carries DataMember, so Password is
    /// serialized along with Script and Servername. ID_WF_Parameter is nullable, so handle a
    /// missing parent link.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_Powershell_DTO
    {
        //****************************************************************************  
        // Main WF Parameter DataSource properties
        //****************************************************************************   
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// FK to WF_Parameter. Each WorkflowParameter can have multiple DataSource.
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
        public string Script { get; set; }

        [DataMember]
        public string Servername { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
