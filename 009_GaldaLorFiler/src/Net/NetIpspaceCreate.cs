/*
 * Request serialized as <net-ipspace-create>, whose whole payload is one nested IpspaceConfigInfo
 * written under <ipspace-config-info>. The reply type is NetIpspaceCreateResult, which has no
 * members.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Net {
    /// <summary>
    /// Create an IPspace.
    /// </summary>
    [XmlRoot("net-ipspace-create")]
    public partial class NetIpspaceCreate : NaApi<NetIpspaceCreateResult> {
        
        
        /// <summary>
        /// Left null, the nested element is not written at all.
        /// </summary>
        private IpspaceConfigInfo IpspaceConfigInfoField;
        
        /// <summary>
        /// IPspace configuration information
        /// </summary>
        [XmlElement("ipspace-config-info")]
        public IpspaceConfigInfo IpspaceConfigInfo {
            get {
                return this.IpspaceConfigInfoField;
            }
            set {
                this.IpspaceConfigInfoField = value;
            }
        }
    }
}
