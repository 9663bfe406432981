/*
 * Receives the eligibility response from a results element. Its single attributes child becomes
 * one MetroclusterCheckAggregateEligibilityInfo, or the property stays null when that child is
 * absent.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Metrocluster;

namespace GaldaLor.Filer.Cluster.Metrocluster {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public partial class MetroclusterCheckAggregateEligibilityGetResult : ApiResult {
    private MetroclusterCheckAggregateEligibilityInfo AttributesField;
    [XmlElement("attributes")]
    public MetroclusterCheckAggregateEligibilityInfo Attributes {
      get { return AttributesField; }
      set { AttributesField = value; }
    }
}
}
