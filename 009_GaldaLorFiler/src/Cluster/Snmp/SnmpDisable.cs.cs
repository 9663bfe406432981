namespace GaldaLor.Filer.Cluster.Snmp
{
  using GaldaLor;
  using global::System.Xml.Serialization;

  /// <summary>
  /// Disables SNMP on this controller.
  /// </summary>
  [XmlRoot("snmp-disable")]
  public class SnmpDisable : NaApi<SnmpDisableResult> {
  }
  
  /// <summary>
  /// SnmpDisable result object.
  /// </summary>
  [XmlRoot("results")]
  public class SnmpDisableResult : ApiResult {
  }
}
