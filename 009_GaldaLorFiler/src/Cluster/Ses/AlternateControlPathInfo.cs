namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// An alternate control path is an optional hardware component that works
    /// with an ESH module. It is a customized
    /// control path created by replacing the built-in/default control path
    /// component with either a SAS or ethernet path.
    /// </summary>
    [XmlRoot("alternate-control-path-info")]
    public partial class AlternateControlPathInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<int> AcpElementNoField;
        private string ControllerAcpConnectionStatusField;
        private string ControllerAcpDomainField;
        private string ControllerAcpEthernetPortField;
        private string ControllerAcpIpAddressField;
        private string ControllerAcpNetmaskField;
        private global::System.Nullable<bool> IsAcpElementErrorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAcpElementErrorSpecified;
        private global::System.Nullable<bool> IsAcpElementNotInstalledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAcpElementNotInstalledSpecified;
        private global::System.Nullable<bool> IsControllerAcpActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsControllerAcpActiveSpecified;
        private global::System.Nullable<bool> IsControllerAcpEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsControllerAcpEnabledSpecified;
        private string ModuleFirmwareRevisionField;
        private string ModuleIpAddressField;
        private string ModuleMacAddressField;
        private string ModuleNameField;
        private global::System.Nullable<long> ModuleResetCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ModuleResetCountSpecified;
        private string ModuleStatusField;
        private string ModuleStatusTimeField;
        /// <summary>
        /// Alternate control path module element number.
        /// </summary>
        [XmlElement("acp-element-no")]
        public System.Nullable<int> AcpElementNo {
            // Each entry describes one module, identified by AcpElementNo. The controller-acp-*
            // members describe the controller's side of the link, and the module-* members
            // describe the module. This setter sets no Specified flag.
            get {
                return this.AcpElementNoField;
            }
            set {
                this.AcpElementNoField = value;
            }
        }
        
        /// <summary>
        /// The connection status of the controller to the
        /// alternate control path module. Possible values:
        /// "up", "down", "info_unavailable".
        /// </summary>
        [XmlElement("controller-acp-connection-status")]
        public string ControllerAcpConnectionStatus {
            // The listed values are "up", "down" and "info_unavailable". "info_unavailable" means
            // the state is unknown, not that the link is down.
            get {
                return this.ControllerAcpConnectionStatusField;
            }
            set {
                this.ControllerAcpConnectionStatusField = value;
            }
        }
        
        /// <summary>
        /// The controller's network domain name.
        /// </summary>
        [XmlElement("controller-acp-domain")]
        public string ControllerAcpDomain {
            get {
                return this.ControllerAcpDomainField;
            }
            set {
                this.ControllerAcpDomainField = value;
            }
        }
        
        /// <summary>
        /// The ethernet port name used by the alternate control path module.
        /// </summary>
        [XmlElement("controller-acp-ethernet-port")]
        public string ControllerAcpEthernetPort {
            get {
                return this.ControllerAcpEthernetPortField;
            }
            set {
                this.ControllerAcpEthernetPortField = value;
            }
        }
        
        /// <summary>
        /// The controller's IP address for the network used for
        /// alternate control path module access.
        /// </summary>
        [XmlElement("controller-acp-ip-address")]
        public string ControllerAcpIpAddress {
            get {
                return this.ControllerAcpIpAddressField;
            }
            set {
                this.ControllerAcpIpAddressField = value;
            }
        }
        
        /// <summary>
        /// The controller's network subnet mask.
        /// </summary>
        [XmlElement("controller-acp-netmask")]
        public string ControllerAcpNetmask {
            get {
                return this.ControllerAcpNetmaskField;
            }
            set {
                this.ControllerAcpNetmaskField = value;
            }
        }
        
        /// <summary>
        /// If '(0)', there is no error. If non-zero
        /// value, there is a problem with the alternate control path
        /// module that needs attention.
        /// </summary>
        [XmlElement("is-acp-element-error")]
        public System.Nullable<bool> IsAcpElementError {
            // The reply's 0 maps to false here, so false means no module error.
            get {
                return this.IsAcpElementErrorField;
            }
            set {
                this.IsAcpElementErrorField = value;
                this.IsAcpElementErrorSpecified = true;
            }
        }
        
        /// <summary>
        /// If (0), the alternate control path module is installed.
        /// If non-zero value, the alternate control path module
        /// may not be installed.
        /// </summary>
        [XmlElement("is-acp-element-not-installed")]
        public System.Nullable<bool> IsAcpElementNotInstalled {
            // True says the module may be absent, not that it surely is.
            get {
                return this.IsAcpElementNotInstalledField;
            }
            set {
                this.IsAcpElementNotInstalledField = value;
                this.IsAcpElementNotInstalledSpecified = true;
            }
        }
        
        /// <summary>
        /// Set to true if the disk shelf gets connection from the
        /// alternate control path.
        /// </summary>
        [XmlElement("is-controller-acp-active")]
        public System.Nullable<bool> IsControllerAcpActive {
            // IsControllerAcpActive (the shelf uses the path) and IsControllerAcpEnabled (the
            // controller turned it on) are reported separately. Read both before acting.
            get {
                return this.IsControllerAcpActiveField;
            }
            set {
                this.IsControllerAcpActiveField = value;
                this.IsControllerAcpActiveSpecified = true;
            }
        }
        
        /// <summary>
        /// Set to true if the controller has enabled its
        /// alternate control path.
        /// </summary>
        [XmlElement("is-controller-acp-enabled")]
        public System.Nullable<bool> IsControllerAcpEnabled {
            get {
                return this.IsControllerAcpEnabledField;
            }
            set {
                this.IsControllerAcpEnabledField = value;
                this.IsControllerAcpEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Alternate control path module's firmware revision number.
        /// This element will be absent if the alternate control
        /// path module is not operational.
        /// </summary>
        [XmlElement("module-firmware-revision")]
        public string ModuleFirmwareRevision {
            // This is absent when the module is not operational, so check for null before use. The
            // same holds for ModuleIpAddress and ModuleMacAddress.
            get {
                return this.ModuleFirmwareRevisionField;
            }
            set {
                this.ModuleFirmwareRevisionField = value;
            }
        }
        
        /// <summary>
        /// Alternate control path module's IP address.
        /// This element is not valid if the alternate control
        /// path module is non-ethernet type. This element will
        /// be absent if the alternate control path module is not
        /// operational.
        /// </summary>
        [XmlElement("module-ip-address")]
        public string ModuleIpAddress {
            // Not valid for a non-ethernet module, even when a value is present.
            get {
                return this.ModuleIpAddressField;
            }
            set {
                this.ModuleIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Alternate control path module's network hardware
        /// MAC address. This element will be absent if the
        /// alternate control path module is not operational.
        /// </summary>
        [XmlElement("module-mac-address")]
        public string ModuleMacAddress {
            get {
                return this.ModuleMacAddressField;
            }
            set {
                this.ModuleMacAddressField = value;
            }
        }
        
        /// <summary>
        /// Alternate control path module name.
        /// </summary>
        [XmlElement("module-name")]
        public string ModuleName {
            get {
                return this.ModuleNameField;
            }
            set {
                this.ModuleNameField = value;
            }
        }
        
        /// <summary>
        /// Alternate control path module's reset count.
        /// </summary>
        [XmlElement("module-reset-count")]
        public System.Nullable<long> ModuleResetCount {
            get {
                return this.ModuleResetCountField;
            }
            set {
                // Every assignment, null included, sets ModuleResetCountSpecified.
                this.ModuleResetCountField = value;
                this.ModuleResetCountSpecified = true;
            }
        }
        
        /// <summary>
        /// A string describing the status of the alternate control
        /// path module. Refer to storage enclosure data reference
        /// manual for the list of possible values.
        /// </summary>
        [XmlElement("module-status")]
        public string ModuleStatus {
            // The possible values form an open set of strings, so avoid switching on a fixed list.
            get {
                return this.ModuleStatusField;
            }
            set {
                this.ModuleStatusField = value;
            }
        }
        
        /// <summary>
        /// A string describing the last time the alternate control
        /// path module's status changed. This field will be
        /// empty if the status had not changed since power-up.
        /// </summary>
        [XmlElement("module-status-time")]
        public string ModuleStatusTime {
            // An empty value means the status has not changed since power-up, so it cannot be
            // parsed as a time.
            get {
                return this.ModuleStatusTimeField;
            }
            set {
                this.ModuleStatusTimeField = value;
            }
        }
    }
}
