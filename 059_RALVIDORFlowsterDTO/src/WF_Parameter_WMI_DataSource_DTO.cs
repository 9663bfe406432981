/*
 * Describes a WMI data source that runs Query on Machine with the given username and password to
 * supply a workflow parameter's values. It refers to its parameter, data source type and control
 * type by id and by reference.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_WMI_DataSource_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// This class uses the same ID_WorkflowParameter name as the SQL source, unlike the
        /// ID_WF_Parameter name used in the other source classes.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WorkflowParameter { get; set; }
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
    
        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
