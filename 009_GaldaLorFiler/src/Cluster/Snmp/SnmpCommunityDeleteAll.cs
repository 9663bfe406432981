using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// Deletes all SNMP communities.
    /// </summary>
    [XmlRoot(ElementName = "snmp-community-delete-all")]
    public class SnmpCommunityDeleteAll : global::GaldaLor.NaApi<SnmpCommunityDeleteAllResult>
    {
    }
}
