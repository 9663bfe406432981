/*
 * Two XML data shapes describe a storage bridge: one holds the details of a single fc port, and
 * the other holds one error record for a bridge component. Both derive from NaSerializable and are
 * plain property bags. Each public property reads and writes one private backing field, and
 * XmlSerializer maps it to the hyphenated child element named in its attribute. Text values are
 * kept exactly as they appear in the XML, with no parsing or validation. The only numeric members
 * are Index and BridgeComponentId. Both are nullable and have public Specified flags that their
 * setters raise, so an unset value can be told apart from an assigned one.
 */
namespace GaldaLor.Filer.Cluster.StorageBridge {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Information about the fc ports associated with storage bridge.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-brige-fc-port-info")]
    public partial class StorageBrigeFcPortInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// The state is kept as raw text, and nothing here limits it to a fixed set of values.
        /// Comparisons must therefore handle any string, and also null when the
        /// administrative-state element is missing from the XML.
        /// </summary>
        private string AdministrativeStateField;
        private string ConfiguredConnectionModeField;
        /// <summary>
        /// The configured rate and the rate capability are strings, like NegotiatedDataRate below.
        /// Comparing any two of them is a text comparison unless the caller parses the values
        /// first.
        /// </summary>
        private string ConfiguredDataRateField;
        private string DataRateCapabilityField;
        /// <summary>
        /// The port WWN stays in whatever text form the XML carries; no case or separator
        /// normalisation happens here.
        /// </summary>
        private string FcPortWwnField;
        private long? IndexField;
        /// <summary>
        /// XmlSerializer reads this public flag to decide whether to write the index element, and
        /// sets it to true when it reads one. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
        private string NegotiatedDataRateField;
        private string OperationalStateField;
        /// <summary>
        /// The peer port name is null whenever the peer-port-name element is absent from the XML
        /// being read.
        /// </summary>
        private string PeerPortNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("administrative-state")]
        public string AdministrativeState {
            get {
                return this.AdministrativeStateField;
            }
            set {
                this.AdministrativeStateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("configured-connection-mode")]
        public string ConfiguredConnectionMode {
            get {
                return this.ConfiguredConnectionModeField;
            }
            set {
                this.ConfiguredConnectionModeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("configured-data-rate")]
        public string ConfiguredDataRate {
            get {
                return this.ConfiguredDataRateField;
            }
            set {
                this.ConfiguredDataRateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("data-rate-capability")]
        public string DataRateCapability {
            get {
                return this.DataRateCapabilityField;
            }
            set {
                this.DataRateCapabilityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("fc-port-wwn")]
        public string FcPortWwn {
            get {
                return this.FcPortWwnField;
            }
            set {
                this.FcPortWwnField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("index")]
        public long? Index {
            get {
                return this.IndexField;
            }
            set {
                this.IndexField = value;
                // Any assignment raises the flag, null included. For example, after Index = null,
                // Index is null but IndexSpecified is true, and it stays true until the field is
                // cleared directly.
                this.IndexSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("negotiated-data-rate")]
        public string NegotiatedDataRate {
            get {
                return this.NegotiatedDataRateField;
            }
            set {
                this.NegotiatedDataRateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operational-state")]
        public string OperationalState {
            get {
                return this.OperationalStateField;
            }
            set {
                this.OperationalStateField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("peer-port-name")]
        public string PeerPortName {
            get {
                return this.PeerPortNameField;
            }
            set {
                this.PeerPortNameField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Information about the errors associated with storage bridge.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-bridge-error-info")]
    public partial class StorageBridgeErrorInfo : GaldaLor.NaSerializable {
        private long? BridgeComponentIdField;
        /// <summary>
        /// This follows the same pattern as IndexSpecified. An error record whose XML lacks
        /// bridge-component-id deserializes with the id null and this flag false. That combination
        /// is distinct from a record where the element was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BridgeComponentIdSpecified;
        private string BridgeComponentNameField;
        private string BridgeComponentUniqueIdField;
        private string ErrorMessageField;
        /// <summary>
        /// Error type and severity are free text; nothing in this class ranks severities or maps
        /// types to codes, so any ordering has to be done by the caller.
        /// </summary>
        private string ErrorTypeField;
        private string SeverityField;
        [global::System.Xml.Serialization.XmlElementAttribute("bridge-component-id")]
        public long? BridgeComponentId {
            get {
                return this.BridgeComponentIdField;
            }
            set {
                this.BridgeComponentIdField = value;
                // The flag is raised on every assignment. An error record built in code therefore
                // has bridge-component-id marked as specified even when the id was set to null.
                this.BridgeComponentIdSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bridge-component-name")]
        public string BridgeComponentName {
            get {
                return this.BridgeComponentNameField;
            }
            set {
                this.BridgeComponentNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bridge-component-unique-id")]
        public string BridgeComponentUniqueId {
            get {
                return this.BridgeComponentUniqueIdField;
            }
            set {
                this.BridgeComponentUniqueIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-message")]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-type")]
        public string ErrorType {
            get {
                return this.ErrorTypeField;
            }
            set {
                this.ErrorTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("severity")]
        public string Severity {
            get {
                return this.SeverityField;
            }
            set {
                this.SeverityField = value;
            }
        }
    }
}
