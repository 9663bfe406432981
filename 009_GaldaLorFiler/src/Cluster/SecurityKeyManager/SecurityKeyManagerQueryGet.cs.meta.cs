/*
 * Request for security-key-manager-query-get, paired through NaApi with
 * SecurityKeyManagerQueryGetResult. Three string properties go out as child elements.
 * DesiredAttributes carries a KeyManagerQueryInfo object under <desired-attributes>, the same type
 * the result returns under <attributes>.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("security-key-manager-query-get")]
    public partial class SecurityKeyManagerQueryGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerQueryGetResult> {
        /// <summary>
        /// Null by default, in which case no &lt;desired-attributes&gt; element is written.
        /// </summary>
        private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerQueryInfo DesiredAttributesField;
        /// <summary>
        /// Kept as an unparsed string; no address format is checked.
        /// </summary>
        private string KeyManagerIpAddressField;
        private string KeyTagField;
        private string NodeNameField;
        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to build the object.
        /// </summary>
        public SecurityKeyManagerQueryGet() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerQueryInfo DesiredAttributes {
            get {
                return DesiredAttributesField;
            }
            set {
                DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("key-manager-ip-address")]
        public string KeyManagerIpAddress {
            get {
                return KeyManagerIpAddressField;
            }
            set {
                KeyManagerIpAddressField = value;
            }
        }
        
        /// <summary>
        /// Sent as-is under &lt;key-tag&gt;; a null value omits it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("key-tag")]
        public string KeyTag {
            get {
                return KeyTagField;
            }
            set {
                KeyTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return NodeNameField;
            }
            set {
                NodeNameField = value;
            }
        }
    }
}
