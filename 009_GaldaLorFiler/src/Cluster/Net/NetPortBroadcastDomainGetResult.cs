/*
 * Maps the <results> reply onto one NetPortBroadcastDomainInfo. If the reply has no <attributes>
 * element, Attributes stays null, so readers must check it before use.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetPortBroadcastDomainGetResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo AttributesField;
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
