/*
 * Receives the resync-status response from a results element, mapping its single attributes child
 * to one MetroclusterConfigReplicationResyncStatusInfo, which stays null when the child is absent.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Metrocluster;

namespace GaldaLor.Filer.Cluster.Metrocluster {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public partial class MetroclusterConfigReplicationResyncStatusGetResult : ApiResult {
    private MetroclusterConfigReplicationResyncStatusInfo AttributesField;
    [XmlElement("attributes")]
    public MetroclusterConfigReplicationResyncStatusInfo Attributes {
      get { return AttributesField; }
      set { AttributesField = value; }
    }
}
}
