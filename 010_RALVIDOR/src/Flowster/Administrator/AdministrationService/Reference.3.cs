namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAgent", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataC" +
        "ontracts", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class CAgent : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CAgentSetting> SettingsField;
        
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
        public string AgentDescription {
            get {
                return this.AgentDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentDescriptionField, value) != true)) {
                    this.AgentDescriptionField = value;
                    this.RaisePropertyChanged("AgentDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentHash {
            get {
                return this.AgentHashField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentHashField, value) != true)) {
                    this.AgentHashField = value;
                    this.RaisePropertyChanged("AgentHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentName {
            get {
                return this.AgentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentNameField, value) != true)) {
                    this.AgentNameField = value;
                    this.RaisePropertyChanged("AgentName");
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
        public int ParentID {
            get {
                return this.ParentIDField;
            }
            set {
                if ((this.ParentIDField.Equals(value) != true)) {
                    this.ParentIDField = value;
                    this.RaisePropertyChanged("ParentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.CAgentSetting> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAgentSetting", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataC" +
        "ontracts", IsReference=true)]
    [System.SerializableAttribute()]
    public partial class CAgentSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AgentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingValueField;
        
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
        public int AgentID {
            get {
                return this.AgentIDField;
            }
            set {
                if ((this.AgentIDField.Equals(value) != true)) {
                    this.AgentIDField = value;
                    this.RaisePropertyChanged("AgentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingDescription {
            get {
                return this.AgentSettingDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingDescriptionField, value) != true)) {
                    this.AgentSettingDescriptionField = value;
                    this.RaisePropertyChanged("AgentSettingDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingName {
            get {
                return this.AgentSettingNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingNameField, value) != true)) {
                    this.AgentSettingNameField = value;
                    this.RaisePropertyChanged("AgentSettingName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingValue {
            get {
                return this.AgentSettingValueField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingValueField, value) != true)) {
                    this.AgentSettingValueField = value;
                    this.RaisePropertyChanged("AgentSettingValue");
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
