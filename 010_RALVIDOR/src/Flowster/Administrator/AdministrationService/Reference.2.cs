/*
 * Defines the data contracts for workflow parameters exchanged with the administration service.
 * There is a parameter type with its scalar settings and its lists of attached data-source,
 * script, config, test-value and value records, plus an Active Directory data-source record and a
 * name/value config record that each point back to a parameter. All three types follow one
 * pattern: private backing fields, public data-member properties whose setters store a new value
 * and raise PropertyChanged only when it differs, and an ExtensionData slot. Because each contract
 * is declared with IsReference=true, the serializer writes a shared object once and refers to it
 * by id afterwards, so a parameter and the children that point back to it can travel as a cycle.
 * No type here validates values or keeps an id field in step with its matching object field.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    /// <summary>
    /// WF_Parameter_DTO
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WF_Parameter_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds XML elements the serializer met but could not map to a member, so that they can be
        /// written back out unchanged. NonSerialized keeps it out of the [Serializable] formatter
        /// path; the data-contract serializer reaches it only through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField matters to formatters that use the [Serializable] path. A stream that
        /// lacks this field still deserializes, and the field keeps its default (null here) instead
        /// of failing the read.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADFilterField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADUSPropField;
        
        /// <summary>
        /// A plain int on this contract, while the Active Directory data-source contract carries a
        /// DataSource_Type_DTO object under the same member name. Code that moves values between
        /// the two cannot assign one to the other directly.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DataSource_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DependentsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DependsOnField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        /// <summary>
        /// With no IsRequired on its data member, a message that omits the ID element leaves this
        /// at 0, because the serializer does not run constructors and fields start at their type
        /// defaults.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Custom_Control_TypeField;
        
        /// <summary>
        /// Nullable key of the parameter group, alongside the WF_Parameter_GroupField object. The
        /// two are set independently, so one can be null while the other is filled.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_Parameter_GroupField;

        /// <summary>
        /// A non-nullable int, so an omitted element reads back as 0 rather than as "no value".
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_WF_TimestampField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InputScriptField;
        
        /// <summary>
        /// Nullable, unlike the int fields above, so "not set" (null) stays distinct from 0 across
        /// a round trip.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> InputVariableField;
        
        /// <summary>
        /// This and the two following bool fields default to false when their elements are missing
        /// from the message.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOptionalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPasswordField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVirtualField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAPField;
        
        /// <summary>
        /// Nullable bounds: null means the bound is absent, not DateTime.MinValue or MaxValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> MaxDateValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> MinDateValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderIndexField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OutputScriptField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> OutputVariableField;
        
        /// <summary>
        /// Three-state flag: null, false and true are all distinct values that the setter tells
        /// apart.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> TodayField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        /// <summary>
        /// Each list field stays null until a list is assigned or deserialized; readers should
        /// check for null before enumerating.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSourceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Config_DTO> WF_Parameter_ConfigField;
        
        /// <summary>
        /// A single group object rather than a list; with IsReference on the contract, several
        /// parameters that share one group instance serialize it once.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private WF_Parameter_Group_DTO WF_Parameter_GroupField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Powershell_DTO> WF_Parameter_PowershellField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSourceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_SSH_DTO> WF_Parameter_SSHField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_TestValue_DTO> WF_Parameter_TestValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSourceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSourceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_Value_DTO> WF_Parameter_ValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSourceField;
        
        /// <summary>
        /// Browsable(false) hides this from property grids and designers. The serializer fills it
        /// on read and emits its contents again on write, so elements from a newer contract version
        /// survive a read-modify-write cycle.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            // This setter raises no change notification, unlike every data-member setter in the
            // type.
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember without Name or Order uses the property name as the element name and sorts
        /// members alphabetically on the wire, so renaming a property changes both the element name
        /// and the element order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ADFilter {
            get {
                return this.ADFilterField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning the same instance
                // raises nothing, but assigning a separately built string with equal text still
                // stores it and raises PropertyChanged.
                if ((object.ReferenceEquals(this.ADFilterField, value) != true)) {
                    this.ADFilterField = value;
                    // The name is passed as a literal, so it must be kept identical to the
                    // property name or bound listeners will not match the event.
                    this.RaisePropertyChanged("ADFilter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Value-type setters compare with Equals, so content decides. Setting 3 when the field
        /// already holds 3 neither stores nor notifies; setting 4 stores it and raises one event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DataSource_Type {
            get {
                return this.DataSource_TypeField;
            }
            set {
                // Equals on an int boxes nothing here because the int overload is chosen, and it
                // cannot throw.
                if ((this.DataSource_TypeField.Equals(value) != true)) {
                    this.DataSource_TypeField = value;
                    this.RaisePropertyChanged("DataSource_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Dependents {
            get {
                return this.DependentsField;
            }
            set {
                if ((object.ReferenceEquals(this.DependentsField, value) != true)) {
                    this.DependentsField = value;
                    this.RaisePropertyChanged("Dependents");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Any change of the identifier raises an event like the other properties, with no check
        /// that the value is positive or unique.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// The setter uses Nullable&lt;int&gt;.Equals, which is safe when the current value is
        /// null. If the field holds null and null is assigned, Equals returns true and nothing
        /// fires; if it holds null and 7 is assigned, Equals is false, the field takes 7 and the
        /// event fires.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// Plain int, so an omitted element and 0 are indistinguishable after deserialization.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Same nullable comparison as ID_WF_Parameter_Group: null to null is no change, null to a
        /// number or a number to null is a change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Bool setter: only an actual flip between false and true stores the value and raises the
        /// event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Reference comparison as with the other string members; an empty string and null are
        /// different values here and either assignment raises the event when the other is held.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// DateTime equality compares ticks only and ignores DateTimeKind, so a value that differs
        /// from the stored one only in Kind is treated as unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> MaxDateValue {
            get {
                return this.MaxDateValueField;
            }
            set {
                // For example, replacing a stored local time with a UTC time of the same ticks
                // keeps the old value and its Kind, and raises nothing.
                if ((this.MaxDateValueField.Equals(value) != true)) {
                    this.MaxDateValueField = value;
                    this.RaisePropertyChanged("MaxDateValue");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// No range check: negative or duplicate order indexes are stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Nullable&lt;bool&gt;.Equals treats null as equal only to null, so moving from null to
        /// false counts as a change and fires the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Today {
            get {
                return this.TodayField;
            }
            set {
                // Example: with the field at null, assigning false stores false and raises
                // "Today"; assigning false again then raises nothing.
                if ((this.TodayField.Equals(value) != true)) {
                    this.TodayField = value;
                    this.RaisePropertyChanged("Today");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Setting the property compares list references only. Adding or removing items on the
        /// existing list raises no event, because List&lt;T&gt; does not report changes and the
        /// setter is not called.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource {
            get {
                return this.WF_Parameter_AD_DataSourceField;
            }
            set {
                // Replacing the list with a different instance holding the same items still counts
                // as a change and raises the event.
                if ((object.ReferenceEquals(this.WF_Parameter_AD_DataSourceField, value) != true)) {
                    this.WF_Parameter_AD_DataSourceField = value;
                    this.RaisePropertyChanged("WF_Parameter_AD_DataSource");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Setting this object does not update ID_WF_Parameter_Group, and setting that id does not
        /// load or clear this object; callers keep the two consistent themselves.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_Group_DTO WF_Parameter_Group {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Same list rules as the other list properties: null until assigned, and only a new list
        /// reference raises PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Last data member in alphabetical order, so it is also the last element written for this
        /// contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Field-like event; handlers run on whichever thread calls a property setter.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by all setters of this type; it builds a new PropertyChangedEventArgs for each
        /// call and does nothing if no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot turn the call into a null dereference.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously inside the setter, so an exception thrown by a
                // handler propagates out of the property assignment after the field has already
                // been updated.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// WF_Parameter_AD_DataSource_DTO
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_AD_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WF_Parameter_AD_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same extension-data slot as on the parameter contract: unknown elements are kept here
        /// across a round trip and skipped by the [Serializable] formatter path.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ADObjectTypeField;
        
        /// <summary>
        /// Object form of the control type, held alongside the numeric ID_Control_Type; neither
        /// field updates the other.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Custom_Control_Type_DTO Custom_Control_TypeField;
        
        /// <summary>
        /// A DataSource_Type_DTO object here, while the parameter contract carries an int under the
        /// same member name.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DataSource_Type_DTO DataSource_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        /// <summary>
        /// Numeric key of the control type; when the message omits it, it reads back as 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Control_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_DataSourceTypeField;
        
        /// <summary>
        /// Nullable key of the owning parameter, separate from the WF_ParameterField object
        /// reference below.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_ParameterField;
        
        /// <summary>
        /// Three states: null, false or true, each distinct to the setter.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> IsDefaultField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAPField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LDAP_DisplayNameField;
        
        /// <summary>
        /// Back reference to the owning parameter. Because the contracts use IsReference, a
        /// parameter that lists this record and this record pointing back to it serialize as one
        /// object plus a reference, not as endless nesting.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private WF_Parameter_DTO WF_ParameterField;
        
        /// <summary>
        /// Hidden from designers by Browsable(false); it is filled and emitted by the serializer,
        /// and its setter raises no event.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Object-valued property: a new instance raises the event even when it describes the same
        /// control type as the old one.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type {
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
        
        /// <summary>
        /// Reference comparison applies, so only assigning a different DataSource_Type_DTO
        /// instance, or null, counts as a change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Nullable compare: null to null is no change; any switch between null and a number fires
        /// the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// With the field at null, assigning true or false raises the event; reassigning the same
        /// bool value afterwards does not.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// String compared by reference, so equal text in a separate string instance still raises
        /// PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Assigning a parent here does not add this record to that parent's
        /// WF_Parameter_AD_DataSource list, and does not set ID_WF_Parameter.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter {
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
        
        /// <summary>
        /// Each contract declares its own event and raiser; subscribing on a parameter does not
        /// report changes made to its child records.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same guarded invocation as the parameter contract: the delegate is copied to a local,
        /// checked for null, then called synchronously with this instance as sender.
        /// </summary>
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
    [global::System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_Config_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WF_Parameter_Config_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Keeps unmapped XML elements for re-emission; excluded from the [Serializable] formatter
        /// path.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Defaults to 0 when the element is missing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        /// <summary>
        /// Nullable key of the parent parameter; null keeps "no parent id" distinct from 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_WF_ParameterField;
        
        /// <summary>
        /// Name and Value form a plain string pair with no uniqueness or format rule enforced here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        /// <summary>
        /// Stored as text whatever it represents; no parsing or conversion happens in this type.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        /// <summary>
        /// Back reference to the parent parameter, serialized by reference because of IsReference
        /// on the contract.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private WF_Parameter_DTO WF_ParameterField;
        
        /// <summary>
        /// Browsable(false) keeps it out of designers; the serializer reads and writes it.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Value compare with Equals: reassigning the current ID raises nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// null to null is unchanged; null to a value, or a value to null, fires the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Reference compare on strings: a fresh instance with equal text is treated as a change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Same reference rule as Name, so two equal values built at runtime each trigger the
        /// event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <summary>
        /// Setting the parent object leaves ID_WF_Parameter as it was, and does not add this record
        /// to the parent's WF_Parameter_Config list.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter {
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
        
        /// <summary>
        /// Handlers are invoked on the thread that runs the setter.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised only from the data-member setters of this type, after the field is already
        /// updated.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy guards against the handler list becoming empty between the check and
            // the call.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
