/*
 * Declares a metrocluster-is-configured request with no parameters, whose results element
 * deserializes the is-mcc-config flag into a nullable bool that stays null when the reply lacks
 * it.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-is-configured")]
public class MetroclusterIsConfigured: NaApi< GaldaLor.Filer.Cluster.Metrocluster.MetroclusterIsConfiguredResult>  {
}
[XmlRoot("results")]
public class MetroclusterIsConfiguredResult: GaldaLor.ApiResult {
[XmlElement("is-mcc-config")]
public bool? IsMccConfig {
    get; set; }
}
}
