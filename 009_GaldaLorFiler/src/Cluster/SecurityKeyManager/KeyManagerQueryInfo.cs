/*
 * Models one key manager query entry as an XML-serializable object under the
 * key-manager-query-info root. It holds a node name, a key manager address, a key tag, a key-ids
 * array of KeyIdInfo items, and a separate nullable key-id-count. The count is gated by a
 * Specified flag and is never derived from the array.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using global::System.Xml.Serialization;

    [XmlRoot("key-manager-query-info")]

    public partial class KeyManagerQueryInfo : NaSerializable
    {
        /// <summary>
        /// KeyIdCount is stored apart from KeyIds, so a count of 3 can sit beside an array of any
        /// length, or beside a null array.
        /// </summary>
        private long? KeyIdCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KeyIdCountSpecified;
        /// <summary>
        /// Serialized as a key-ids wrapper with one key-id-info item per entry. A null array leaves
        /// out the wrapper, and an empty array writes it with no items.
        /// </summary>
        private KeyIdInfo[] KeyIdsField;
        private string KeyManagerIpAddressField;
        private string KeyTagField;
        private string NodeNameField;
        /// <summary>
        /// long Element keyIdCount
        /// </summary>
        [XmlElement("key-id-count")]
        public long? KeyIdCount
        {
            get { return KeyIdCountField; }
            set 
            {
                KeyIdCountField=value; 
                // Raised on every assignment, including null, and otherwise set only when
                // XmlSerializer reads key-id-count through this setter.
                KeyIdCountSpecified=true;
            }
        }
        
        /// <summary>
        /// Attributes of type KeyIdInfo returned by this method
        /// </summary>
        [XmlArray("key-ids")]
        [XmlArrayItem("key-id-info")]
        public KeyIdInfo[] KeyIds
        {
            // The getter returns the stored array itself, so changing its items changes this
            // object's serialized output.
            get { return KeyIdsField; }
            set { KeyIdsField=value;}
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
        /// string Element keyTag
        /// </summary>
        [XmlElement("key-tag")]
        public string KeyTag
        {
            get { return KeyTagField; }
            set { KeyTagField=value;}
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
