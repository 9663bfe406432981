namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Retrieves key manager restore information of a Vserver.
    /// </summary>
    [XmlRootAttribute("security-key-manager-restore-get")]
    public partial class SecurityKeyManagerRestoreGet : NaApi<GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerRestoreGetResult>
    {
        private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerRestoreInfo DesiredAttributesField;
        private global::System.String KeyManagerIpAddressField;
        private global::System.String KeyTagField;
        private global::System.String NodeNameField;
        /// <summary>
        /// The attributes that are to appear in the
        /// response.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerRestoreInfo DesiredAttributes
        {
            // DesiredAttributes and the result's Attributes share KeyManagerRestoreInfo: the
            // request sends a template that names which fields the reply should fill.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// The external key manager server (KMIP) IP address you want to query for
        /// key restore details.
        /// </summary>
        [XmlElement("key-manager-ip-address")]
        public System.String KeyManagerIpAddress
        {
            // KeyManagerIpAddress is sent as a string with no address-format check on set.
            get { return this.KeyManagerIpAddressField; }
            set { this.KeyManagerIpAddressField = value; }
        }

        /// <summary>
        /// The key tag you want to query for key restore
        /// details. The key tag can be a node management UUID or wrapped key ID.
        /// </summary>
        [XmlElement("key-tag")]
        public System.String KeyTag
        {
            // KeyTag takes either form as a string, and nothing here tells a UUID from a wrapped
            // key ID.
            get { return this.KeyTagField; }
            set { this.KeyTagField = value; }
        }

        /// <summary>
        /// The node on which you want to run the
        /// restore query.
        /// </summary>
        [XmlElement("node-name")]
        public System.String NodeName
        {
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
        }

        public SecurityKeyManagerRestoreGet()
        {
        }
    }

    /// <summary>
    /// Results for "security-key-manager-restore-get".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SecurityKeyManagerRestoreGetResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerRestoreInfo AttributesField;
        /// <summary>
        /// The key manager restore information with the specified
        /// query parameters.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerRestoreInfo Attributes
        {
            // If the reply has no attributes element, XmlSerializer leaves this null.
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }

        /// <summary>
        /// Every result class uses the root name "results". The NaApi type argument decides which
        /// one a reply is read into.
        /// </summary>
        public SecurityKeyManagerRestoreGetResult()
        {
        }
    }
}
