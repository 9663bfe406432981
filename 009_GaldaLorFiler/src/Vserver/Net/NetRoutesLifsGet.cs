namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Returns a route associated with the specified destination and gateway.
/// </summary>
[XmlRootAttribute("net-routes-lifs-get")]
public class NetRoutesLifsGet : NaApi<NetRoutesLifsGetResult> {

    /// <summary>
    /// If specified, network returns this attribute with a value set.
    /// The &lt;vserver&gt; tag is ignored.
    /// </summary>
    [XmlElement("desired-attributes")]
    public NetVsRoutesLifInfo DesiredAttributes {
        // The server ignores the vserver field of this template, so setting it does not change the
        // lookup.
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    private NetVsRoutesLifInfo DesiredAttributesField;

    /// <summary>
    /// Destination for which route is to be returned.
    /// </summary>
    [XmlElement("destination")]
    public string Destination {
        // Destination and gateway together select the route. Both are plain text.
        get { return this.DestinationField; }
        set { this.DestinationField = value; }
    }
    private string DestinationField;

    /// <summary>
    /// Gateway for which route is to be returned.
    /// </summary>
    [XmlElement("gateway")]
    public string Gateway {
        get { return this.GatewayField; }
        set { this.GatewayField = value; }
    }
    private string GatewayField;

}
}
