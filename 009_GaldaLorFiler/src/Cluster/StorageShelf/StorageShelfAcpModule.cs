namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System.Xml.Serialization;
    using global::System.Collections.Generic;
    using GaldaLor;
    
    
    /// <summary>
    /// Information about ACP Modules found in storage
    ///             shelf.
    /// </summary>
    [XmlRoot("storage-shelf-acp-module")]
    public partial class StorageShelfAcpModule : NaSerializable {
        private long? AcpaIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AcpaIdSpecified;
        private string AdapterNameField;
        private string[] CorrectiveActionField;
        private long[] ErrorIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorIdSpecified;
        private string[] ErrorSeverityField;
        private string[] ErrorTextField;
        private string[] ErrorTypeField;
        private string FirmwareVersionField;
        private string IomTypeField;
        private decimal? LastContactField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastContactSpecified;
        private string MacAddressField;
        private string ModuleAddressField;
        private string ModuleNameField;
        private string NodeNameField;
        private string ProtocolVersionField;
        private string ShelfIdField;
        private string ShelfSerialNumberField;
        private string StackIdField;
        private string StateField;
        /// <summary>
        /// Slot number of the ACPA (10G Ethernet daughter card), which is directly
        /// wired to the ACPB via 10G Ethernet cables.
        /// </summary>
        [XmlElement("acpa-id")]
        public long? AcpaId {
            // Null when the reply omits the slot number. Assigning any value marks it specified.
            get {
                return this.AcpaIdField;
            }
            set {
                this.AcpaIdField = value;
                this.AcpaIdSpecified = true;
            }
        }
        
        /// <summary>
        /// ACP's adapter name
        /// </summary>
        [XmlElement("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
        
        /// <summary>
        /// Corrective actions
        /// </summary>
        [XmlArray("corrective-action")]
        [XmlArrayItem("string")]
        public string[] CorrectiveAction {
            // CorrectiveAction, ErrorSeverity, ErrorText and ErrorType are per-error lists. Check
            // that their lengths match before pairing entries by index.
            get {
                return this.CorrectiveActionField;
            }
            set {
                this.CorrectiveActionField = value;
            }
        }
        
        /// <summary>
        /// Error IDs
        /// </summary>
        [XmlArrayItem("integer")]
        [XmlArray("error-id")]
        public long[] ErrorId {
            get {
                return this.ErrorIdField;
            }
            set {
                this.ErrorIdField = value;
                this.ErrorIdSpecified = true;
            }
        }
        
        /// <summary>
        /// Severities of each error in the storage shelf
        /// ACP.
        /// </summary>
        [XmlArray("error-severity")]
        [XmlArrayItem("storage-shelf-error-severity")]
        public string[] ErrorSeverity {
            // Severities are kept as plain strings, each written as a
            // <storage-shelf-error-severity> item.
            get {
                return this.ErrorSeverityField;
            }
            set {
                this.ErrorSeverityField = value;
            }
        }
        
        /// <summary>
        /// Text version of each error in the storage shelf
        /// ACP.
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("error-text")]
        public string[] ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        /// <summary>
        /// Types of each error in the storage shelf  ACP.
        /// </summary>
        [XmlArray("error-type")]
        [XmlArrayItem("acp-error-type-enum")]
        public string[] ErrorType {
            // Each type is written as an <acp-error-type-enum> item but held as a plain string, so
            // unknown values pass through unchanged.
            get {
                return this.ErrorTypeField;
            }
            set {
                this.ErrorTypeField = value;
            }
        }
        
        /// <summary>
        /// ACP's firmware version
        /// </summary>
        [XmlElement("firmware-version")]
        public string FirmwareVersion {
            get {
                return this.FirmwareVersionField;
            }
            set {
                this.FirmwareVersionField = value;
            }
        }
        
        /// <summary>
        /// Physical connection on the
        ///                                 controller head side. Can be CNA, QSFP or embedded.
        /// </summary>
        [XmlElement("iom-type")]
        public string IomType {
            // Described as CNA, QSFP or embedded, but stored as unchecked text.
            get {
                return this.IomTypeField;
            }
            set {
                this.IomTypeField = value;
            }
        }
        
        /// <summary>
        /// Time since last contact to this module
        /// </summary>
        [XmlElement("last-contact")]
        public decimal? LastContact {
            // A decimal with no unit stated in this class. Null means the element was absent.
            get {
                return this.LastContactField;
            }
            set {
                this.LastContactField = value;
                this.LastContactSpecified = true;
            }
        }
        
        /// <summary>
        /// Mac address
        /// </summary>
        [XmlElement("mac-address")]
        public string MacAddress {
            get {
                return this.MacAddressField;
            }
            set {
                this.MacAddressField = value;
            }
        }
        
        /// <summary>
        /// Module's address, in hexadecimal format
        /// </summary>
        [XmlElement("module-address")]
        public string ModuleAddress {
            // A hexadecimal string, so parse it with hex rules rather than as a decimal number.
            get {
                return this.ModuleAddressField;
            }
            set {
                this.ModuleAddressField = value;
            }
        }
        
        /// <summary>
        /// ACP module's name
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
        /// Node name
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// Protocol version
        /// </summary>
        [XmlElement("protocol-version")]
        public string ProtocolVersion {
            // Separate from FirmwareVersion. The two versions are reported independently.
            get {
                return this.ProtocolVersionField;
            }
            set {
                this.ProtocolVersionField = value;
            }
        }
        
        /// <summary>
        /// Module's shelf ID
        /// </summary>
        [XmlElement("shelf-id")]
        public string ShelfId {
            get {
                return this.ShelfIdField;
            }
            set {
                this.ShelfIdField = value;
            }
        }
        
        /// <summary>
        /// Storage shelf serial number
        /// </summary>
        [XmlElement("shelf-serial-number")]
        public string ShelfSerialNumber {
            get {
                return this.ShelfSerialNumberField;
            }
            set {
                this.ShelfSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// Stack ID
        /// </summary>
        [XmlElement("stack-id")]
        public string StackId {
            get {
                return this.StackIdField;
            }
            set {
                this.StackIdField = value;
            }
        }
        
        /// <summary>
        /// Module's state
        /// </summary>
        [XmlElement("state")]
        public string State {
            // Free text state and not an enum, so compare it as a string.
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
    }
}
