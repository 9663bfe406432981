namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Enables high-availability service. This API converts a reboot-only takeover cluster
    /// configuration into one with high-availability service. To enable high availability
    /// on both nodes of an HA pair, you must make the call on both nodes.
    /// </summary>
    [XmlRoot("cf-service-enable")]
    public partial class CfServiceEnable : NaApi<CfServiceEnableResult> {
        private string NodeField;
        
        /// <summary>
        /// Specifies the node for which takeover is to be enabled.
        /// </summary>
        [XmlElement("node")]
        public string Node {
            // A null node leaves the node element out of the request, because the serializer skips
            // null strings.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
}
