/*
 * Defines the name-service-nis-statistics-get-iter request and its results. The request takes
 * NameserviceNisStatistics objects as query and desired-attributes templates, plus an optional
 * record limit and a tag. The reply returns an array of the same type under attributes-list with
 * next-tag and num-records.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Nameservice {
[XmlRoot("name-service-nis-statistics-get-iter")]
public partial class NameServiceNisStatisticsGetIter: NaApi< GaldaLor.Filer.Cluster.Nameservice.NameServiceNisStatisticsGetIterResult>  {
private long? MaxRecordsField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Nameservice.NameserviceNisStatistics DesiredAttributes {
    get; set; }
[XmlElement("max-records")]
public long? MaxRecords {
    get { return MaxRecordsField; }
    set {
        // Only after this setter runs does MaxRecordsSpecified become true. Without it,
        // max-records is not written even though the property exists.
        MaxRecordsField = value;
        MaxRecordsSpecified = true;
    }
}
[XmlElement("query")]
public GaldaLor.Filer.Cluster.Nameservice.NameserviceNisStatistics Query {
    get; set; }
[XmlElement("tag")]
public string Tag {
    get; set; }
}
[XmlRoot("results")]
public class NameServiceNisStatisticsGetIterResult: GaldaLor.ApiResult {
/// <summary>
/// Each entry maps to a nameservice-nis-statistics child. An absent attributes-list leaves the
/// array null, not empty.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("nameservice-nis-statistics")]
public GaldaLor.Filer.Cluster.Nameservice.NameserviceNisStatistics[] AttributesList {
    get; set; }
[XmlElement("next-tag")]
public string NextTag {
    get; set; }
/// <summary>
/// No Specified flag here, so an absent num-records reads back as null.
/// </summary>
[XmlElement("num-records")]
public long? NumRecords {
    get; set; }
}
}
