/*
 * Carries a list of disallowed aggregate names and an optional mirrored-aggregate switch inside a
 * metrocluster-cr-storage-info element.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-cr-storage-info")]
public partial class MetroclusterCrStorageInfo: NaSerializable {
private bool? UseMirroredAggregateField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseMirroredAggregateSpecified;
/// <summary>
/// Serialized as a disallowed-aggregates wrapper with one aggr-name child per string. Null omits
/// the wrapper, while an empty array writes an empty one.
/// </summary>
[XmlArray("disallowed-aggregates")]
[XmlArrayItem("aggr-name")]
public string[] DisallowedAggregates {
    get; set; }
[XmlElement("use-mirrored-aggregate")]
public bool? UseMirroredAggregate {
    get { return UseMirroredAggregateField; }
    // Setting false still raises UseMirroredAggregateSpecified, so an explicit false is written
    // rather than left out.
    set {
        UseMirroredAggregateField = value;
        UseMirroredAggregateSpecified = true;
    }
}
}
}
