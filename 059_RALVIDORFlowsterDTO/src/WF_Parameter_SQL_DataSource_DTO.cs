/*
 * Describes a SQL data source that fills a workflow parameter by running Command against
 * ConnectionString. It links to its parameter, data source type and control type by id and by
 * reference.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_SQL_DataSource_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// This field is named ID_WorkflowParameter, not ID_WF_Parameter as in the PowerShell and
        /// SSH sources, so mapping code cannot treat these classes by one shared property name.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WorkflowParameter { get; set; }
        [DataMember]
        public int ID_DataSourceType { get; set; }
        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
        [DataMember]
        public string Command { get; set; }
    
        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
