using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Host picker data source. It has the same connection members as the VM picker but none of the
    /// folder and recursion settings. Nullable Port and Secure keep null apart from 0 and false.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_VMwareHostPicker_DataSource_DTO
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
        public string Server { get; set; }

        [DataMember]
        public int? Port { get; set; }

        [DataMember]
        public bool? Secure { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Pass { get; set; }

        [DataMember]
        public string Datacenter { get; set; }

    }
}
