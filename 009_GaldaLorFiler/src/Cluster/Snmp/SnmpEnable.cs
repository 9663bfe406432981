using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// Enables SNMP on an active SNMP agent that was disabled by using the snmp-disable API.
    /// </summary>
    [XmlRoot(ElementName = "snmp-enable")]
    public class SnmpEnable : global::GaldaLor.NaApi<SnmpEnableResult>
    {
    }
}
