namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Routing-group route info.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_common.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>routing-group-route-info<br />
    ///   Routing-group route info.
    ///   <ul>
    ///   <li>address-family<br />
    ///     Address family of the route. Examples: ipv4, ipv6
    ///   <li>destination-address<br />
    ///     Network address of the route destination.
    ///   <li>gateway-address<br />
    ///     Network address of the router for this route. This is the hop to the route destination.
    ///   <li>metric<br />
    ///     Hop count to the destination.
    ///   <li>routing-group<br />
    ///     Routing group name.
    ///   <li>vserver<br />
    ///     Vserver name.
    ///   </ul>
    /// </ul>
    /// </summary>
    [XmlRootAttribute("routing-group-route-info")]
    public partial class RoutingGroupRouteInfo : GaldaLor.NaSerializable {
        private string AddressFamilyField;
        private string DestinationAddressField;
        private string GatewayAddressField;
        private long? MetricField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
        private string RoutingGroupField;
        private string VserverField;
        /// <summary>
        /// Address family of the route. Examples: ipv4, ipv6
        /// </summary>
        [XmlElementAttribute("address-family")]
        public string AddressFamily {
            get { return AddressFamilyField; }
            // This is free-form text. Values such as ipv4 or ipv6 are not checked against any list
            // here.
            set { AddressFamilyField = value; }
        }

        /// <summary>
        /// Network address of the route destination.
        /// </summary>
        [XmlElementAttribute("destination-address")]
        public string DestinationAddress {
            get { return DestinationAddressField; }
            // Held as text: the address is not parsed, so whatever form the response carries is
            // kept as it is.
            set { DestinationAddressField = value; }
        }

        /// <summary>
        /// Network address of the router for this route. This is the hop to the route destination.
        /// </summary>
        [XmlElementAttribute("gateway-address")]
        public string GatewayAddress {
            get { return GatewayAddressField; }
            // Like DestinationAddress, this is kept as text with no parsing. It names the next
            // hop, not the final destination.
            set { GatewayAddressField = value; }
        }

        /// <summary>
        /// Hop count to the destination.
        /// </summary>
        [XmlElementAttribute("metric")]
        public long? Metric {
            get { return MetricField; }
            // Metric is the only value-typed member here. Assigning it raises MetricSpecified,
            // while the string members have no such flag and are simply omitted when null.
            set { MetricField = value; MetricSpecified = true; }
        }

        /// <summary>
        /// Routing group name.
        /// </summary>
        [XmlElementAttribute("routing-group")]
        public string RoutingGroup {
            get { return RoutingGroupField; }
            // RoutingGroup and Vserver together say where the route belongs. Each is omitted from
            // the XML when null.
            set { RoutingGroupField = value; }
        }

        /// <summary>
        /// Vserver name.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return VserverField; }
            // Stored as given, with no check that the Vserver owns RoutingGroup.
            set { VserverField = value; }
        }
    }
}
