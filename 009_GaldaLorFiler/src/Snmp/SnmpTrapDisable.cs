/*
 * Parameterless request that serializes as a bare snmp-trap-disable element and expects a result
 * with no fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snmp
{
    /// <summary>
    /// Disable Snmp trap.
    /// </summary>
    [XmlRoot("snmp-trap-disable")]
    public class SnmpTrapDisable : NaApi<SnmpTrapDisableResult>
    {
    }

    [XmlRoot("results")]
    public class SnmpTrapDisableResult : ApiResult
    {}
}
