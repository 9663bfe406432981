/*
 * Models the fcp-wwpnalias-set request with an alias, a wwpn and an optional force switch.
 * FcpWwpnaliasSetResult maps the results root and adds no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
	[XmlRoot("fcp-wwpnalias-set")]
    public partial class FcpWwpnaliasSet: NaApi<FcpWwpnaliasSetResult> {
        private string AliasField;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string WwpnField;
        /// <summary>
        /// XmlElementAttribute is the full name of XmlElement, so these members map exactly as the
        /// XmlElement members elsewhere do.
        /// </summary>
        [XmlElementAttribute("alias")]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                this.AliasField = value;
            }
        }
        
        [XmlElementAttribute("force")]
        public bool? Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                // Force is sent only once it has been assigned; Force = false still writes force
                // with the value false.
                this.ForceSpecified = true;
            }
        }
        
        [XmlElementAttribute("wwpn")]
        public string Wwpn {
            get {
                return this.WwpnField;
            }
            set {
                this.WwpnField = value;
            }
        }
    }

	[XmlRoot("results")]
    public partial class FcpWwpnaliasSetResult : ApiResult {
    }
}
