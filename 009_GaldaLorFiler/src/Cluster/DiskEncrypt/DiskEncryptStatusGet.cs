namespace GaldaLor.Filer.Cluster.DiskEncrypt {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Displays a node's disk encryption status.<br /><br /><b>Note:</b> <p class="Beforenote"> &nbsp;<img alt="Image representing confidential information." src="note_imagefiles/ngen083.gif" /> This API is deprecated.</p>
    /// </summary>

    [XmlRoot("disk-encrypt-status-get")]
    public partial class DiskEncryptStatusGet : global::GaldaLor.NaApi<DiskEncryptStatusGetResult>
    {
        private DiskEncryptShowStatusInfo DesiredAttributesField;
        private string NodeNameField;

        /// <summary>
        /// Shares the DiskEncryptShowStatusInfo type with the result's Attributes, so the template
        /// has the same shape as the answer. A null value leaves the element out.
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiskEncryptShowStatusInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// The node for which to show disk encryption status. The node can be specified by name or UUID.  This parameter is deprecated and will no longer be available in future releases.
        /// </summary>
        
        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            // A null name is not written, so no node is sent. The string goes out as given,
            // whether it is a name or a UUID.
            set { NodeNameField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="DiskEncryptStatusGet"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class DiskEncryptStatusGetResult : global::GaldaLor.ApiResult
    {
        private DiskEncryptShowStatusInfo AttributesField;

        /// <summary>
        /// Stays null when the response has no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public DiskEncryptShowStatusInfo Attributes {
            get { return AttributesField; }
            set { AttributesField = value; }
        }
    }
}
