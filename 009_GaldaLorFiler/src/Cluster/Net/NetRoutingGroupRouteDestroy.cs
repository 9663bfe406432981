/*
 * Carries the arguments of a net-routing-group-route-destroy request, and NaApi binds
 * NetRoutingGroupRouteDestroyResult to it as the response type. The destination address, routing
 * group and vserver are plain strings, and XmlSerializer leaves out any that are null.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-routing-group-route-destroy")]

    public partial class NetRoutingGroupRouteDestroy : NaApi<NetRoutingGroupRouteDestroyResult>
    {
        /// <summary>
        /// The destination is kept as unparsed text, so any string is sent unchanged, and no field
        /// is required by this class.
        /// </summary>
        private string DestinationAddressField;
        private string RoutingGroupField;
        private string VserverField;
        /// <summary>
        /// string Element destinationAddress
        /// </summary>
        [XmlElement("destination-address")]
        public string DestinationAddress
        {
            get { return DestinationAddressField; }
            set { DestinationAddressField=value;}
        }
        
        /// <summary>
        /// string Element routingGroup
        /// </summary>
        [XmlElement("routing-group")]
        public string RoutingGroup
        {
            get { return RoutingGroupField; }
            set { RoutingGroupField=value;}
        }
        
        /// <summary>
        /// string Element vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField=value;}
        }
    }
}
