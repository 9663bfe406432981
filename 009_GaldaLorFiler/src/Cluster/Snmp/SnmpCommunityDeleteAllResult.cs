using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// This is for accepting/parsing snmp-community-delete-all command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public class SnmpCommunityDeleteAllResult : global::GaldaLor.ApiResult
    {
    }
}
