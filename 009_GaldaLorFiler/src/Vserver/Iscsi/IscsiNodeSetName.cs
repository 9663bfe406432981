namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets the node name for iSCSI node.
    /// </summary>
    [XmlRoot("iscsi-node-set-name")]
    public partial class IscsiNodeSetName : GaldaLor.NaApi<IscsiNodeSetNameResult> {
        private string NodeNameField;
        /// <summary>
        /// Element node-name
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            // Sent as given; the property does no format check on the node name, and null omits
            // node-name.
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
}
