/*
 * Builds the metrocluster-check-aggregate-eligibility-get request, which NaApi binds to
 * MetroclusterCheckAggregateEligibilityGetResult. It names one aggregate by string and carries a
 * desired-attributes element of the same info type the result returns. Neither member has a
 * Specified flag, so each is omitted while null.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Metrocluster;

namespace GaldaLor.Filer.Cluster.Metrocluster {
[global::System.Xml.Serialization.XmlRootAttribute("metrocluster-check-aggregate-eligibility-get")]
public partial class MetroclusterCheckAggregateEligibilityGet : NaApi <MetroclusterCheckAggregateEligibilityGetResult>
{
    private string AggregateField;
    private MetroclusterCheckAggregateEligibilityInfo DesiredAttributesField;
    [XmlElement("aggregate")]
    public string Aggregate {
      get { return AggregateField; }
      set { AggregateField = value; }
    }
    
    [XmlElement("desired-attributes")]
    public MetroclusterCheckAggregateEligibilityInfo DesiredAttributes {
      get { return DesiredAttributesField; }
      set { DesiredAttributesField = value; }
    }
}
}
