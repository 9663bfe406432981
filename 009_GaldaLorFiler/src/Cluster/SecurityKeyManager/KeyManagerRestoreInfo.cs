using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
    /// <summary>
    /// Key Manager Restore Operation Status
    /// </summary>
    [XmlRoot("key-manager-restore-info")]
    public class KeyManagerRestoreInfo : NaSerializable {
        /// <summary>
        /// Number of key-ids to be restored
        /// </summary>
        [XmlElement("key-id-count")]
        public long? KeyIdCount { get { return _keyIdCount; } set { _keyIdCount = value; _keyIdCountSpecified = true; } }
        /// <summary>
        /// The count sent by the server. Nothing here keeps it equal to the length of KeyIds, and
        /// it is null, not 0, when the element is absent.
        /// </summary>
        private long? _keyIdCount;
        /// <summary>
        /// Marks that KeyIdCount was assigned, whether by the caller or while the response was
        /// read.
        /// </summary>
        private bool _keyIdCountSpecified;

        /// <summary>
        /// The key-ids to be restored and their restore state
        /// </summary>
        [XmlArray("key-ids"), XmlArrayItem("key-id-info")]
        public KeyIdInfo[] KeyIds { get; set; }

        /// <summary>
        /// IP Address of the Key Management Server
        /// </summary>
        [XmlElement("key-manager-ip-address")]
        public string KeyManagerIpAddress { get; set; }

        /// <summary>
        /// Cluster-wide unique tag for every key generation request
        /// </summary>
        [XmlElement("key-tag")]
        public string KeyTag { get; set; }

        /// <summary>
        /// Name of the node attempting the authentication
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { get; set; }
    }
}
