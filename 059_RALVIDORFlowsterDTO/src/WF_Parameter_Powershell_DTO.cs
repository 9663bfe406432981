/*
 * Describes a PowerShell script that supplies values for a workflow parameter, with the script
 * text, target server and the credentials to run it. It points to its parameter, data source type
 * and control type both by id and by object reference.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_Powershell_DTO
    {
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// Nullable, so a script source can exist without a parameter id. Nothing here keeps this
        /// id in step with the WF_Parameter reference below; mapping code has to set both.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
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
    
        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
