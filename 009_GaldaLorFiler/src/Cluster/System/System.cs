/*
 * Node-level system calls and records are mapped to XML. SystemNodePowerOn and
 * SystemImageUpdateGetAbort are requests that take only a node name. Each is tied through the
 * generic argument of NaApi to an empty result class derived from ApiResult. SystemNodeDiscovery
 * is a data record for one discovered node. SystemApiInfo records an API name, its license text
 * and a streaming flag. Every member is a property over a private field, and only the nullable
 * bools have Specified flags raised by their setters.
 */
namespace GaldaLor.Filer.Cluster.System {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Power on the specified node if it is in "power off" state.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-node-power-on")]
    public partial class SystemNodePowerOn : GaldaLor.NaApi<SystemNodePowerOnResult> {
        /// <summary>
        /// The node name is the only parameter of the power-on request. When it is null,
        /// XmlSerializer omits the node element, because strings are written only when non-null
        /// unless IsNullable is set.
        /// </summary>
        private string NodeField;
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Returns the result.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemNodePowerOnResult : GaldaLor.ApiResult {
    }
    
    /// <summary>
    ///<para>
    /// Node discovery.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-node-discovery")]
    public partial class SystemNodeDiscovery : GaldaLor.NaSerializable {
        private string ClusterNameField;
        private string ClusterUuidField;
        /// <summary>
        /// IsNodeInCluster is the only nullable member of the discovery record; null with
        /// IsNodeInClusterSpecified false means the XML did not say.
        /// </summary>
        private bool? IsNodeInClusterField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeInClusterSpecified;
        private string NodeField;
        private string NodeModelField;
        /// <summary>
        /// This is a plain long with no Specified flag, so XmlSerializer always writes it. When
        /// node-nvram-id is missing from the XML, the property keeps its default of 0, so an id of
        /// 0 cannot be told apart from an absent element.
        /// </summary>
        private long NodeNvramIdField;
        private string NodeSerialNumberField;
        /// <summary>
        /// PartnerNvramId has the same non-nullable shape as NodeNvramId, so a missing
        /// partner-nvram-id also reads as 0.
        /// </summary>
        private long PartnerNvramIdField;
        /// <summary>
        /// The version is kept as text, so comparing versions here is a string comparison; for
        /// example, "10" sorts before "9" ordinally.
        /// </summary>
        private string VersionField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("cluster-name")]
        public string ClusterName {
            get {
                return this.ClusterNameField;
            }
            set {
                this.ClusterNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("cluster-uuid")]
        public string ClusterUuid {
            get {
                return this.ClusterUuidField;
            }
            set {
                this.ClusterUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-node-in-cluster")]
        public bool? IsNodeInCluster {
            get {
                return this.IsNodeInClusterField;
            }
            set {
                this.IsNodeInClusterField = value;
                this.IsNodeInClusterSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-model")]
        public string NodeModel {
            get {
                return this.NodeModelField;
            }
            set {
                this.NodeModelField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-nvram-id")]
        public long NodeNvramId {
            get {
                return this.NodeNvramIdField;
            }
            set {
                this.NodeNvramIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-serial-number")]
        public string NodeSerialNumber {
            get {
                return this.NodeSerialNumberField;
            }
            set {
                this.NodeSerialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("partner-nvram-id")]
        public long PartnerNvramId {
            get {
                return this.PartnerNvramIdField;
            }
            set {
                this.PartnerNvramIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Abort the specified image update image that is in progress. 
    /// An error is returned if firmware update does not have the
    /// requested node.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-image-update-get-abort")]
    public partial class SystemImageUpdateGetAbort : GaldaLor.NaApi<SystemImageUpdateGetAbortResult> {
        /// <summary>
        /// As in SystemNodePowerOn, the node name is the only input, and a null value leaves the
        /// node element out of the abort request.
        /// </summary>
        private string NodeField;
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Returns the result.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemImageUpdateGetAbortResult : GaldaLor.ApiResult {
    }
    
    /// <summary>
    ///<para>
    /// API info.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-api-info")]
    public partial class SystemApiInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// IsStreaming follows the nullable flag pattern: the setter raises IsStreamingSpecified,
        /// so the element is written only after an assignment.
        /// </summary>
        private bool? IsStreamingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsStreamingSpecified;
        /// <summary>
        /// The license is kept as raw text and is not parsed or checked here.
        /// </summary>
        private string LicenseField;
        private string NameField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-streaming")]
        public bool? IsStreaming {
            get {
                return this.IsStreamingField;
            }
            set {
                this.IsStreamingField = value;
                this.IsStreamingSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("license")]
        public string License {
            get {
                return this.LicenseField;
            }
            set {
                this.LicenseField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
}
