namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Returns the attributes of the routing group route that contains the destination address specified.
/// </summary>
[XmlRootAttribute("results")]
public class NetRoutingGroupRouteGetResult : GaldaLor.ApiResult {

    /// <summary>
    /// Routing group route with the requested attributes.
    /// </summary>
    [XmlElement("attributes")]
    public RoutingGroupRouteInfo Attributes {
        // Null when the attributes element is missing. Only the fields asked for through
        // desired-attributes are expected to be filled.
        get { return this.AttributesField; }
        set { this.AttributesField = value; }
    }
    private RoutingGroupRouteInfo AttributesField;

}
}
