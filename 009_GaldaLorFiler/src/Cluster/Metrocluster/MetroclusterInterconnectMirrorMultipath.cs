namespace GaldaLor.Filer.Cluster.Metrocluster {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// Multipath config for this node.
    /// </p>
    /// </summary>
    [XmlRoot("metrocluster-interconnect-mirror-multipath")]
    public class MetroclusterInterconnectMirrorMultipath : NaSerializable {
        
        /// <summary>
        /// The policy is free text and is not checked here. A null MultipathPolicy is simply
        /// omitted from the XML.
        /// </summary>
        private string MultipathPolicyField;
        
        /// <summary>
        /// Settings are per node, and NodeName selects which node.
        /// </summary>
        private string NodeNameField;
        
        /// <summary>
        /// Multipath Policy for this node.
        /// </summary>
        [XmlElement("multipath-policy")]
        public string MultipathPolicy {
            get {
                return this.MultipathPolicyField;
            }
            set {
                this.MultipathPolicyField = value;
            }
        }
        
        /// <summary>
        /// Name of the node for which multipath_policy is queried or modified.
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
    }
}
