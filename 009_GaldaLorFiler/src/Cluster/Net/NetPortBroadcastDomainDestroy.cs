/*
 * Models the "net-port-broadcast-domain-destroy" request, which names a broadcast domain and an
 * ipspace as two string elements, and its "results" reply, whose only string element reports the
 * combined port update status. The request type is tied to its reply type through the NaApi
 * generic argument.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Destroys a broadcast domain.
    /// </summary>
    [XmlRootAttribute("net-port-broadcast-domain-destroy")]
    public partial class NetPortBroadcastDomainDestroy : NaApi<GaldaLor.Filer.Cluster.Net.NetPortBroadcastDomainDestroyResult>
    {
        /// <summary>
        /// Both names are plain strings. XmlSerializer writes no element for one left null, since
        /// IsNullable is not set on their XmlElement attributes.
        /// </summary>
        private global::System.String BroadcastDomainField;
        private global::System.String IpspaceField;
        /// <summary>
        /// Specifies the Broadcast domain.
        /// </summary>
        [XmlElement("broadcast-domain")]
        public System.String BroadcastDomain
        {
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

        public NetPortBroadcastDomainDestroy()
        {
        }
    }

    /// <summary>
    /// Results for "net-port-broadcast-domain-destroy".
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetPortBroadcastDomainDestroyResult : ApiResult
    {
        /// <summary>
        /// Filled from the port-update-status-combined element of the reply, and stays null if the
        /// reply has none.
        /// </summary>
        private global::System.String PortUpdateStatusCombinedField;
        /// <summary>
        /// Status of the cluster wide port update
        /// </summary>
        [XmlElement("port-update-status-combined")]
        public System.String PortUpdateStatusCombined
        {
            get { return this.PortUpdateStatusCombinedField; }
            set { this.PortUpdateStatusCombinedField = value; }
        }

        public NetPortBroadcastDomainDestroyResult()
        {
        }
    }
}
