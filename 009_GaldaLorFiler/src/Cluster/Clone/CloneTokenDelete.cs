namespace GaldaLor.Filer.Cluster.Clone
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The clone-token-delete API deletes a token that has been initializedrepresenting the lock on an operation to enable cluster-mode atomic restore clones. Use clone-token-init API to initialize the token and pass it as parameter to thefollowing APIs for atomic restore operation.
    /// </summary>
    [XmlRoot("clone-token-delete")]
    public partial class CloneTokenDelete : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Clone.CloneTokenDeleteResult>
    {
        private string NodeField;
        private string TokenUuidField;
        /// <summary>
        /// Name of the node.
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            // Node and token-uuid are sent as independent elements. Nothing here checks that the
            // token was issued on the same node.
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Token UUID returned in clone-token-init API call.
        /// </summary>
        [XmlElement("token-uuid")]
        public string TokenUuid
        {
            // The token is stored as the raw string returned by clone-token-init. No format or
            // length check is made before it is sent.
            get
            {
                return this.TokenUuidField;
            }
            set
            {
                this.TokenUuidField = value;
            }
        }
    }
}
