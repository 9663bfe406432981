/*
 * Maps a metrocluster-check-cluster-info XML element onto properties for XmlSerializer. String
 * elements are dropped when null, and timestamp is emitted only once its setter has run.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-check-cluster-info")]
public partial class MetroclusterCheckClusterInfo: NaSerializable {
private int? TimestampField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimestampSpecified;
[XmlElement("additional-info")]
public string AdditionalInfo {
    get; set; }
[XmlElement("check")]
public string Check {
    get; set; }
[XmlElement("cluster-name")]
public string ClusterName {
    get; set; }
[XmlElement("result")]
public string Result {
    get; set; }
[XmlElement("timestamp")]
public int? Timestamp {
    get { return TimestampField; }
    // Any assignment, including null, raises TimestampSpecified, and XmlSerializer reads that flag
    // to decide whether to write the element.
    set {
        TimestampField = value;
        TimestampSpecified = true;
    }
}
}
}
