namespace GaldaLor.Filer.Snmp {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Deletes all SNMP community entries.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("snmp-community-delete-all")]
    public partial class SnmpCommunityDeleteAll : GaldaLor.NaApi<GaldaLor.Filer.Snmp.SnmpCommunityDeleteAllResult> {
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class SnmpCommunityDeleteAllResult : GaldaLor.ApiResult {
    }
}
