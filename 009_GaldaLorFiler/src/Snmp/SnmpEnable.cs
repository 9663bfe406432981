namespace GaldaLor.Filer.Snmp {
    
    /// <summary>
    /// Enables SNMP monitoring of the system.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("snmp-enable")]
    public partial class SnmpEnable : global::GaldaLor.NaApi<global::GaldaLor.Filer.Snmp.SnmpEnableResult> {
    }
}
