namespace GaldaLor.Filer.Cluster.Clone {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Returns all available clone token attributes.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("clone-token-get")]
    public partial class CloneTokenGet : GaldaLor.NaApi<CloneTokenGetResult> {
        private string NodeField;
        private string TokenUuidField;
        /// <summary>
        /// Specifies the name of the node.  See cluster-nodes for further details.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                // Node names follow the cluster node APIs, and CloneTokenCreate takes the same
                // form.
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// The token id for the clone token.<p>Attributes: required-for-get</p>
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("token-uuid")]
        public string TokenUuid {
            get {
                // Required for the get. Use the TokenUuid returned in CloneTokenCreateResult,
                // since the token is looked up by it.
                return this.TokenUuidField;
            }
            set {
                this.TokenUuidField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class CloneTokenGetResult : ApiResult {
        private CloneTokenInfo CloneTokenInfoField;
        /// <summary>
        /// Attributes for obtained clone token.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("clone-token-info")]
        public CloneTokenInfo CloneTokenInfo {
            get {
                // Null when the reply has no clone-token-info element.
                return this.CloneTokenInfoField;
            }
            set {
                this.CloneTokenInfoField = value;
            }
        }
    }
}
