/*
 * Declares a snmp-community-delete-all request and its results type, both without members, so the
 * request serializes as an empty element.
 */
namespace GaldaLor.Filer.Vserver.Snmp
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("snmp-community-delete-all")]
  public class SnmpCommunityDeleteAll : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snmp.SnmpCommunityDeleteAllResult>
  {
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class SnmpCommunityDeleteAllResult : GaldaLor.ApiResult
  {
  }
}
