namespace GaldaLor.Filer.Cluster.Net {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("net-port-broadcast-domain-get")]
    public partial class NetPortBroadcastDomainGet : GaldaLor.NaApi<NetPortBroadcastDomainGetResult> {
        private string BroadcastDomainField;
        private GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo DesiredAttributesField;
        private string IpspaceField;
        
        /// <summary>
        /// This request has no tag or max-records, and its reply holds a single record. Null
        /// strings are left out of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("broadcast-domain")]
        public string BroadcastDomain {
            get {
                return this.BroadcastDomainField;
            }
            set {
                this.BroadcastDomainField = value;
            }
        }
        
        /// <summary>
        /// DesiredAttributes uses the same NetPortBroadcastDomainInfo type that the reply returns.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("ipspace")]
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
