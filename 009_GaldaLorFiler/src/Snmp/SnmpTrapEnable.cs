/*
 * Parameterless request that serializes as a bare snmp-trap-enable element and expects a result
 * with no fields.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snmp
{
    /// <summary>
    /// Enable Snmp trap.
    /// </summary>
    [XmlRoot("snmp-trap-enable")]
    public class SnmpTrapEnable : NaApi<SnmpTrapEnableResult>
    {
    }

    [XmlRoot("results")]
    public class SnmpTrapEnableResult : ApiResult
    {}
}
