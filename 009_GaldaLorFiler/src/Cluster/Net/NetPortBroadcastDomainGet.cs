/*
 * Describes a request written as a <net-port-broadcast-domain-get> element. It carries a broadcast
 * domain name, an ipspace name and an optional NetPortBroadcastDomainInfo under
 * <desired-attributes>. Its NaApi base takes NetPortBroadcastDomainGetResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-port-broadcast-domain-get")]
    public partial class NetPortBroadcastDomainGet : GaldaLor.NaApi<NetPortBroadcastDomainGetResult> {
        private string BroadcastDomainField;
        private GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo DesiredAttributesField;
        private string IpspaceField;
        
        /// <summary>
        /// Written as &lt;broadcast-domain&gt;. A null string is left out of the XML, so only the
        /// properties the caller sets appear in the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("broadcast-domain")]
        public string BroadcastDomain {
            get {
                return this.BroadcastDomainField;
            }
            set {
                this.BroadcastDomainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace {
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }
    }
}
