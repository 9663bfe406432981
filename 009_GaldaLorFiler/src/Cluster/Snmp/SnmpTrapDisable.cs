namespace GaldaLor.Filer.Cluster.Snmp
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <summary>
  /// Disables SNMP trap host operations.
  ///</summary>
  [XmlRoot("snmp-trap-disable")]
  public partial class SnmpTrapDisable : GaldaLor.NaApi<SnmpTrapDisableResult>
  {
  }
}
