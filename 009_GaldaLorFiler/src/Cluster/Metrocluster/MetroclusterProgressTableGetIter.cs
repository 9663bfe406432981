/*
 * Defines the metrocluster-progress-table-get-iter request and its results. The request uses
 * MetroclusterProgressTableInfo for both its query and desired-attributes elements and adds an
 * optional record limit and a tag. The reply carries an array of the same info type with next-tag
 * and num-records.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-progress-table-get-iter")]
public partial class MetroclusterProgressTableGetIter: NaApi< GaldaLor.Filer.Cluster.Metrocluster.MetroclusterProgressTableGetIterResult>  {
private long? MaxRecordsField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterProgressTableInfo DesiredAttributes {
    get; set; }
[XmlElement("max-records")]
public long? MaxRecords {
    get { return MaxRecordsField; }
    set {
        // Raising MaxRecordsSpecified here is what lets max-records reach the XML. A request whose
        // MaxRecords was never set sends no limit.
        MaxRecordsField = value;
        MaxRecordsSpecified = true;
    }
}
/// <summary>
/// Query and DesiredAttributes share one type, so a template object may be built once and used in
/// either role.
/// </summary>
[XmlElement("query")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterProgressTableInfo Query {
    get; set; }
[XmlElement("tag")]
public string Tag {
    get; set; }
}
[XmlRoot("results")]
public class MetroclusterProgressTableGetIterResult: GaldaLor.ApiResult {
/// <summary>
/// Each array entry maps to a metrocluster-progress-table-info child of attributes-list.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("metrocluster-progress-table-info")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterProgressTableInfo[] AttributesList {
    get; set; }
[XmlElement("next-tag")]
public string NextTag {
    get; set; }
/// <summary>
/// NumRecords has no Specified flag; it stays null when the reply omits num-records.
/// </summary>
[XmlElement("num-records")]
public long? NumRecords {
    get; set; }
}
}
