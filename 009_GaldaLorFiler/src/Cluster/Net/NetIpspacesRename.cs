namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    ///
    /// Rename an IPspace.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-ipspaces-rename")]
    public partial class NetIpspacesRename : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetIpspacesRenameResult> {
        private string IpspaceField;
        private string NewNameField;
        
        /// <summary>
        /// Name of IPspace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace {
            // The IPspace's current name. After the call succeeds, it is no longer valid in other
            // requests.
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }
        
        /// <summary>
        /// New name for IPspace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("new-name")]
        public string NewName {
            // The name the IPspace takes. From then on, calls that take an IPspace, such as
            // NetPortBroadcastDomainAddPorts.Ipspace, must use this name.
            get {
                return this.NewNameField;
            }
            set {
                this.NewNameField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NetIpspacesRenameResult : GaldaLor.ApiResult {
    }
}
