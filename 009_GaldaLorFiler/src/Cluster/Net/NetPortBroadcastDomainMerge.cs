/*
 * Carries the arguments of a net-port-broadcast-domain-merge request, and NaApi binds
 * NetPortBroadcastDomainMergeResult to it as the response type. Three strings name the source
 * broadcast domain, the target broadcast domain and the ipspace. XmlSerializer writes each one
 * only when it is non-null.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-port-broadcast-domain-merge")]

    public partial class NetPortBroadcastDomainMerge : NaApi<NetPortBroadcastDomainMergeResult>
    {
        private string BroadcastDomainField;
        /// <summary>
        /// Nothing checks that BroadcastDomain and IntoBroadcastDomain differ or are non-empty, so
        /// both are sent as given.
        /// </summary>
        private string IntoBroadcastDomainField;
        private string IpspaceField;
        /// <summary>
        /// string Element broadcastDomain
        /// </summary>
        [XmlElement("broadcast-domain")]
        public string BroadcastDomain
        {
            get { return BroadcastDomainField; }
            set { BroadcastDomainField=value;}
        }
        
        /// <summary>
        /// string Element intoBroadcastDomain
        /// </summary>
        [XmlElement("into-broadcast-domain")]
        public string IntoBroadcastDomain
        {
            get { return IntoBroadcastDomainField; }
            set { IntoBroadcastDomainField=value;}
        }
        
        /// <summary>
        /// string Element ipspace
        /// </summary>
        [XmlElement("ipspace")]
        public string Ipspace
        {
            get { return IpspaceField; }
            set { IpspaceField=value;}
        }
    }
}
