namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class StorageShelfSetLedStateResult : GaldaLor.ApiResult {
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("ses-generic-info", Namespace="", IsNullable=false)]
    public partial class SesGenericInfo : GaldaLor.NaSerializable {
        private string SesChassisPartNumberField;
        private string SesConfigAccessField;
        private string SesConfigAccessControllerNameField;
        private string SesConfigAccessShelfIdField;
        private global::System.Nullable<long> SesConfigAccessSourceIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SesConfigAccessSourceIdSpecified;
        private string SesContactStateField;
        private string SesLogicalIdField;
        private string SesMidplanePartNumberField;
        private string SesMidplaneSerialNumberField;
        private string SesProductIdField;
        private string SesProductRevisionField;
        private string SesVendorIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-chassis-part-number")]
        public string SesChassisPartNumber {
            get {
                return this.SesChassisPartNumberField;
            }
            set {
                this.SesChassisPartNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access")]
        public string SesConfigAccess {
            get {
                return this.SesConfigAccessField;
            }
            set {
                this.SesConfigAccessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-controller-name")]
        public string SesConfigAccessControllerName {
            get {
                return this.SesConfigAccessControllerNameField;
            }
            set {
                this.SesConfigAccessControllerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-shelf-id")]
        public string SesConfigAccessShelfId {
            get {
                return this.SesConfigAccessShelfIdField;
            }
            set {
                this.SesConfigAccessShelfIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-config-access-source-id")]
        public System.Nullable<long> SesConfigAccessSourceId {
            get {
                return this.SesConfigAccessSourceIdField;
            }
            set {
                this.SesConfigAccessSourceIdField = value;
                this.SesConfigAccessSourceIdSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-contact-state")]
        public string SesContactState {
            get {
                return this.SesContactStateField;
            }
            set {
                this.SesContactStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-logical-id")]
        public string SesLogicalId {
            get {
                return this.SesLogicalIdField;
            }
            set {
                this.SesLogicalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-midplane-part-number")]
        public string SesMidplanePartNumber {
            get {
                return this.SesMidplanePartNumberField;
            }
            set {
                this.SesMidplanePartNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-midplane-serial-number")]
        public string SesMidplaneSerialNumber {
            get {
                return this.SesMidplaneSerialNumberField;
            }
            set {
                this.SesMidplaneSerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-product-id")]
        public string SesProductId {
            get {
                return this.SesProductIdField;
            }
            set {
                this.SesProductIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-product-revision")]
        public string SesProductRevision {
            get {
                return this.SesProductRevisionField;
            }
            set {
                this.SesProductRevisionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ses-vendor-id")]
        public string SesVendorId {
            get {
                return this.SesVendorIdField;
            }
            set {
                this.SesVendorIdField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("module-info", Namespace="", IsNullable=false)]
    public partial class ModuleInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<bool> IsModuleErrorField;
        private global::System.Nullable<bool> IsSasExpanderMasterModuleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSasExpanderMasterModuleSpecified;
        private global::System.Nullable<int> ModuleNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-module-error")]
        public System.Nullable<bool> IsModuleError {
            get {
                return this.IsModuleErrorField;
            }
            set {
                this.IsModuleErrorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-sas-expander-master-module")]
        public System.Nullable<bool> IsSasExpanderMasterModule {
            get {
                return this.IsSasExpanderMasterModuleField;
            }
            set {
                this.IsSasExpanderMasterModuleField = value;
                this.IsSasExpanderMasterModuleSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("module-number")]
        public System.Nullable<int> ModuleNumber {
            get {
                return this.ModuleNumberField;
            }
            set {
                this.ModuleNumberField = value;
            }
        }
    }
}
