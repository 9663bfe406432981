namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns the current status of controller failover on the
    /// specified node.
    /// </summary>
    [XmlRoot("cf-status")]
    public partial class CfStatus : NaApi<CfStatusResult> {
        private string NodeField;
        /// <summary>
        /// Specifies the name of the node for which to show the
        /// current controller failover status. If you do not specify
        /// a name, then all nodes are displayed.
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get {
                // Leave null to get the status of every node; a name limits the reply to that
                // node.
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }
}
