namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Returns a route associated with the specified destination and gateway.
/// </summary>
[XmlRootAttribute("results")]
public class NetRoutesLifsGetResult : GaldaLor.ApiResult {

    /// <summary>
    /// Route with requested attributes.
    /// Only the owner field is meaningful in the returned route.
    /// </summary>
    [XmlElement("attributes")]
    public NetVsRoutesLifInfo Attributes {
        // Only the owner field carries meaning. Do not read the other fields of the returned
        // route.
        get { return this.AttributesField; }
        set { this.AttributesField = value; }
    }
    private NetVsRoutesLifInfo AttributesField;

}
}
