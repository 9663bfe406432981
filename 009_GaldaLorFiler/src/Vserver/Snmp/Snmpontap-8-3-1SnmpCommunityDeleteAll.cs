namespace GaldaLor.Filer.Vserver.Snmp
{
  /// <summary>
  /// With no parameters, the request is just the bare snmp-community-delete-all element.
  /// </summary>
  [global::System.Xml.Serialization.XmlRootAttribute("snmp-community-delete-all")]
  public class SnmpCommunityDeleteAll : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snmp.SnmpCommunityDeleteAllResult>
  {
  }
  
  [global::System.Xml.Serialization.XmlRootAttribute("results")]
  public class SnmpCommunityDeleteAllResult : GaldaLor.ApiResult
  {
  }
}
