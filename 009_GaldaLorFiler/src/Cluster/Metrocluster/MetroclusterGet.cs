/*
 * Pairs the metrocluster-get request, whose root element names the call, with its results type.
 * Both carry a MetroclusterInfo: the request under desired-attributes and the reply under
 * attributes.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-get")]
public class MetroclusterGet: NaApi< GaldaLor.Filer.Cluster.Metrocluster.MetroclusterGetResult>  {
[XmlElement("desired-attributes")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterInfo DesiredAttributes {
    get; set; }
}
[XmlRoot("results")]
public class MetroclusterGetResult: GaldaLor.ApiResult {
[XmlElement("attributes")]
public GaldaLor.Filer.Cluster.Metrocluster.MetroclusterInfo Attributes {
    get; set; }
}
}
