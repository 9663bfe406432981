/*
 * Maps a security-ssh-info element that holds a vserver name and two string lists: cipher names
 * and key exchange algorithm names. Each list is read and written through an XML wrapper element.
 */
namespace GaldaLor.Filer.Vserver.Security {
    using global::System.Xml.Serialization;
    
    [global::System.Xml.Serialization.XmlRootAttribute("security-ssh-info")]
    public class SecuritySshInfo : NaSerializable {
        
        private string[] ciphersField;
        
        private string[] keyExchangeAlgorithmsField;
        
        private string vserverNameField;
        
        /// <summary>
        /// The wrapper and its items are both named ciphers. Two entries serialize as
        /// &lt;ciphers&gt;&lt;ciphers&gt;a&lt;/ciphers&gt;&lt;ciphers&gt;b&lt;/ciphers&gt;&lt;/ciphers&gt;,
        /// so both attribute names must match the XML exactly.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ciphers")]
        [global::System.Xml.Serialization.XmlArrayAttribute("ciphers")]
        public string[] Ciphers {
            get {
                return this.ciphersField;
            }
            set {
                this.ciphersField = value;
            }
        }
        
        /// <summary>
        /// Here the wrapper is key-exchange-algorithms but each entry is a &lt;kex-algorithms&gt;
        /// element. A null array writes no wrapper at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("key-exchange-algorithms")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("kex-algorithms")]
        public string[] KeyExchangeAlgorithms {
            get {
                return this.keyExchangeAlgorithmsField;
            }
            set {
                this.keyExchangeAlgorithmsField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vserver-name")]
        public string VserverName {
            get {
                return this.vserverNameField;
            }
            set {
                this.vserverNameField = value;
            }
        }
    }
}
