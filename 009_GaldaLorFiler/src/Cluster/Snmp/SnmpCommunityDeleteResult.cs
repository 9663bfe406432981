/*
 * Empty results type for snmp-community-delete, adding no members to ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Snmp {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public class SnmpCommunityDeleteResult : GaldaLor.ApiResult {
    }
}
