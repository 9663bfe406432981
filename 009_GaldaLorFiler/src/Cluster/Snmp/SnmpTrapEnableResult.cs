/*
 * Empty results type for snmp-trap-enable, with nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Snmp {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public class SnmpTrapEnableResult : GaldaLor.ApiResult {
    }
}
