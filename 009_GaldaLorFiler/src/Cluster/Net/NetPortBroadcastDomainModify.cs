namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Modifies the network port attributes of a broadcast domain in an ipspace.
    /// </summary>
    [XmlRootAttribute("net-port-broadcast-domain-modify")]
    public partial class NetPortBroadcastDomainModify : NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainModifyResult>
    {
        private global::System.String BroadcastDomainField;
        private global::System.String IpspaceField;
        private global::System.Nullable<global::System.Int64> MtuField;
        /// <summary>
        /// Broadcast domain
        /// </summary>
        [XmlElement("broadcast-domain")]
        public System.String BroadcastDomain
        {
            // BroadcastDomain and Ipspace together name the domain being modified.
            get { return this.BroadcastDomainField; }
            set { this.BroadcastDomainField = value; }
        }

        /// <summary>
        /// Specifies the Ipspace.
        /// </summary>
        [XmlElement("ipspace")]
        public System.String Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }

        /// <summary>
        /// Maximum transmission unit
        /// </summary>
        [XmlElement("mtu")]
        public System.Nullable<System.Int64> Mtu
        {
            get { return this.MtuField; }
            set { this.MtuField = value; }
        }

        public NetPortBroadcastDomainModify()
        {
        }
    }

    /// <summary>
    /// Results for "net-port-broadcast-domain-modify".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetPortBroadcastDomainModifyResult : ApiResult
    {
        private global::System.String PortUpdateStatusCombinedField;
        /// <summary>
        /// Status of the cluster wide port update
        /// </summary>
        [XmlElement("port-update-status-combined")]
        public System.String PortUpdateStatusCombined
        {
            // PortUpdateStatusCombined is a single combined string, and no per-port detail is
            // mapped here.
            get { return this.PortUpdateStatusCombinedField; }
            set { this.PortUpdateStatusCombinedField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public NetPortBroadcastDomainModifyResult()
        {
        }
    }
}
