/*
 * Defines the metrocluster-node-get-iter request and its results. The request takes one
 * MetroclusterNodeInfo as query and another as desired-attributes, plus an optional record limit
 * and a tag string. The reply returns an array of MetroclusterNodeInfo together with next-tag and
 * num-records.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-node-get-iter")]
public partial class MetroclusterNodeGetIter: NaApi< GaldaLor.Filer.Cluster.Metrocluster.MetroclusterNodeGetIterResult>  {
private long? MaxRecordsField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterNodeInfo DesiredAttributes {
    get; set; }
[XmlElement("max-records")]
public long? MaxRecords {
    get { return MaxRecordsField; }
    // MaxRecordsSpecified turns true on any assignment, null included. It stays false on a fresh
    // request, which keeps max-records out of the XML.
    set {
        MaxRecordsField = value;
        MaxRecordsSpecified = true;
    }
}
[XmlElement("query")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterNodeInfo Query {
    get; set; }
[XmlElement("tag")]
public string Tag {
    get; set; }
}
[XmlRoot("results")]
public class MetroclusterNodeGetIterResult: GaldaLor.ApiResult {
/// <summary>
/// The attributes-list wrapper holds one metrocluster-node-info child per array entry. The array is
/// null when the reply has no such wrapper.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("metrocluster-node-info")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterNodeInfo[] AttributesList {
    get; set; }
[XmlElement("next-tag")]
public string NextTag {
    get; set; }
[XmlElement("num-records")]
public long? NumRecords {
    get; set; }
}
}
