/*
 * Parameterless snmp-trap-enable request, linked to SnmpTrapEnableResult through its NaApi base.
 */
namespace GaldaLor.Filer.Cluster.Snmp {
    using global::System.Xml.Serialization;


    [XmlRoot("snmp-trap-enable")]
    public class SnmpTrapEnable : NaApi<SnmpTrapEnableResult> {
    }
}
