/*
 * Defines the net-dns-get-iter request and its results. The request uses NetDnsInfo as both query
 * and desired-attributes template, with an optional record limit and a tag. The reply returns
 * NetDnsInfo records with next-tag and num-records.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-dns-get-iter")]
public partial class NetDnsGetIter: NaApi< GaldaLor.Filer.Cluster.Net.NetDnsGetIterResult>  {
private long? MaxRecordsField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Net.NetDnsInfo DesiredAttributes {
    get; set; }
[XmlElement("max-records")]
public long? MaxRecords {
    get { return MaxRecordsField; }
    set {
        // Assigning any value sets MaxRecordsSpecified; a new request leaves it false and sends no
        // max-records element.
        MaxRecordsField = value;
        MaxRecordsSpecified = true;
    }
}
[XmlElement("query")]
public GaldaLor.Filer.Cluster.Net.NetDnsInfo Query {
    get; set; }
[XmlElement("tag")]
public string Tag {
    get; set; }
}
[XmlRoot("results")]
public class NetDnsGetIterResult: GaldaLor.ApiResult {
/// <summary>
/// Each array entry maps to one net-dns-info child of attributes-list.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("net-dns-info")]
public GaldaLor.Filer.Cluster.Net.NetDnsInfo[] AttributesList {
    get; set; }
[XmlElement("next-tag")]
public string NextTag {
    get; set; }
[XmlElement("num-records")]
public long? NumRecords {
    get; set; }
}
}
