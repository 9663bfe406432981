using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Security {
    /// <summary>
    /// Removes the ciphers or key exchange algorithm from the list of
    /// supported algorithm associated with Vserver's SSH server.
    /// Note, this API is only supported on dedicated admin Vserver.
    /// </summary>
    [XmlRoot("security-ssh-remove")]
    public partial class SecuritySshRemove: GaldaLor.NaApi<SecuritySshRemoveResult> {
        private string[] CiphersField;
        private string[] KeyExchangeAlgorithmsField;
        private string VserverField;
        /// <summary>
        /// Removes encryption ciphers from the list of ciphers associated with Vserver's SSH server.
        /// Note, at least 6 ciphers must be available for use by the SSH server.
        /// </summary>
        [XmlArray("ciphers")]
        [XmlArrayItem("ciphers")]
        public string[] Ciphers {
            // Wrapper and items share the name ciphers, giving nested ciphers elements. At least 6
            // ciphers must remain enabled after the removal.
            get {
                return this.CiphersField;
            }
            set {
                this.CiphersField = value;
            }
        }

        /// <summary>
        /// Removes key exchange algorithm from the list of algorithms associated with Vserver's SSH server.
        /// Note, at least 1 algorithm must be available for use by the SSH server.
        /// </summary>
        [XmlArray("key-exchange-algorithms")]
        [XmlArrayItem("kex-algorithms")]
        public string[] KeyExchangeAlgorithms {
            // Items go out as kex-algorithms inside key-exchange-algorithms. At least 1 algorithm
            // must remain.
            get {
                return this.KeyExchangeAlgorithmsField;
            }
            set {
                this.KeyExchangeAlgorithmsField = value;
            }
        }

        /// <summary>
        /// Vserver to whose SSH Server configuration ciphers will be removed. 
        /// The value for this field should be "admin". 
        /// This field specifies the Vserver on which this API's query will 
        /// be performed.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            // Must name the admin Vserver, the only place this call is supported.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
