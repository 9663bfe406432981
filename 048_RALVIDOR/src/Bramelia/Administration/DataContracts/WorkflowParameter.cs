/*
 * Describes one workflow parameter for the service contract and writes it onto a WF_Parameter
 * entity. ToDatabase copies the scalar fields and flattens DependsOn into a string. It then
 * replaces the entity's config, value and data source collections with the objects held here,
 * pointing each child back at the entity. DataSourceType decides which data source collection is
 * filled, and the objects in DataSource must be of the matching entity type. ID, Value, IsVirtual,
 * ParameterTestValues and ParameterGroup are not written by ToDatabase.
 */
using RALVIDOR.Flowster.Administration.Database;
using RALVIDOR.Flowster.DTO;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// DataSource is a list of object, and DefaultValue and Value are object, so the serializer
    /// needs these KnownType entries to recognise the entity types they may hold.
    /// </summary>
    [DataContract(Name = "WorkflowParameter", IsReference = true)]
    [KnownType(typeof(WF_Parameter_SQL_DataSource))]
    [KnownType(typeof(WF_Parameter_WMI_DataSource))]
    [KnownType(typeof(WF_Parameter_SSH))]
    [KnownType(typeof(WF_Parameter_AD_DataSource))]
    [KnownType(typeof(WF_Parameter))]
    [KnownType(typeof(WF_Parameter_Powershell))]
    [KnownType(typeof(WF_Parameter_Value))]
    [KnownType(typeof(WF_Parameter_VMPicker_DataSource))]
    [KnownType(typeof(WF_Parameter_VMwareHostPicker_DataSource))]
    public class WorkflowParameter
    {
        /// <summary>
        /// DefaultValue starts null, but ToDatabase calls ToString on it, so it must be set before
        /// that call.
        /// </summary>
        [DataMember(Name = "DefaultValue", Order = 6)]
        public object DefaultValue = null;

        [DataMember(Name = "IsOptional", Order = 9)]
        public bool IsOptional = false;

        [DataMember(Name = "IsPassword", Order = 10)]
        public bool IsPassword = false;

        [DataMember(Name = "IsVirtual", Order = 18)]
        public bool IsVirtual = false;

        /// <summary>
        /// DataSourceType picks the branch in ToDatabase that decides how DataSource is read, and
        /// None falls to the default branch.
        /// </summary>
        [DataMember(Name = "DataSourceType", Order = 13)]
        public DataSourceType DataSourceType = DataSourceType.None;

        [DataMember(Name = "Value", Order = 16)]
        public object Value = null;

        [DataMember(Name = "MinDateValue", Order = 19)]
        public DateTime? MinDateValue = null;

        [DataMember(Name = "MaxDateValue", Order = 20)]
        public DateTime? MaxDateValue = null;

        [DataMember(Name = "ID_WF_Parameter_Group", Order = 21)]
        public int? ID_WF_Parameter_Group;

        [DataMember(Name = "Today", Order = 23)]
        public bool? Today;

        /// <summary>
        /// Overwrites fields of the given entity in place and returns that same entity. The child
        /// objects are attached as they are rather than copied, so after the call their back
        /// references point at paramToEdit.
        /// </summary>
        internal WF_Parameter ToDatabase(WF_Parameter paramToEdit)
        {
            paramToEdit.ID_WF_Timestamp = this.ID_Wf_Timestamp;
            paramToEdit.ID_Custom_Control_Type = (int)this.ControlTypeID;
            paramToEdit.Name = this.Name;
            paramToEdit.DisplayName = this.DisplayName;
            paramToEdit.DefaultValue = this.DefaultValue.ToString();
            paramToEdit.Description = this.Description;
            paramToEdit.Type = this.Type;
            paramToEdit.IsOptional = this.IsOptional;
            paramToEdit.IsPassword = this.IsPassword;
            paramToEdit.MinDateValue = this.MinDateValue;
            paramToEdit.MaxDateValue = this.MaxDateValue;
            paramToEdit.ADUSProp = this.ADUSProp;
            paramToEdit.LDAP = this.LDAP;
            paramToEdit.ADFilter = this.ADFilter;
            paramToEdit.ID_WF_Parameter_Group = this.ID_WF_Parameter_Group;
            paramToEdit.Today = this.Today;

            string dependsOn = string.Empty;
            // Only the keys of DependsOn are kept, joined by semicolons: {3:"A", 7:"B"} becomes
            // "3;7", and an empty dictionary gives an empty string.
            dependsOn = string.Join(";", this.DependsOn.Select(x => x.Key));
            paramToEdit.DependsOn = dependsOn;

            paramToEdit.DataSource_Type = (int)this.DataSourceType;
            paramToEdit.OrderIndex = this.OrderIndex;

            // A new EntitySet replaces whatever collection the entity had, and each config row
            // gets its back reference set to this entity.
            paramToEdit.WF_Parameter_Config = new EntitySet<WF_Parameter_Config>();
            foreach (WF_Parameter_Config conf in this.Config)
            {
                paramToEdit.WF_Parameter_Config.Add(conf);
                conf.WF_Parameter = paramToEdit;
            }

            // Custom values are attached the same way as the config rows.
            paramToEdit.WF_Parameter_Value = new EntitySet<WF_Parameter_Value>();
            foreach (WF_Parameter_Value value in this.CustomValue)
            {
                paramToEdit.WF_Parameter_Value.Add(value);
                value.WF_Parameter = paramToEdit;
            }

            // SQL, PS, WMI and SSH take only the first element of DataSource, which throws if the
            // list is empty and fails the cast if the element is another type. AD, VM and
            // VMwareHostPicker attach every element. Each branch resets only its own collection.
            switch (this.DataSourceType)
            {
                case DataSourceType.SQL:
                    paramToEdit.WF_Parameter_SQL_DataSource = new EntitySet<WF_Parameter_SQL_DataSource>();

                    WF_Parameter_SQL_DataSource sqlDs = (WF_Parameter_SQL_DataSource)this.DataSource.First();
                    paramToEdit.WF_Parameter_SQL_DataSource.Add(sqlDs);
                    sqlDs.WF_Parameter = paramToEdit;

                    break;
                case DataSourceType.AD:
                    paramToEdit.WF_Parameter_AD_DataSource = new EntitySet<WF_Parameter_AD_DataSource>();

                    foreach (WF_Parameter_AD_DataSource adDs in this.DataSource)
                    {
                        paramToEdit.WF_Parameter_AD_DataSource.Add(adDs);
                        adDs.WF_Parameter = paramToEdit;
                    }

                    break;
                case DataSourceType.VM:
                    paramToEdit.WF_Parameter_VMPicker_DataSource = new EntitySet<WF_Parameter_VMPicker_DataSource>();

                    foreach (WF_Parameter_VMPicker_DataSource vmPickerDs in this.DataSource)
                    {
                        paramToEdit.WF_Parameter_VMPicker_DataSource.Add(vmPickerDs);
                        vmPickerDs.WF_Parameter = paramToEdit;
                    }

                    break;
                case DataSourceType.PS:
                    paramToEdit.WF_Parameter_Powershell = new EntitySet<WF_Parameter_Powershell>();

                    WF_Parameter_Powershell psDs = (WF_Parameter_Powershell)this.DataSource.First();
                    paramToEdit.WF_Parameter_Powershell.Add(psDs);
                    psDs.WF_Parameter = paramToEdit;

                    break;
                case DataSourceType.WMI:
                    paramToEdit.WF_Parameter_WMI_DataSource = new EntitySet<WF_Parameter_WMI_DataSource>();

                    WF_Parameter_WMI_DataSource wmiSs = (WF_Parameter_WMI_DataSource)this.DataSource.First();
                    paramToEdit.WF_Parameter_WMI_DataSource.Add(wmiSs);
                    wmiSs.WF_Parameter = paramToEdit;

                    break;
                case DataSourceType.SSH:
                    paramToEdit.WF_Parameter_SSH = new EntitySet<WF_Parameter_SSH>();

                    WF_Parameter_SSH sshDs = (WF_Parameter_SSH)this.DataSource.First();
                    paramToEdit.WF_Parameter_SSH.Add(sshDs);
                    sshDs.WF_Parameter = paramToEdit;

                    break;
                case DataSourceType.VMwareHostPicker:
                    paramToEdit.WF_Parameter_VMwareHostPicker_DataSource = new EntitySet<WF_Parameter_VMwareHostPicker_DataSource>();

                    foreach (WF_Parameter_VMwareHostPicker_DataSource vmwareHostPickerDs in this.DataSource)
                    {
                        paramToEdit.WF_Parameter_VMwareHostPicker_DataSource.Add(vmwareHostPickerDs);
                        vmwareHostPickerDs.WF_Parameter = paramToEdit;
                    }

                    break;
                // Any other type, including None, gives the entity an empty SQL data source set
                // and ignores DataSource entirely.
                default:
                    paramToEdit.WF_Parameter_SQL_DataSource = new EntitySet<WF_Parameter_SQL_DataSource>();
                    break;
            };

            return paramToEdit;
        }

        /// <summary>
        /// ID defaults to -1, and ToDatabase never writes it to the entity.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        /// <summary>
        /// Serialized under the name WFID and copied into the entity's ID_WF_Timestamp.
        /// </summary>
        [DataMember(Name = "WFID", Order = 2)]
        public int ID_Wf_Timestamp = -1;

        /// <summary>
        /// Cast to int for the entity's ID_Custom_Control_Type column.
        /// </summary>
        [DataMember(Name = "ControlTypeID", Order = 3)]
        public CustomControlType ControlTypeID = CustomControlType.TextBox;

        [DataMember(Name = "Name", Order = 4)]
        public string Name = string.Empty;

        [DataMember(Name = "DisplayName", Order = 5)]
        public string DisplayName = string.Empty;

        [DataMember(Name = "Description", Order = 7)]
        public string Description = string.Empty;

        [DataMember(Name = "Type", Order = 8)]
        public string Type = string.Empty;

        /// <summary>
        /// Only the keys reach the database, because ToDatabase drops the string values.
        /// </summary>
        [DataMember(Name = "DependsOn", Order = 11)]
        public Dictionary<int, string> DependsOn = new Dictionary<int, string>();

        /// <summary>
        /// OrderIndex defaults to -1 and is copied as is.
        /// </summary>
        [DataMember(Name = "OrderIndex", Order = 12)]
        public int OrderIndex = -1;

        [DataMember(Name = "Config", Order = 14)]
        public List<WF_Parameter_Config> Config = new List<WF_Parameter_Config>();

        /// <summary>
        /// Holds data source entities whose type must match DataSourceType: one item for SQL, PS,
        /// WMI and SSH, and any number for AD, VM and VMwareHostPicker.
        /// </summary>
        [DataMember(Name = "DataSource", Order = 15)]
        public List<object> DataSource = new List<object>();

        [DataMember(Name = "CustomValue", Order = 17)]
        public List<WF_Parameter_Value> CustomValue = new List<WF_Parameter_Value>();

        [DataMember(Name = "ParameterTestValues", Order = 18)]
        public List<ParameterTestValue> ParameterTestValues = new List<ParameterTestValue>();

        /// <summary>
        /// Starts as an empty group, and ToDatabase copies only the ID_WF_Parameter_Group number,
        /// not this object.
        /// </summary>
        [DataMember(Name = "ParameterGroup", Order = 22)]
        public WorkflowParameterGroup ParameterGroup = new WorkflowParameterGroup();

        /// <summary>
        /// LDAP, ADUSProp and ADFilter are copied straight to the entity's columns of the same
        /// name.
        /// </summary>
        [DataMember(Name = "LDAP", Order = 24)]
        public string LDAP = string.Empty;

        [DataMember(Name = "ADUSProp", Order = 25)]
        public string ADUSProp = string.Empty;

        [DataMember(Name = "ADFilter", Order = 26)]
        public string ADFilter = string.Empty;

        public WorkflowParameter() { }
    }
}
