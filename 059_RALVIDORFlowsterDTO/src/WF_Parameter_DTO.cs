/*
 * Describes one input parameter of a workflow timestamp: its name, labels, default, type string,
 * validation limits and ordering, plus LDAP and script fields. It also carries one collection per
 * kind of attached detail (AD, SQL, WMI, VM picker, VMware host picker, PowerShell, SSH, config
 * entries, test values and values) and an optional parameter group. Each child contract in this
 * namespace that has a WF_Parameter property points back to this object, so reference tracking
 * keeps the serialized graph finite.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class WF_Parameter_DTO
    {
        /// <summary>
        /// All ten child collections start empty so code can add to any of them without a null
        /// check; the serializer does not call this constructor, so after deserialization each
        /// collection holds only what was sent.
        /// </summary>
        public WF_Parameter_DTO()
        {
            this.WF_Parameter_AD_DataSource = new HashSet<WF_Parameter_AD_DataSource_DTO>();
            this.WF_Parameter_Config = new HashSet<WF_Parameter_Config_DTO>();
            this.WF_Parameter_Powershell = new HashSet<WF_Parameter_Powershell_DTO>();
            this.WF_Parameter_SQL_DataSource = new HashSet<WF_Parameter_SQL_DataSource_DTO>();
            this.WF_Parameter_SSH = new HashSet<WF_Parameter_SSH_DTO>();
            this.WF_Parameter_TestValue = new HashSet<WF_Parameter_TestValue_DTO>();
            this.WF_Parameter_Value = new HashSet<WF_Parameter_Value_DTO>();
            this.WF_Parameter_VMPicker_DataSource = new HashSet<WF_Parameter_VMPicker_DataSource_DTO>();
            this.WF_Parameter_VMwareHostPicker_DataSource = new HashSet<WF_Parameter_VMwareHostPicker_DataSource_DTO>();
            this.WF_Parameter_WMI_DataSource = new HashSet<WF_Parameter_WMI_DataSource_DTO>();
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ID_WF_Timestamp { get; set; }
        /// <summary>
        /// ID_Custom_Control_Type is a required int, while DataSource_Type below is a plain int
        /// stored on the parameter itself rather than a reference.
        /// </summary>
        [DataMember]
        public int ID_Custom_Control_Type { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Type { get; set; }
        /// <summary>
        /// IsOptional, IsPassword and IsVirtual are plain bools and default to false on a new
        /// instance.
        /// </summary>
        [DataMember]
        public bool IsOptional { get; set; }
        [DataMember]
        public bool IsPassword { get; set; }
        /// <summary>
        /// DependsOn is a free string; this class does not parse it.
        /// </summary>
        [DataMember]
        public string DependsOn { get; set; }
        [DataMember]
        public int OrderIndex { get; set; }
        [DataMember]
        public int DataSource_Type { get; set; }
        [DataMember]
        public bool IsVirtual { get; set; }
        /// <summary>
        /// MinDateValue and MaxDateValue are nullable, so either bound can be absent; nothing here
        /// checks that the minimum is not after the maximum.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> MinDateValue { get; set; }
        [DataMember]
        public Nullable<System.DateTime> MaxDateValue { get; set; }
        /// <summary>
        /// ID_WF_Parameter_Group is nullable, so a parameter need not belong to a group.
        /// </summary>
        [DataMember]
        public Nullable<int> ID_WF_Parameter_Group { get; set; }
        [DataMember]
        public Nullable<bool> Today { get; set; }
        [DataMember]
        public string LDAP { get; set; }
        [DataMember]
        public string ADUSProp { get; set; }
        [DataMember]
        public string ADFilter { get; set; }
        /// <summary>
        /// OutputVariable and InputVariable are nullable ints, each paired with a script string
        /// that follows it.
        /// </summary>
        [DataMember]
        public Nullable<int> OutputVariable { get; set; }
        [DataMember]
        public string OutputScript { get; set; }
        [DataMember]
        public Nullable<int> InputVariable { get; set; }
        [DataMember]
        public string InputScript { get; set; }

        [DataMember]
        public virtual ICollection<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_Config_DTO> WF_Parameter_Config { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_SSH_DTO> WF_Parameter_SSH { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_TestValue_DTO> WF_Parameter_TestValue { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_Value_DTO> WF_Parameter_Value { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource { get; set; }
        [DataMember]
        public virtual WF_Parameter_Group_DTO WF_Parameter_Group { get; set; }
        [DataMember]
        public virtual ICollection<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource { get; set; }
        /// <summary>
        /// Dependents is a DataMember string like the rest, so it is serialized with the parameter
        /// even though it holds temporary data.
        /// </summary>
        [DataMember]
        /// <summary>
        /// Temp Property used for restoring JSON web request inputScriptResult (as in 002's copy of this class)
        /// </summary>
        public string Dependents { get; set; }
    }
}
