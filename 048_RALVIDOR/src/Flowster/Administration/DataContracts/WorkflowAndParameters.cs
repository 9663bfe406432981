/*
 * These are WCF data contracts for workflow parameters, parameter groups, profiles, execution
 * logs, reporting rows and usage statistics, all serialized with DataContractSerializer.
 * WorkflowParameter_DTO is the one type with behaviour. Its ToDatabase method copies the
 * contract's fields onto a WF_Parameter_DTO supplied by the caller. It turns the dependency
 * dictionaries into semicolon-joined key strings. It also attaches the configuration, custom
 * values and the data source list that matches DataSourceType, pointing each child's WF_Parameter
 * back at the target. The other classes are plain holders with no logic beyond field initializers.
 */
using RALVIDOR.Flowster.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// The KnownType list lets DataContractSerializer round-trip the object-typed members
    /// DefaultValue, Value and the List&lt;Object&gt; DataSource when they hold these DTO types. A
    /// new data source DTO sent through DataSource must be added here, or serialization fails for
    /// that runtime type.
    /// </summary>
    [DataContract(Name = "WorkflowParameter_DTO")]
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
        /// <summary>
        /// Default value to present.
        /// </summary>
        [DataMember(Name = "DefaultValue", Order = 6)]
        public object DefaultValue = null;
        /// <summary>
        /// (User input) Is this parameter optional?
        /// </summary>
        [DataMember(Name = "IsOptional", Order = 9)]
        public bool IsOptional = false;

        /// <summary>
        /// (User input) Is this parameter a password? Used in conjuction with the 'Default' attribute.
        /// </summary>
        [DataMember(Name = "IsPassword", Order = 10)]
        public bool IsPassword = false;

        /// <summary>
        /// Is this parameter temporary? (Should not be added to Workflow Log.).
        /// </summary>
        [DataMember(Name = "IsVirtual", Order = 18)]
        public bool IsVirtual = false;

        /// <summary>
        /// Kind of data source the parameter values come from.
        /// </summary>
        [DataMember(Name = "DataSourceType", Order = 13)]
        public DataSourceType DataSourceType;

        /// <summary>
        /// Value to be used during execution. Should be instance of object which type depends on "Type" property.
        /// </summary>
        [DataMember(Name = "Value", Order = 16)]
        public object Value = null;

        /// <summary>
        /// Minimum date value.
        /// </summary>
        [DataMember(Name = "MinDateValue", Order = 19)]
        public DateTime? MinDateValue = null;

        /// <summary>
        /// Maximum date value.
        /// </summary>
        [DataMember(Name = "MaxDateValue", Order = 20)]
        public DateTime? MaxDateValue = null;

        /// <summary>
        /// Group link.
        /// </summary>
        [DataMember(Name = "ID_WF_Parameter_Group", Order = 21)]
        public int? ID_WF_Parameter_Group = null;

        /// <summary>
        /// Always set the date of today.
        /// </summary>
        [DataMember(Name = "Today", Order = 23)]
        public bool? Today = null;

        /// <summary>
        /// Overwrites the scalar fields of the caller's paramToEdit and returns that same instance.
        /// ID, IsVirtual, Value, ParameterGroup and ParameterTestValues are not copied, so the
        /// target keeps its own ID. Config and custom values get brand-new lists, so any children
        /// already loaded on the target are dropped from those collections. Only the data source
        /// list for the current DataSourceType is replaced; the lists for other types are left as
        /// they were.
        /// </summary>
        internal WF_Parameter_DTO ToDatabase(WF_Parameter_DTO paramToEdit)
        {
            paramToEdit.ID_WF_Timestamp = this.ID_Wf_Timestamp;
            // Stores the enum's underlying integer, so the database column follows the numeric
            // values of CustomControlType.
            paramToEdit.ID_Custom_Control_Type = (int)this.ControlTypeID;
            paramToEdit.Name = this.Name;
            paramToEdit.DisplayName = this.DisplayName;
            // The default is stored as text produced by the runtime object's own ToString. For
            // example, an int 5 becomes "5", while a null default stays null rather than becoming
            // an empty string.
            paramToEdit.DefaultValue = this.DefaultValue != null ? this.DefaultValue.ToString() : null;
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
            paramToEdit.InputVariable = this.InputVariable;
            paramToEdit.InputScript = this.InputScript;
            paramToEdit.OutputVariable = this.OutputVariable;
            paramToEdit.OutputScript = this.OutputScript;

            string sDependsOn = string.Empty;
            // Only the keys are kept and the dependency values are discarded. Keys appear in the
            // dictionary's enumeration order; for example, {3:"x", 7:"y"} becomes "3;7", and an
            // empty dictionary gives an empty string.
            sDependsOn = string.Join(";", this.DependsOn.Select(x => x.Key));
            paramToEdit.DependsOn = sDependsOn;

            string dependents = string.Empty;
            // Uses the same flattening as DependsOn: the Dependents keys are joined with ";" and
            // the values are lost.
            dependents = string.Join(";", this.Dependents.Select(x => x.Key));
            paramToEdit.Dependents = dependents;

            // The data source kind is persisted as the enum's integer value; the same value picks
            // the switch branch below.
            paramToEdit.DataSource_Type = (int)this.DataSourceType;
            paramToEdit.OrderIndex = this.OrderIndex;

            // Config
            paramToEdit.WF_Parameter_Config = new List<WF_Parameter_Config_DTO>();
            // The config objects themselves are added rather than copies, so after this call the
            // same instances are reachable from both this contract and paramToEdit.
            foreach (var config in this.Config)
            {
                paramToEdit.WF_Parameter_Config.Add(config);                
                // Sets the back-reference so each config entry is linked to the target parameter
                // rather than left unattached.
                config.WF_Parameter = paramToEdit;
            }

            // Custom Values
            paramToEdit.WF_Parameter_Value = new List<WF_Parameter_Value_DTO>();
            // Custom values are attached the same way as config: the same instances are added and
            // each gets its WF_Parameter set to the target.
            foreach (var val in this.CustomValue)
            {
                paramToEdit.WF_Parameter_Value.Add(val);
                val.WF_Parameter = paramToEdit;
            }

            // DataSource
            switch (this.DataSourceType)
            {
                // SQL takes only the first DataSource element and ignores the rest. An entry whose
                // ID_Control_Type is 0 is skipped, leaving the new list empty. The cast throws
                // InvalidCastException if the first element is not the SQL DTO type.
                case DataSourceType.SQL:
                    paramToEdit.WF_Parameter_SQL_DataSource = new List<WF_Parameter_SQL_DataSource_DTO>();
                    if (this.DataSource.Count > 0)
                    {
                        WF_Parameter_SQL_DataSource_DTO dsource = (WF_Parameter_SQL_DataSource_DTO)this.DataSource.First();
                        if (dsource.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_SQL_DataSource.Add(dsource);
                            dsource.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // AD keeps every DataSource entry, not just the first; each one is cast and kept
                // only when its ID_Control_Type is non-zero. A single entry of another type makes
                // the cast throw.
                case DataSourceType.AD:
                    paramToEdit.WF_Parameter_AD_DataSource = new List<WF_Parameter_AD_DataSource_DTO>();
                    foreach (var ds in this.DataSource)
                    {
                        var val = (WF_Parameter_AD_DataSource_DTO)ds;
                        if (val.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_AD_DataSource.Add(val);
                            val.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // VM picker entries follow the AD pattern: all entries are walked and filtered by
                // a non-zero ID_Control_Type.
                case DataSourceType.VM:
                    paramToEdit.WF_Parameter_VMPicker_DataSource = new List<WF_Parameter_VMPicker_DataSource_DTO>();
                    foreach (var ds in this.DataSource)
                    {
                        var val = (WF_Parameter_VMPicker_DataSource_DTO)ds;
                        if (val.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_VMPicker_DataSource.Add(val);
                            val.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // PowerShell uses the single-entry pattern: only the first element is considered,
                // and it is attached only if its ID_Control_Type is non-zero.
                case DataSourceType.PS:
                    paramToEdit.WF_Parameter_Powershell = new List<WF_Parameter_Powershell_DTO>();
                    if (this.DataSource.Count > 0)
                    {
                        WF_Parameter_Powershell_DTO dsource = (WF_Parameter_Powershell_DTO)this.DataSource.First();
                        if (dsource.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_Powershell.Add(dsource);
                            dsource.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // WMI uses the single-entry pattern: any extra elements after the first are
                // silently ignored.
                case DataSourceType.WMI:
                    paramToEdit.WF_Parameter_WMI_DataSource = new List<WF_Parameter_WMI_DataSource_DTO>();
                    if (this.DataSource.Count > 0)
                    {
                        WF_Parameter_WMI_DataSource_DTO ds = (WF_Parameter_WMI_DataSource_DTO)this.DataSource.First();
                        if (ds.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_WMI_DataSource.Add(ds);
                            ds.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // SSH uses the single-entry pattern, so a DataSource list holding several SSH DTOs
                // still yields at most one row.
                case DataSourceType.SSH:
                    paramToEdit.WF_Parameter_SSH = new List<WF_Parameter_SSH_DTO>();
                    if (this.DataSource.Count > 0)
                    {
                        WF_Parameter_SSH_DTO ds = (WF_Parameter_SSH_DTO)this.DataSource.First();
                        if (ds.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_SSH.Add(ds);
                            ds.WF_Parameter = paramToEdit;
                        }
                    }
                    break;

                // VMware host picker follows the multi-entry pattern, so each entry with a
                // non-zero ID_Control_Type is kept.
                case DataSourceType.VMwareHostPicker:
                    paramToEdit.WF_Parameter_VMwareHostPicker_DataSource = new List<WF_Parameter_VMwareHostPicker_DataSource_DTO>();
                    foreach (var ds in this.DataSource)
                    {
                        var val = (WF_Parameter_VMwareHostPicker_DataSource_DTO)ds;
                        if (val.ID_Control_Type != 0)
                        {
                            paramToEdit.WF_Parameter_VMwareHostPicker_DataSource.Add(val);
                            val.WF_Parameter = paramToEdit;
                        }
                    }
                    break;
            }

            // The switch has no default branch, so a DataSourceType value with no case here leaves
            // every data-source list on the target unchanged.
            return paramToEdit;
        }

        /// <summary>
        /// Unique identifier (automatically set).
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        /// <summary>
        /// On the wire this member is named "WFID". ToDatabase copies it into the target's
        /// ID_WF_Timestamp.
        /// </summary>
        [DataMember(Name = "WFID", Order = 2)]
        public int ID_Wf_Timestamp = -1;

        /// <summary>
        /// Control type identifier (automatically set).
        /// For deprecation purposes, mapping between ControlType and DataType
        /// is no longer unique. ControlTypeID identifies which UI will be used
        /// to render the parameter.
        /// </summary>
        [DataMember(Name = "ControlTypeID", Order = 3)]
        public CustomControlType ControlTypeID = CustomControlType.TextBox;

        /// <summary>
        /// Name to be used in code.
        /// </summary>
        [DataMember(Name = "Name", Order = 4)]
        public String Name = string.Empty;

        /// <summary>
        /// Name as seen displayed by default.
        /// </summary>
        [DataMember(Name = "DisplayName", Order = 5)]
        public String DisplayName = string.Empty;

        /// <summary>
        /// Description.
        /// </summary>
        [DataMember(Name = "Description", Order = 7)]
        public String Description = string.Empty;

        /// <summary>
        /// Type to cast.
        /// </summary>
        [DataMember(Name = "Type", Order = 8)]
        public String Type = string.Empty;

        /// <summary>
        /// Dependency on other parameter config. Key being the other parameter, value being the value to dependency on. 
        /// </summary>
        [DataMember(Name = "DependsOn", Order = 11)]
        public Dictionary<int, String> DependsOn = new Dictionary<int, String>();

        /// <summary>
        /// Order to be displayed at in user control.
        /// </summary>
        [DataMember(Name = "OrderIndex", Order = 12)]
        public int OrderIndex = -1;

        /// <summary>
        /// Parameter configuration.
        /// </summary>
        [DataMember(Name = "Config", Order = 14)]
        public List<WF_Parameter_Config_DTO> Config = new List<WF_Parameter_Config_DTO>();

        /// <summary>
        /// Parameter data source.
        /// </summary>
        [DataMember(Name = "DataSource", Order = 15)]
        public List<Object> DataSource = new List<object>();

        /// <summary>
        /// Up to two default values of custom type.
        /// </summary>
        [DataMember(Name = "CustomValue", Order = 17)]
        public List<WF_Parameter_Value_DTO> CustomValue = new List<WF_Parameter_Value_DTO>();

        /// <summary>
        /// The test values travel with the contract but ToDatabase never copies them, so they are
        /// not written through that path.
        /// </summary>
        [DataMember(Name = "ParameterTestValues", Order = 18)]
        public List<ParameterTestValue> ParameterTestValues = new List<ParameterTestValue>();

        /// <summary>
        /// Link to Parameter Group Object.
        /// </summary>
        [DataMember(Name = "ParameterGroup", Order = 22)]
        public WorkflowParameterGroup ParameterGroup = new WorkflowParameterGroup();

        /// <summary>
        /// LDAP connection string used for Active Directory DataSourceType.
        /// </summary>
        [DataMember(Name = "LDAP", Order = 24)]
        public String LDAP = string.Empty;

        /// <summary>
        /// Attribute used for AD.
        /// </summary>
        [DataMember(Name = "ADUSProp", Order = 25)]
        public String ADUSProp = string.Empty;

        /// <summary>
        /// Filter used for AD.
        /// </summary>
        [DataMember(Name = "ADFilter", Order = 26)]
        public String ADFilter = string.Empty;

        /// <summary>
        /// Identifier that will be used as an output for output variables.
        /// </summary>
        [DataMember(Name = "OutputVariable", Order = 27)]
        public int OutputVariable = -1;

        /// <summary>
        /// Identifier that will be used as an input for input variables.
        /// </summary>
        [DataMember(Name = "InputVariable", Order = 28)]
        public int InputVariable = -1;

        /// <summary>
        /// Output script that will resolve the desired value.
        /// </summary>
        [DataMember(Name = "OutputScript", Order = 29)]
        public string OutputScript = "";

        /// <summary>
        /// Input script that will resolve the desired value.
        /// </summary>
        [DataMember(Name = "InputScript", Order = 30)]
        public string InputScript = "";

        /// <summary>
        /// Parameters that depend on this parameter.
        /// </summary>
        [DataMember(Name = "Dependents", Order = 31)]
        public Dictionary<int, String> Dependents = new Dictionary<int, String>();
    }

    /// <summary>
    /// The group is carried as an object in ParameterGroup, but ToDatabase persists only the
    /// integer ID_WF_Parameter_Group, so edits made to this object are not saved by that method.
    /// </summary>
    [DataContract(Name = "WorkflowParameterGroup")]
    [KnownType(typeof(WF_Parameter_Group_DTO))]
    public class WorkflowParameterGroup
    {
        /// <summary>
        /// Unique identifier.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        /// <summary>
        /// Unlike ID, which starts at -1, this field has no initializer and defaults to 0.
        /// </summary>
        [DataMember(Name = "ID_WF_Timestamp", Order = 2)]
        public int ID_WF_Timestamp;

        /// <summary>
        /// Name to use.
        /// </summary>
        [DataMember(Name = "Name", Order = 3)]
        public String Name = string.Empty;

        /// <summary>
        /// Description.
        /// </summary>
        [DataMember(Name = "Description", Order = 4)]
        public String Description = string.Empty;

        /// <summary>
        /// Icon stream.
        /// </summary>
        [DataMember(Name = "Icon", Order = 5)]
        public Byte[] Icon { get; set; }

        /// <summary>
        /// Order index.
        /// </summary>
        [DataMember(Name = "OrderIndex", Order = 6)]
        public int OrderIndex = 0;
    }

    /// <summary>
    /// IsReference = true makes the serializer keep object identity, writing a shared instance once
    /// and referring to it by id elsewhere in the graph. The three override members further down
    /// have no Order, so DataContract rules serialize them before the ordered members, in
    /// alphabetical order.
    /// </summary>
    [DataContract(Name = "WorkflowProfile", IsReference = true)]
    [KnownType(typeof(WF_Profile_DTO))]
    public class WorkflowProfile
    {
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        [DataMember(Name = "Name", Order = 2)]
        public String Name = string.Empty;

        [DataMember(Name = "Notes", Order = 3)]
        public String Notes = string.Empty;

        /// <summary>
        /// Starts at DateTime.MinValue rather than null because the field is not nullable.
        /// </summary>
        [DataMember(Name = "Date", Order = 4)]
        public DateTime Date = DateTime.MinValue;

        [DataMember(Name = "WorkflowName", Order = 5)]
        public String WorkflowName = string.Empty;

        [DataMember(Name = "WorkflowVersion", Order = 6)]
        public String WorkflowVersion = string.Empty;

        /// <summary>
        /// The profile's content is carried as a single XML string; this class does not parse or
        /// validate it.
        /// </summary>
        [DataMember(Name = "SerializedXML", Order = 7)]
        public String SerializedXML = string.Empty;

        /// <summary>
        /// Profile overrides workflow value.
        /// </summary>
        [DataMember(Name = "TriggerDependencyOnNext")]
        public Boolean? TriggerDependencyOnNext = false;

        /// <summary>
        /// Profile overrides workflow value.
        /// </summary>
        [DataMember(Name = "TriggerDependencyOnNextPerGroup")]
        public Boolean? TriggerDependencyOnNextPerGroup = false;

        /// <summary>
        /// Profile overrides workflow value.
        /// </summary>
        [DataMember(Name = "CustomGUI")]
        public String CustomGUI = string.Empty;
    }

    /// <summary>
    /// System.ComponentModel.DefaultValue is metadata only and does not initialize these
    /// auto-properties. They start at the CLR defaults (null, 0, DateTime.MinValue), and
    /// DataContractSerializer does not read that attribute.
    /// </summary>
    [DataContract()]
    public class WorkflowLog
    {
        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String ID { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String WF_Guid { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Data { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public DateTime Start_Timestamp { get; set; }

        /// <summary>
        /// Being nullable, the end time can be absent, whereas Start_Timestamp always carries a
        /// value.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public DateTime? End_Timestamp { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public int ID_Group_Child { get; set; }

        [DataMember()]
        public String sAmAccountName { get; set; }

        /// <summary>
        /// Holds a nested ActionParameter object that is serialized with the log entry as a
        /// sub-object.
        /// </summary>
        [DataMember()]
        public ActionParameter ActionParam { get; set; }

        [DataMember()]
        public String Domain { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Type { get; set; }

        /// <summary>
        /// This is nullable, so a log row can exist with no approval detail linked, unlike
        /// ID_Instance and ID_WF_Timestamp below.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public int? ID_Approval_Detail { get; set; }

        /// <summary>
        /// Persist Comments in Database. Not required in UI.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Comments { get; set; }

        /// <summary>
        /// Persist ID_instance in Db. Used in approval process
        /// to retrieve params.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public int ID_Instance { get; set; }

        /// <summary>
        /// Persist wf_timestamp in Db. Used in approval process
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public int ID_WF_Timestamp { get; set; }

        /// <summary>
        /// Tracking item to pass on query execution.
        /// </summary>
        [DataMember()]
        public TrackingItem TrackingItem { get; set; }

        /// <summary>
        /// Used to return error messages.
        /// </summary>
        [DataMember()]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// A flat reporting row: the timestamp is carried as a string, while execution start, duration
    /// and end use DateTime, TimeSpan and a nullable DateTime.
    /// </summary>
    [DataContract()]
    public class WorkflowReporting
    {
        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String GUID { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Name { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsApproval { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(false)]
        public bool HasTrackingData { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Version { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String Timestamp { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String User { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public DateTime ExecTime { get; set; }

        /// <summary>
        /// DataContractSerializer writes the TimeSpan as an XML duration. The DefaultValue(0)
        /// attribute does not change the initial value, which is TimeSpan.Zero.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public TimeSpan ExecDuration { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue("")]
        public String ExecStatus { get; set; }

        /// <summary>
        /// Null means no end time was supplied for the execution.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public DateTime? ExecEnd { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(0)]
        public int ID_WF_Timestamp { get; set; }

        [DataMember()]
        [System.ComponentModel.DefaultValue(false)]
        public Boolean Persisted { get; set; }
    }

    /// <summary>
    /// Two string-to-int maps that start empty. The setters replace the whole dictionary, so
    /// assigning null leaves the property returning null.
    /// </summary>
    [DataContract()]
    public class TopStat
    {
        /// <summary>
        /// The backing field is initialized so a new TopStat exposes an empty dictionary rather
        /// than null.
        /// </summary>
        private Dictionary<String, int> topWorkflows = new Dictionary<string, int>();
        [DataMember()]
        public Dictionary<String, int> TopWorkflows
        {
            get { return topWorkflows; }
            // Stores the caller's instance directly without copying it, so later changes the
            // caller makes are visible here.
            set { topWorkflows = value; }
        }
        /// <summary>
        /// Initialized empty for the same reason as topWorkflows.
        /// </summary>
        private Dictionary<String, int> topUsers = new Dictionary<string, int>();
        [DataMember()]
        public Dictionary<String, int> TopUsers
        {
            get { return topUsers; }
            // Like TopWorkflows, this assigns the reference directly; a null value is accepted.
            set { topUsers = value; }
        }
    }

    /// <summary>
    /// Mixes an auto-property with public fields; DataMember works on both, and the fields start as
    /// empty strings, empty collections or 0.
    /// </summary>
    [DataContract()]
    public class ReportingData
    {
        /// <summary>
        /// This is the only auto-property here, so it starts as null while the string fields start
        /// empty.
        /// </summary>
        [DataMember()]
        public String ErrorMessage { get; set; }
        [DataMember()]
        public string sName = string.Empty;
        [DataMember()]
        public string sTaskTimestamp = string.Empty;
        [DataMember()]
        public string sStartedBy = string.Empty;
        /// <summary>
        /// A plain count that defaults to 0.
        /// </summary>
        [DataMember()]
        public int PageCount = 0;
        [DataMember()]
        public string sDescription = string.Empty;
        [DataMember()]
        public string sComments = string.Empty;
        [DataMember()]
        public string sStartedAt = string.Empty;
        [DataMember()]
        public string sFinishedAt = string.Empty;
        [DataMember()]
        public string sOverallStatus = string.Empty;
        [DataMember()]
        public string sApprovalStatus = string.Empty;
        /// <summary>
        /// Parameter values are carried as name-to-text pairs, so any typed value must already be
        /// turned into a string.
        /// </summary>
        [DataMember()]
        public Dictionary<string, string> lstParams = new Dictionary<string, string>();
        [DataMember()]
        public string sTrackingData = string.Empty;
        /// <summary>
        /// Tracking data is carried both as one string above and as this list of lines; nothing in
        /// this class keeps the two in step.
        /// </summary>
        [DataMember()]
        public List<string> lTrackingData = new List<string>();
    }
}
