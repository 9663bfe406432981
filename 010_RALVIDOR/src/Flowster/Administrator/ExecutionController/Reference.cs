// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    /// <summary>
    /// WF_Parameter_DTO
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public class WF_Parameter_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADUSPropField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DataSource_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DependsOnField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Custom_Control_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_Parameter_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_WF_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputScriptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InputVariableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOptionalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVirtualField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> MaxDateValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> MinDateValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputScriptField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OutputVariableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> TodayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Config_DTO> WF_Parameter_ConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.WF_Parameter_Group_DTO WF_Parameter_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Powershell_DTO> WF_Parameter_PowershellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_SSH_DTO> WF_Parameter_SSHField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_TestValue_DTO> WF_Parameter_TestValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Value_DTO> WF_Parameter_ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSourceField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADFilter {
            get {
                return this.ADFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.ADFilterField, value) != true)) {
                    this.ADFilterField = value;
                    this.RaisePropertyChanged("ADFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADUSProp {
            get {
                return this.ADUSPropField;
            }
            set {
                if ((object.ReferenceEquals(this.ADUSPropField, value) != true)) {
                    this.ADUSPropField = value;
                    this.RaisePropertyChanged("ADUSProp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DataSource_Type {
            get {
                return this.DataSource_TypeField;
            }
            set {
                if ((this.DataSource_TypeField.Equals(value) != true)) {
                    this.DataSource_TypeField = value;
                    this.RaisePropertyChanged("DataSource_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue {
            get {
                return this.DefaultValueField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true)) {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DependsOn {
            get {
                return this.DependsOnField;
            }
            set {
                if ((object.ReferenceEquals(this.DependsOnField, value) != true)) {
                    this.DependsOnField = value;
                    this.RaisePropertyChanged("DependsOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Custom_Control_Type {
            get {
                return this.ID_Custom_Control_TypeField;
            }
            set {
                if ((this.ID_Custom_Control_TypeField.Equals(value) != true)) {
                    this.ID_Custom_Control_TypeField = value;
                    this.RaisePropertyChanged("ID_Custom_Control_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter_Group {
            get {
                return this.ID_WF_Parameter_GroupField;
            }
            set {
                if ((this.ID_WF_Parameter_GroupField.Equals(value) != true)) {
                    this.ID_WF_Parameter_GroupField = value;
                    this.RaisePropertyChanged("ID_WF_Parameter_Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp {
            get {
                return this.ID_WF_TimestampField;
            }
            set {
                if ((this.ID_WF_TimestampField.Equals(value) != true)) {
                    this.ID_WF_TimestampField = value;
                    this.RaisePropertyChanged("ID_WF_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InputScript {
            get {
                return this.InputScriptField;
            }
            set {
                if ((object.ReferenceEquals(this.InputScriptField, value) != true)) {
                    this.InputScriptField = value;
                    this.RaisePropertyChanged("InputScript");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> InputVariable {
            get {
                return this.InputVariableField;
            }
            set {
                if ((this.InputVariableField.Equals(value) != true)) {
                    this.InputVariableField = value;
                    this.RaisePropertyChanged("InputVariable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOptional {
            get {
                return this.IsOptionalField;
            }
            set {
                if ((this.IsOptionalField.Equals(value) != true)) {
                    this.IsOptionalField = value;
                    this.RaisePropertyChanged("IsOptional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPassword {
            get {
                return this.IsPasswordField;
            }
            set {
                if ((this.IsPasswordField.Equals(value) != true)) {
                    this.IsPasswordField = value;
                    this.RaisePropertyChanged("IsPassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVirtual {
            get {
                return this.IsVirtualField;
            }
            set {
                if ((this.IsVirtualField.Equals(value) != true)) {
                    this.IsVirtualField = value;
                    this.RaisePropertyChanged("IsVirtual");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LDAP {
            get {
                return this.LDAPField;
            }
            set {
                if ((object.ReferenceEquals(this.LDAPField, value) != true)) {
                    this.LDAPField = value;
                    this.RaisePropertyChanged("LDAP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> MaxDateValue {
            get {
                return this.MaxDateValueField;
            }
            set {
                if ((this.MaxDateValueField.Equals(value) != true)) {
                    this.MaxDateValueField = value;
                    this.RaisePropertyChanged("MaxDateValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> MinDateValue {
            get {
                return this.MinDateValueField;
            }
            set {
                if ((this.MinDateValueField.Equals(value) != true)) {
                    this.MinDateValueField = value;
                    this.RaisePropertyChanged("MinDateValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex {
            get {
                return this.OrderIndexField;
            }
            set {
                if ((this.OrderIndexField.Equals(value) != true)) {
                    this.OrderIndexField = value;
                    this.RaisePropertyChanged("OrderIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OutputScript {
            get {
                return this.OutputScriptField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputScriptField, value) != true)) {
                    this.OutputScriptField = value;
                    this.RaisePropertyChanged("OutputScript");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OutputVariable {
            get {
                return this.OutputVariableField;
            }
            set {
                if ((this.OutputVariableField.Equals(value) != true)) {
                    this.OutputVariableField = value;
                    this.RaisePropertyChanged("OutputVariable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Today {
            get {
                return this.TodayField;
            }
            set {
                if ((this.TodayField.Equals(value) != true)) {
                    this.TodayField = value;
                    this.RaisePropertyChanged("Today");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource {
            get {
                return this.WF_Parameter_AD_DataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_AD_DataSourceField, value) != true)) {
                    this.WF_Parameter_AD_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_AD_DataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Config_DTO> WF_Parameter_Config {
            get {
                return this.WF_Parameter_ConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_ConfigField, value) != true)) {
                    this.WF_Parameter_ConfigField = value;
                    this.RaisePropertyChanged("WF_Parameter_Config");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.WF_Parameter_Group_DTO WF_Parameter_Group {
            get {
                return this.WF_Parameter_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_GroupField, value) != true)) {
                    this.WF_Parameter_GroupField = value;
                    this.RaisePropertyChanged("WF_Parameter_Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell {
            get {
                return this.WF_Parameter_PowershellField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_PowershellField, value) != true)) {
                    this.WF_Parameter_PowershellField = value;
                    this.RaisePropertyChanged("WF_Parameter_Powershell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource {
            get {
                return this.WF_Parameter_SQL_DataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_SQL_DataSourceField, value) != true)) {
                    this.WF_Parameter_SQL_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_SQL_DataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SSH_DTO> WF_Parameter_SSH {
            get {
                return this.WF_Parameter_SSHField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_SSHField, value) != true)) {
                    this.WF_Parameter_SSHField = value;
                    this.RaisePropertyChanged("WF_Parameter_SSH");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_TestValue_DTO> WF_Parameter_TestValue {
            get {
                return this.WF_Parameter_TestValueField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_TestValueField, value) != true)) {
                    this.WF_Parameter_TestValueField = value;
                    this.RaisePropertyChanged("WF_Parameter_TestValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource {
            get {
                return this.WF_Parameter_VMPicker_DataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_VMPicker_DataSourceField, value) != true)) {
                    this.WF_Parameter_VMPicker_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_VMPicker_DataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource {
            get {
                return this.WF_Parameter_VMwareHostPicker_DataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_VMwareHostPicker_DataSourceField, value) != true)) {
                    this.WF_Parameter_VMwareHostPicker_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_VMwareHostPicker_DataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Value_DTO> WF_Parameter_Value {
            get {
                return this.WF_Parameter_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_ValueField, value) != true)) {
                    this.WF_Parameter_ValueField = value;
                    this.RaisePropertyChanged("WF_Parameter_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource {
            get {
                return this.WF_Parameter_WMI_DataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Parameter_WMI_DataSourceField, value) != true)) {
                    this.WF_Parameter_WMI_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_WMI_DataSource");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// WF_Parameter_AD_DataSource_DTO
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_AD_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public class WF_Parameter_AD_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADObjectTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Custom_Control_Type_DTO Custom_Control_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.DataSource_Type_DTO DataSource_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Control_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_DataSourceTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_ParameterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAP_DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.ExecutionController.WF_Parameter_DTO WF_ParameterField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADObjectType {
            get {
                return this.ADObjectTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ADObjectTypeField, value) != true)) {
                    this.ADObjectTypeField = value;
                    this.RaisePropertyChanged("ADObjectType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Custom_Control_Type_DTO Custom_Control_Type {
            get {
                return this.Custom_Control_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Custom_Control_TypeField, value) != true)) {
                    this.Custom_Control_TypeField = value;
                    this.RaisePropertyChanged("Custom_Control_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.DataSource_Type_DTO DataSource_Type {
            get {
                return this.DataSource_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSource_TypeField, value) != true)) {
                    this.DataSource_TypeField = value;
                    this.RaisePropertyChanged("DataSource_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filter {
            get {
                return this.FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterField, value) != true)) {
                    this.FilterField = value;
                    this.RaisePropertyChanged("Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type {
            get {
                return this.ID_Control_TypeField;
            }
            set {
                if ((this.ID_Control_TypeField.Equals(value) != true)) {
                    this.ID_Control_TypeField = value;
                    this.RaisePropertyChanged("ID_Control_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType {
            get {
                return this.ID_DataSourceTypeField;
            }
            set {
                if ((this.ID_DataSourceTypeField.Equals(value) != true)) {
                    this.ID_DataSourceTypeField = value;
                    this.RaisePropertyChanged("ID_DataSourceType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter {
            get {
                return this.ID_WF_ParameterField;
            }
            set {
                if ((this.ID_WF_ParameterField.Equals(value) != true)) {
                    this.ID_WF_ParameterField = value;
                    this.RaisePropertyChanged("ID_WF_Parameter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LDAP {
            get {
                return this.LDAPField;
            }
            set {
                if ((object.ReferenceEquals(this.LDAPField, value) != true)) {
                    this.LDAPField = value;
                    this.RaisePropertyChanged("LDAP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LDAP_DisplayName {
            get {
                return this.LDAP_DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LDAP_DisplayNameField, value) != true)) {
                    this.LDAP_DisplayNameField = value;
                    this.RaisePropertyChanged("LDAP_DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.ExecutionController.WF_Parameter_DTO WF_Parameter {
            get {
                return this.WF_ParameterField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_ParameterField, value) != true)) {
                    this.WF_ParameterField = value;
                    this.RaisePropertyChanged("WF_Parameter");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// WF_Parameter_Config_DTO
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_Config_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public class WF_Parameter_Config_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_ParameterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.ExecutionController.WF_Parameter_DTO WF_ParameterField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter {
            get {
                return this.ID_WF_ParameterField;
            }
            set {
                if ((this.ID_WF_ParameterField.Equals(value) != true)) {
                    this.ID_WF_ParameterField = value;
                    this.RaisePropertyChanged("ID_WF_Parameter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.ExecutionController.WF_Parameter_DTO WF_Parameter {
            get {
                return this.WF_ParameterField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_ParameterField, value) != true)) {
                    this.WF_ParameterField = value;
                    this.RaisePropertyChanged("WF_Parameter");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
