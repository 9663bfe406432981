using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// This is for accepting/parsing snmp-enable command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public class SnmpEnableResult : global::GaldaLor.ApiResult
    {
    }
}
