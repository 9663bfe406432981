/*
 * Request for fcp-wwpnalias-remove, typed to FcpWwpnaliasRemoveResult, carrying an alias string
 * and a wwpn string.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fcp-wwpnalias-remove")]
    public class FcpWwpnaliasRemove : NaApi<FcpWwpnaliasRemoveResult> {
        
        /// <summary>
        /// Neither string has a Specified flag, so either may be sent alone, since a null one is
        /// just omitted; neither is validated here.
        /// </summary>
        private string aliasField;
        
        private string wwpnField;
        
        public FcpWwpnaliasRemove() {
        }
        
        [XmlElement("alias")]
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        [XmlElement("wwpn")]
        public string Wwpn {
            get {
                return this.wwpnField;
            }
            set {
                this.wwpnField = value;
            }
        }
    }
}
