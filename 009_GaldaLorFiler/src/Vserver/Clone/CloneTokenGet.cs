namespace GaldaLor.Filer.Vserver.Clone {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///This API shows the information about WAFL_ID.
    ///</summary>
    [XmlRoot("clone-token-get")]
    public partial class CloneTokenGet : NaApi<CloneTokenGetResult> {
        private string NodeField;
        private string TokenUuidField;
        
        /// <summary>
        ///This specifies the node of the WAFL_ID whose information is to be retrieved.<br></br>
        ///<br></br>
        ///Precondition : If no node is specified then this API will fetch information about all available nodes in the
        ///cluster.
        ///</summary>
        [XmlElement("node")]
        public string Node {
            // A null node leaves the element out, and information is then fetched for all
            // available nodes in the cluster.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        ///Specifies the UUID of the WAFL_ID whose information is to be retrieved.
        ///</summary>
        [XmlElement("token-uuid")]
        public string TokenUuid {
            // The UUID is passed as text and is not parsed or checked for format here.
            get {
                return this.TokenUuidField;
            }
            set {
                this.TokenUuidField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>clone-token-get</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CloneTokenGetResult : ApiResult {
        private CloneTokenInfo CloneTokenInfoField;
        
        /// <summary>
        ///Contains a WAFL_ID.
        ///</summary>
        [XmlElement("clone-token-info")]
        public CloneTokenInfo CloneTokenInfo {
            // This maps a single clone-token-info element, not a list.
            get {
                return this.CloneTokenInfoField;
            }
            set {
                this.CloneTokenInfoField = value;
            }
        }
    }
}
