/*
 * Holds one Vserver route entry (address family, destination, gateway, metric, Vserver name) for
 * XML serialization, with each property mapped to its own element. Only Metric is a value type, so
 * it is the only one paired with a Specified flag.
 */
namespace GaldaLor.Filer.Vserver.Net {
using global::System.Xml.Serialization;

/// <summary>
/// Type of entry in the route tables (IpRoutesInfo).
/// </summary>
[XmlRootAttribute("net-vs-routes-info")]
public partial class NetVsRoutesInfo : GaldaLor.NaSerializable {
    /// <summary>
    /// XmlSerializer reads this flag to decide whether to write the metric element. XmlIgnore keeps
    /// the flag itself out of the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;

    /// <summary>
    /// Address family.
    /// </summary>
    [XmlElement("address-family")]
    public string AddressFamily {
        get { return this.AddressFamilyField; }
        set { this.AddressFamilyField = value; }
    }
    private string AddressFamilyField;

    /// <summary>
    /// Route destination.
    /// </summary>
    [XmlElement("destination")]
    public string Destination {
        get { return this.DestinationField; }
        set { this.DestinationField = value; }
    }
    private string DestinationField;

    /// <summary>
    /// Route gateway.
    /// </summary>
    [XmlElement("gateway")]
    public string Gateway {
        get { return this.GatewayField; }
        set { this.GatewayField = value; }
    }
    private string GatewayField;

    /// <summary>
    /// Metric.
    /// </summary>
    [XmlElement("metric")]
    public long? Metric {
        get { return this.MetricField; }
        set {
            // Any assignment, even of null, sets the flag. Only clearing MetricSpecified by hand
            // drops the element again.
            this.MetricField = value;
            this.MetricSpecified = true;
        }
    }
    private long? MetricField;

    /// <summary>
    /// Vserver&quot;s name.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
    private string VserverField;

}
}
