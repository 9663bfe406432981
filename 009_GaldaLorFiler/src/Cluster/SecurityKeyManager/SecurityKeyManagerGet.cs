/*
 * Describes a security-key-manager-get request for XML serialization, and NaApi binds
 * SecurityKeyManagerGetResult to it as the response type. A KeyManagerInfo serves as the
 * desired-attributes template, and node name and key manager address are plain strings.
 * XmlSerializer leaves out any of them that are null.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using global::System.Xml.Serialization;

    [XmlRoot("security-key-manager-get")]

    public partial class SecurityKeyManagerGet : NaApi<SecurityKeyManagerGetResult>
    {
        private KeyManagerInfo DesiredAttributesField;
        /// <summary>
        /// The address is kept as unparsed text, so nothing checks its format and any string is
        /// sent unchanged.
        /// </summary>
        private string KeyManagerIpAddressField;
        private string NodeNameField;
        /// <summary>
        /// Attributes of type KeyManagerInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public KeyManagerInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }

        /// <summary>
        /// string Element keyManagerIpAddress
        /// </summary>
        [XmlElement("key-manager-ip-address")]
        public string KeyManagerIpAddress
        {
            get { return KeyManagerIpAddressField; }
            set { KeyManagerIpAddressField=value;}
        }

        /// <summary>
        /// string Element nodeName
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            get { return NodeNameField; }
            set { NodeNameField=value;}
        }
    }
}
