using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// VM picker data source. Port, Secure, Recursive and Templates are nullable, so null is a
    /// state of its own and must be handled apart from 0 or false wherever these are read.
    /// </summary>
    [DataContract(IsReference = true)]
    public class WF_Parameter_VMPicker_DataSource_DTO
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
        public bool? Recursive { get; set; }

        [DataMember]
        public bool? Templates { get; set; }

        /// <summary>
        /// Nothing here keeps FullPath and FolderID in step. Whoever sets one must keep the other
        /// consistent.
        /// </summary>
        [DataMember]
        public string FullPath { get; set; }

        [DataMember]
        public string FolderID { get; set; }

        [DataMember]
        public string Attributes { get; set; }
    }
}
