/*
 * Describes a VMware host picker data source: server endpoint, secure flag, login and a datacenter
 * name that narrows the hosts offered. It shares its id and reference pattern for parameter, data
 * source type and control type with the VM picker class.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_VMwareHostPicker_DataSource_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public int ID_DataSourceType { get; set; }
        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string Server { get; set; }
        /// <summary>
        /// Port and Secure are nullable. Null stands for "not given" and is distinct from 0 or
        /// false, so consumers have to supply their own default.
        /// </summary>
        [DataMember]
        public Nullable<int> Port { get; set; }
        [DataMember]
        public Nullable<bool> Secure { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Pass { get; set; }
        [DataMember]
        public string Datacenter { get; set; }
    
        [DataMember]
        public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember]
        public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember]
        public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
