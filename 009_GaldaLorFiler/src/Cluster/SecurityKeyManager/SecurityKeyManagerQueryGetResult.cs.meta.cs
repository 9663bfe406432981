namespace GaldaLor.Filer.Cluster.SecurityKeyManager {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecurityKeyManagerQueryGetResult : GaldaLor.ApiResult {
        
        public SecurityKeyManagerQueryGetResult() {
        }
        
        /// <summary>
        /// Null when the reply has no attributes element.
        /// </summary>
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
