namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("policy-info", Namespace="", IsNullable=false)]
    public partial class PolicyInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<bool> IsAdsMonitoredField;
        private global::System.Nullable<bool> IsEnabledField;
        private global::System.Nullable<bool> IsI2pEnabledField;
        private global::System.Nullable<bool> IsOfflineFilesOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineFilesOnlySpecified;
        private GaldaLor.Filer.Fpolicy.MonitoredOperationInfo[] MonitoredOperationsField;
        private GaldaLor.Filer.Fpolicy.MonitoredProtocolInfo[] MonitoredProtocolsField;
        private string NameField;
        private global::System.Nullable<long> NumberOfRequestsBlockedLocallyField;
        private global::System.Nullable<long> NumberOfScreenFailuresField;
        private global::System.Nullable<long> NumberOfScreenedFilesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-ads-monitored")]
        public System.Nullable<bool> IsAdsMonitored {
            get {
                return this.IsAdsMonitoredField;
            }
            set {
                this.IsAdsMonitoredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-enabled")]
        public System.Nullable<bool> IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-i2p-enabled")]
        public System.Nullable<bool> IsI2pEnabled {
            get {
                return this.IsI2pEnabledField;
            }
            set {
                this.IsI2pEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-offline-files-only")]
        public System.Nullable<bool> IsOfflineFilesOnly {
            get {
                return this.IsOfflineFilesOnlyField;
            }
            set {
                this.IsOfflineFilesOnlyField = value;
                this.IsOfflineFilesOnlySpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("monitored-operations")]
        [System.Xml.Serialization.XmlArrayItemAttribute("monitored-operation-info")]
        public GaldaLor.Filer.Fpolicy.MonitoredOperationInfo[] MonitoredOperations {
            get {
                return this.MonitoredOperationsField;
            }
            set {
                this.MonitoredOperationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("monitored-protocols")]
        [System.Xml.Serialization.XmlArrayItemAttribute("monitored-protocol-info")]
        public GaldaLor.Filer.Fpolicy.MonitoredProtocolInfo[] MonitoredProtocols {
            get {
                return this.MonitoredProtocolsField;
            }
            set {
                this.MonitoredProtocolsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("number-of-requests-blocked-locally")]
        public System.Nullable<long> NumberOfRequestsBlockedLocally {
            get {
                return this.NumberOfRequestsBlockedLocallyField;
            }
            set {
                this.NumberOfRequestsBlockedLocallyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("number-of-screen-failures")]
        public System.Nullable<long> NumberOfScreenFailures {
            get {
                return this.NumberOfScreenFailuresField;
            }
            set {
                this.NumberOfScreenFailuresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("number-of-screened-files")]
        public System.Nullable<long> NumberOfScreenedFiles {
            get {
                return this.NumberOfScreenedFilesField;
            }
            set {
                this.NumberOfScreenedFilesField = value;
            }
        }
    }
}
