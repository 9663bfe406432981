namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;port-update-status-combined&gt;Record of port update status.&lt;/port-update-status-
    /// combined&gt;
    ///&lt;/results&gt;
    ///
    /// Especifica los puertos a agregar en el broadcast domain.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-port-broadcast-domain-add-ports")]
    public partial class NetPortBroadcastDomainAddPorts : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainAddPortsResult> {
        private string BroadcastDomainField;
        private string IpspaceField;
        private string[] PortsField;
        
        /// <summary>
        /// Name of broadcast domain.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("broadcast-domain")]
        public string BroadcastDomain {
            // A broadcast domain is named within an IPspace, so this name is read together with
            // Ipspace.
            get {
                return this.BroadcastDomainField;
            }
            set {
                this.BroadcastDomainField = value;
            }
        }
        
        /// <summary>
        /// Name of IPspace in which the broadcast
        /// domain resides. This must be same for all
        /// the ports specified in this API call.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace {
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }
        
        /// <summary>
        /// Ports that should be added to broadcast
        /// domain.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("ports")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-qualified-port-name")]
        public string[] Ports {
            // Each entry is written as its own net-qualified-port-name element inside ports. The
            // entries take the node:port form used for qualified port names, e.g. "node1:e0a".
            get {
                return this.PortsField;
            }
            set {
                this.PortsField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///  &lt;port-update-status-combined&gt;Record of port update status.&lt;/port-update-status-
    /// combined&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetPortBroadcastDomainAddPortsResult : GaldaLor.ApiResult {
        private string PortUpdateStatusCombinedField;
        
        /// <summary>
        /// Record of port update status. Contains
        /// the list of all the ports that are added
        /// in this broadcast-domain in the format
        /// “node_name:port_name”.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("port-update-status-combined")]
        public string PortUpdateStatusCombined {
            // This is a single string, not an array, even though it lists every added port.
            // Callers have to split it themselves to get the individual node_name:port_name
            // entries.
            get {
                return this.PortUpdateStatusCombinedField;
            }
            set {
                this.PortUpdateStatusCombinedField = value;
            }
        }
    }
}
