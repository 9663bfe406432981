/*
 * Maps a workflow parameter model into serializable data-contract objects. The
 * WorkflowParameter_DTO constructor copies each member of a WorkflowParameterDto and casts its
 * numeric IDs to enums. It rebuilds the config, custom-value and test-value lists, and the group,
 * as the local DTO types. The DataMember Name and Order settings fix the wire names and element
 * order, so those, not the C# field names, make up the contract. The KnownType list names the DTO
 * classes the object-typed members may carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DTO;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.Administration.DataContracts
{

    /// <summary>
    /// Test value row for one parameter. Its members carry no Name, so each goes on the wire under
    /// its own property name, and renaming a property changes the contract.
    /// </summary>
    [DataContract]        
    public class ParameterTestValue        
    {                
        [DataMember]                
        public int ID { get; set; }         
        
        [DataMember]                
        public int WFID { get; set; }                
        
        [DataMember]                
        public int DependencyID { get; set; }                
        
        [DataMember]                
        public string TestValue { get; set; }        
    }


    /// <summary>
    /// Parameter group as sent out. ID starts at -1 and the other numbers at 0; these are also the
    /// values the constructor below produces when the source parameter has no group.
    /// </summary>
    [DataContract(
         Name = "WorkflowParameterGroup"
     )]
    public class WorkflowParameterGroup
    {
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        [DataMember(Name = "ID_WF_Timestamp", Order = 2)]
        public int ID_WF_Timestamp = 0;

        [DataMember(Name = "Name", Order = 3)]
        public string Name = String.Empty;

        [DataMember(Name = "Description", Order = 4)]
        public string Description = String.Empty;

        [DataMember(Name = "Icon", Order = 5)]
        public byte[] Icon { get; set; }

        [DataMember(Name = "OrderIndex", Order = 6)]
        public int OrderIndex = 0;
    }

    /// <summary>
    /// Serializable view of one workflow parameter. DefaultValue, Value and the DataSource list are
    /// typed as object. The KnownType attributes name the concrete classes a contract serializer
    /// may write to and read from those members.
    /// </summary>
    [DataContract(
         Name = "WorkflowParameter_DTO"
     )]
    [KnownType(typeof(WF_Parameter_SQL_DataSource_DTO))]        
    [KnownType(typeof(WF_Parameter_WMI_DataSource_DTO))]        
    [KnownType(typeof(WF_Parameter_SSH_DTO))]        
    [KnownType(typeof(WF_Parameter_AD_DataSource_DTO))]        
    [KnownType(typeof(WF_Parameter_DTO))]        
    [KnownType(typeof(WF_Parameter_Powershell_DTO))]        
    [KnownType(typeof(WF_Parameter_Value_DTO))]        
    [KnownType(typeof(WF_Parameter_VMPicker_DataSource_DTO))]        
    [KnownType(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))]
    public class WorkflowParameter_DTO
    {
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        /// <summary>
        /// Field name and wire name differ: this goes out as WFID. Renaming the field leaves the
        /// contract alone, while changing Name alters it.
        /// </summary>
        [DataMember(Name = "WFID", Order = 2)]
        public int ID_Wf_Timestamp = -1;

        [DataMember(Name = "ControlTypeID", Order = 3)]
        public CustomControlType ControlTypeID = CustomControlType.TextBox;

        [DataMember(Name = "Name", Order = 4)]
        public string Name = String.Empty;

        [DataMember(Name = "DisplayName", Order = 5)]
        public string DisplayName = String.Empty;

        [DataMember(Name = "DefaultValue", Order = 6)]
        public object DefaultValue = null;

        [DataMember(Name = "Description", Order = 7)]
        public string Description = string.Empty;

        [DataMember(Name = "Type", Order = 8)]
        public string Type = String.Empty;

        [DataMember(Name = "IsOptional", Order = 9)]
        public bool IsOptional = false;

        [DataMember(Name = "IsPassword", Order = 10)]
        public bool IsPassword = false;

        /// <summary>
        /// Order 18 is shared with ParameterTestValues, and the contract serializer breaks such
        /// ties by member name, so IsVirtual is written before ParameterTestValues.
        /// </summary>
        [DataMember(Name = "IsVirtual", Order = 18)]
        public bool IsVirtual = false;

        [DataMember(Name = "DependsOn", Order = 11)]
        public Dictionary<int, string> DependsOn = new Dictionary<int, string>();

        [DataMember(Name = "OrderIndex", Order = 12)]
        public int OrderIndex = -1;

        [DataMember(Name = "DataSourceType", Order = 13)]
        public DataSourceType DataSourceType = DataSourceType.None;

        [DataMember(Name = "Config", Order = 14)]
        public List<WF_Parameter_Config_DTO> Config = new List<WF_Parameter_Config_DTO>();

        [DataMember(Name = "DataSource", Order = 15)]
        public List<object> DataSource = new List<object>();

        [DataMember(Name = "Value", Order = 16)]
        public object Value = null;

        [DataMember(Name = "CustomValue", Order = 17)]
        public List<WF_Parameter_Value_DTO> CustomValue = new List<WF_Parameter_Value_DTO>();


        [DataMember(Name = "ParameterTestValues", Order = 18)]
        public List<ParameterTestValue> ParameterTestValues = new List<ParameterTestValue>();

        [DataMember(Name = "MinDateValue", Order = 19)]
        public DateTime? MinDateValue = null;


        [DataMember(Name = "MaxDateValue", Order = 20)]
        public DateTime? MaxDateValue = null;

        [DataMember(Name = "ID_WF_Parameter_Group", Order = 21)]
        public int? ID_WF_Parameter_Group = null;

        [DataMember(Name = "ParameterGroup", Order = 22)]
        public WorkflowParameterGroup ParameterGroup = new WorkflowParameterGroup();

        [DataMember(Name = "Today", Order = 23)]
        public bool? Today = null;

        [DataMember(Name = "LDAP", Order = 24)]
        public string LDAP = String.Empty;

        [DataMember(Name = "ADUSProp", Order = 25)]
        public string ADUSProp = String.Empty;

        [DataMember(Name = "ADFilter", Order = 26)]
        public string ADFilter = String.Empty;

        [DataMember(Name = "OutputVariable", Order = 27)]
        public int OutputVariable = -1;

        [DataMember(Name = "InputVariable", Order = 28)]
        public int InputVariable = -1;

        [DataMember(Name = "OutputScript", Order = 29)]
        public string OutputScript = "";

        [DataMember(Name = "InputScript", Order = 30)]
        public string InputScript = "";

        [DataMember(Name = "Dependents", Order = 31)]
        public Dictionary<int, string> Dependents = new Dictionary<int, string>();

        /// <summary>
        /// Assigns every field from the source model, so none of the field initializers above
        /// survive this body. The source Config, CustomValue and ParameterTestValues must not be
        /// null, because Select throws ArgumentNullException on a null source. A null
        /// ParameterGroup is handled separately below.
        /// </summary>
        public WorkflowParameter_DTO(WorkflowParameterDto parameter)
        {
           ID = parameter.Id;
           ID_Wf_Timestamp = parameter.IdWfTimestamp;
           // A plain enum cast does not check its input: a number with no matching
           // CustomControlType member is kept as that raw number. The DataSourceType cast below
           // behaves the same way.
           ControlTypeID = (CustomControlType)parameter.ControlTypeID;
           Name = parameter.Name;
           DisplayName = parameter.DisplayName;
           DefaultValue = parameter.DefaultValue;
           Description = parameter.Description;
           Type = parameter.Type;
           IsOptional = parameter.IsOptional;
           IsPassword = parameter.IsPassword;
           Today = parameter.Today;
           DependsOn = parameter.DependsOn;
           OrderIndex = parameter.OrderIndex;
           DataSourceType = (DataSourceType)parameter.DataSourceType;
            // Select plus ToList builds a new list of new DTO objects, so later changes to the
            // source collection do not show here. An empty source gives an empty list rather than
            // null.
            Config = parameter.Config.Select(x => new WF_Parameter_Config_DTO
            {
                ID = x.Id,
                ID_WF_Parameter = x.IdWfParameter,
                Name = x.Name,
                Value = x.Value
            }).ToList();
            DataSource = parameter.DataSource;
            Value = parameter.Value;
            // Only ID, Value, Display_Value and ID_WF_Parameter are set on each projected item;
            // its WF_Parameter reference stays null.
            CustomValue = parameter.CustomValue.Select(x => new WF_Parameter_Value_DTO
            {
                ID = x.Id,
                Value = x.Value,
                Display_Value = x.Display_Value,
                ID_WF_Parameter = x.IdWfParameter
            }).ToList();
            IsVirtual = parameter.IsVirtual;
            ParameterTestValues = parameter.ParameterTestValues.Select(x=> new ParameterTestValue
            {
                ID = x.Id,
                DependencyID = x.DependencyId,
                TestValue = x.TestValue,
                WFID = x.WfId
            }).ToList();
            MinDateValue = parameter.MinDateValue;
            MaxDateValue = parameter.MaxDateValue;
            ID_WF_Parameter_Group = parameter.ID_WF_Parameter_Group;
            // With no source group, the DTO gets a fresh default group instead of null: ID -1,
            // ID_WF_Timestamp 0, empty Name and Description, null Icon, OrderIndex 0.
            // ParameterGroup is therefore never null after construction. Otherwise each group
            // member is copied across.
            ParameterGroup = parameter.ParameterGroup == null ? new WorkflowParameterGroup() : new WorkflowParameterGroup { Description = parameter.ParameterGroup.Description, Icon = parameter.ParameterGroup.Icon, ID = parameter.ParameterGroup.Id, ID_WF_Timestamp = parameter.ParameterGroup.IdWfTimestamp, Name = parameter.ParameterGroup.Name, OrderIndex = parameter.ParameterGroup.OrderIndex };
             LDAP = parameter.Ldap;
           ADUSProp = parameter.Adusprop;
           ADFilter = parameter.Adfilter;
           OutputVariable = parameter.OutputVariable;
           InputVariable = parameter.InputVariable;
           OutputScript = parameter.OutputScript;
           InputScript = parameter.InputScript;
           Dependents = parameter.Dependents;
        }
    }
}
