/*
 * Builds the metrocluster-config-replication-resync-status-get request, which NaApi binds to
 * MetroclusterConfigReplicationResyncStatusGetResult. Its only member is a desired-attributes
 * element of type MetroclusterConfigReplicationResyncStatusInfo, omitted while null.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Metrocluster;

namespace GaldaLor.Filer.Cluster.Metrocluster {
[global::System.Xml.Serialization.XmlRootAttribute("metrocluster-config-replication-resync-status-get")]
public partial class MetroclusterConfigReplicationResyncStatusGet : NaApi <MetroclusterConfigReplicationResyncStatusGetResult>
{
    private MetroclusterConfigReplicationResyncStatusInfo DesiredAttributesField;
    [XmlElement("desired-attributes")]
    public MetroclusterConfigReplicationResyncStatusInfo DesiredAttributes {
      get { return DesiredAttributesField; }
      set { DesiredAttributesField = value; }
    }
}
}
