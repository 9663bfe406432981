namespace GaldaLor.Filer.Snmp {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Deletes all SNMP community entries.
    /// </para>
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("snmp-community-delete-all")]
    public partial class SnmpCommunityDeleteAll : GaldaLor.NaApi<GaldaLor.Filer.Snmp.SnmpCommunityDeleteAllResult> {
    }
    
    [global::System.Xml.Serialization.XmlRoot("results")]
    public partial class SnmpCommunityDeleteAllResult : GaldaLor.ApiResult {
    }
}
