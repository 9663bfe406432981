/*
 * Describes one workflow parameter for transport: its identity, control and data source type,
 * default and current value, links to other parameters, group, date limits, AD lookup settings and
 * input/output scripts. It is a DataContract named WorkflowParameter_DTO, and the KnownType list
 * lets DataContractSerializer accept the listed DAL types inside object-typed members such as
 * DefaultValue, Value and DataSource. Most members start at sentinels such as -1 or empty strings,
 * but those initializers only run when the object is built with new. DataContractSerializer skips
 * constructors and initializers, so members missing from the payload arrive as null, 0 or false.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract(Name = "WorkflowParameter_DTO")]
    [KnownType(typeof(WfParameter))]
    [KnownType(typeof(WfParameterAdDataSource))]
    [KnownType(typeof(WfParameterPowershell))]
    [KnownType(typeof(WfParameterSqlDataSource))]
    [KnownType(typeof(WfParameterSsh))]
    [KnownType(typeof(WfParameterValue))]
    [KnownType(typeof(WfParameterVmpickerDataSource))]
    [KnownType(typeof(WfParameterVmwareHostPickerDataSource))]
    [KnownType(typeof(WfParameterWmiDataSource))]
    public class WorkflowParameterDto
    {
        /// <summary>
        /// Members without an Order, like this one, DisplaySentValues and JsVariable, are written
        /// first in alphabetical order, before all ordered members.
        /// </summary>
        [DataMember]
        public int? ID_WF_Parameter_Group { get; set; }
        [DataMember]
        public int ID_Custom_Control_Type { get; set; }
        [DataMember]
        public int DataSource_Type { get; set; }
        /// <summary>
        /// Has no initializer, so unlike the other lists it is null on a fresh instance.
        /// </summary>
        [DataMember]
        public List<WfParameterTranslation> WfParameterTranslations { get; set; }
        [DataMember(Order = 1, Name = "ID")]
        public int Id = -1;
        [DataMember(Order = 2, Name = "WFID")]
        public int IdWfTimestamp = -1;
        [DataMember(Order = 3, Name = "ControlTypeID")]
        public CustomControlTypeEnum ControlTypeID = CustomControlTypeEnum.TextBox;
        [DataMember(Order = 4, Name = "Name")]
        public string Name = string.Empty;
        [DataMember(Order = 5, Name = "DisplayName")]
        public string DisplayName = string.Empty;

        [DataMember(Order = 6, Name = "DefaultValue")]
        public Object DefaultValue = null;
        [DataMember(Order = 7, Name = "Description")]
        public string Description = string.Empty;
        [DataMember(Order = 8, Name = "Type")]
        public string Type = string.Empty;
        [DataMember(Order = 9, Name = "IsOptional")]
        public bool IsOptional = false;
        /// <summary>
        /// Order 32 places IsHidden last among the ordered members, even though it is declared
        /// earlier.
        /// </summary>
        [DataMember(Order = 32, Name = "IsHidden")]
        public bool IsHidden = false;
        [DataMember(Order = 10, Name = "IsPassword")]
        public bool IsPassword = false;
        /// <summary>
        /// IsVirtual and ParameterTestValues share Order 18. Ties are written alphabetically, so
        /// IsVirtual comes before ParameterTestValues.
        /// </summary>
        [DataMember(Order = 18, Name = "IsVirtual")]
        public bool IsVirtual = false;
        /// <summary>
        /// DependsOn and Dependents start as empty int-keyed dictionaries, so code can add entries
        /// to a new instance without a null check.
        /// </summary>
        [DataMember(Order = 11, Name = "DependsOn")]
        public Dictionary<int, string> DependsOn = new Dictionary<int, string>();
        [DataMember(Order = 31, Name = "Dependents")]
        public Dictionary<int, string> Dependents = new Dictionary<int, string>();

        [DataMember(Order = 12, Name = "OrderIndex")]
        public int OrderIndex = -1;
        [DataMember(Order = 13, Name = "DataSourceType")]
        public DataSourceTypeEnum DataSourceType = DataSourceTypeEnum.None;
        [DataMember(Order = 14, Name = "Config")]
        public List<WfParameterConfigDto> Config = new List<WfParameterConfigDto>();
        [DataMember(Order = 15, Name = "DataSource")]
        public List<object> DataSource = new List<object>();
        [DataMember(Order = 16, Name = "Value")]
        public object Value = null;
        [DataMember(Order = 17, Name = "CustomValue")]
        public List<WfParameterValueDto> CustomValue = new List<WfParameterValueDto>();

        [DataMember(Order = 18, Name = "ParameterTestValues")]
        public List<ParameterTestValueDto> ParameterTestValues = new List<ParameterTestValueDto>();

        [DataMember(Order = 19, Name = "MinDateValue")]
        public DateTime? MinDateValue = null;
        [DataMember(Order = 20, Name = "MaxDateValue")]
        public DateTime? MaxDateValue = null;
        /// <summary>
        /// This is a separate member from ID_WF_Parameter_Group, with its own wire name
        /// ID_WfParameter_Group; setting one does not change the other.
        /// </summary>
        [DataMember(Order = 21, Name = "ID_WfParameter_Group")]
        public int? IdWfParameterGroup = null;
        /// <summary>
        /// Starts as a fresh WorkflowParameterGroupDto whose Id is -1, not as null.
        /// </summary>
        [DataMember(Order = 22, Name = "ParameterGroup")]
        public WorkflowParameterGroupDto ParameterGroup = new WorkflowParameterGroupDto();
        [DataMember(Order = 23, Name = "Today")]
        public bool? Today = null;
        [DataMember(Order = 24, Name = "LDAP")]
        public string Ldap = string.Empty;
        [DataMember(Order = 25, Name = "ADUSProp")]
        public string Adusprop = string.Empty;

        [DataMember(Order = 26, Name = "Adfilter")]
        public string Adfilter = string.Empty;
        [DataMember(Order = 27, Name = "OutputVariable")]
        public int OutputVariable = -1;
        [DataMember(Order = 28, Name = "InputVariable")]
        public int InputVariable = -1;
        [DataMember(Order = 29, Name = "OutputScript")]
        public string OutputScript = "";
        [DataMember(Order = 30, Name = "InputScript")]
        public string InputScript = "";

        [DataMember(Name = "DisplaySentValues")]
        public List<KeyValuePair<string, string>> DisplaySentValues = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// A default KeyValuePair has a null Key and a null Value.
        /// </summary>
        [DataMember(Name = "JsVariable")]
        public KeyValuePair<string, string> JsVariable = new KeyValuePair<string, string>();
    }
}
