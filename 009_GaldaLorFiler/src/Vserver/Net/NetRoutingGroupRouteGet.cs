namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Returns the attributes of the routing group route that contains the destination address specified.
/// </summary>
[XmlRootAttribute("net-routing-group-route-get")]
public class NetRoutingGroupRouteGet : NaApi<NetRoutingGroupRouteGetResult> {

    /// <summary>
    /// If specified, network returns this attribute with a value set.
    /// </summary>
    [XmlElement("desired-attributes")]
    public RoutingGroupRouteInfo DesiredAttributes {
        // Template: only the attributes set here are requested for the returned route.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    private RoutingGroupRouteInfo DesiredAttributesField;

    /// <summary>
    /// Destination address whose containing route is to be returned. It may be either an IPv4 or IPv6 address.
    /// </summary>
    [XmlElement("destination-address")]
    public string DestinationAddress {
        // Any address the wanted route contains, not necessarily the route's own destination.
        // Either IPv4 or IPv6 is accepted, as text.
        get { return this.DestinationAddressField; }
        set { this.DestinationAddressField = value; }
    }
    private string DestinationAddressField;

    /// <summary>
    /// The name of the vserver&quot;s routing group whose route is to be fetched.
    /// </summary>
    [XmlElement("routing-group")]
    public string RoutingGroup {
        get { return this.RoutingGroupField; }
        set { this.RoutingGroupField = value; }
    }
    private string RoutingGroupField;

}
}
