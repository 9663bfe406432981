/*
 * Reply for security-key-manager-query-get under a <results> root, exposing the returned
 * KeyManagerQueryInfo as Attributes.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecurityKeyManagerQueryGetResult : GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when the reply has no &lt;attributes&gt; element, so callers should check it
        /// before reading its members.
        /// </summary>
        private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerQueryInfo AttributesField;
        
        public SecurityKeyManagerQueryGetResult() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerQueryInfo Attributes {
            get {
                return AttributesField;
            }
            set {
                AttributesField = value;
            }
        }
    }
}
