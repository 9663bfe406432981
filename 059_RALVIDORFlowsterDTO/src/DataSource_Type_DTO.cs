using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the DataSource_Type table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class DataSource_Type_DTO
    {
        public DataSource_Type_DTO()
        {
            this.WF_Parameter_AD_DataSource = new HashSet<WF_Parameter_AD_DataSource_DTO>();
            this.WF_Parameter_Powershell = new HashSet<WF_Parameter_Powershell_DTO>();
            this.WF_Parameter_SQL_DataSource = new HashSet<WF_Parameter_SQL_DataSource_DTO>();
            this.WF_Parameter_SSH = new HashSet<WF_Parameter_SSH_DTO>();
            this.WF_Parameter_VMPicker_DataSource = new HashSet<WF_Parameter_VMPicker_DataSource_DTO>();
            this.WF_Parameter_VMwareHostPicker_DataSource = new HashSet<WF_Parameter_VMwareHostPicker_DataSource_DTO>();
            this.WF_Parameter_WMI_DataSource = new HashSet<WF_Parameter_WMI_DataSource_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_SSH_DTO> WF_Parameter_SSH { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource { get; set; }
    }
}
