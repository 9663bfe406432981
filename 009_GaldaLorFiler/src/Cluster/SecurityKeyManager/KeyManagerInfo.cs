using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
    /// <summary>
    /// Key Manager Information
    /// </summary>
    [XmlRoot("key-manager-info")]
    public class KeyManagerInfo : NaSerializable {
        /// <summary>
        /// IP Address of the Key Management Server
        /// </summary>
        [XmlElement("key-manager-ip-address")]
        public string KeyManagerIpAddress { get; set; }

        /// <summary>
        /// The result that has to be either pass or fail
        /// </summary>
        [XmlElement("key-manager-server-status")]
        public string KeyManagerServerStatus { get; set; }

        /// <summary>
        /// Name of the node attempting the authentication
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { get; set; }
    }

    /// <summary>
    /// Key Id Info
    /// </summary>
    [XmlRoot("key-id-info")]
    public class KeyIdInfo : NaSerializable {
        /// <summary>
        /// Indicates the generated key is a globally unique identifier that refers to the NSE authentication key
        /// </summary>
        [XmlElement("key-id")]
        public string KeyId { get; set; }

        /// <summary>
        /// The string tag that is provided as input to this API
        /// </summary>
        [XmlElement("key-tag")]
        public string KeyTag { get; set; }

        /// <summary>
        /// status of key restoration
        /// </summary>
        [XmlElement("restored")]
        public bool? Restored { get { return _restored; } set { _restored = value; _restoredSpecified = true; } }
        /// <summary>
        /// Three states: true, false, or null when the response has no restored element. Test for
        /// null before treating a key as not restored, since null and false mean different things
        /// here.
        /// </summary>
        private bool? _restored;
        /// <summary>
        /// Assignment flag for Restored. It is set even when null is assigned and is never reset by
        /// this class.
        /// </summary>
        private bool _restoredSpecified;
    }
}
