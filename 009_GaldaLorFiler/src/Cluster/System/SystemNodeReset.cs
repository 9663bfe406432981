/*
 * Forms a system-node-reset request with two text elements, firmware and node, and pairs it with
 * SystemNodeResetResult through the generic argument.
 */
namespace GaldaLor.Filer.Cluster.System
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <summary>
  /// Resets the system
  ///</summary>
  [XmlRoot("system-node-reset")]
  public partial class SystemNodeReset : GaldaLor.NaApi<SystemNodeResetResult>
  {
    /// <summary>
    /// Both fields are plain strings, passed through as given and written only when they are
    /// non-null.
    /// </summary>
    private string FirmwareField;
    private string NodeField;
    [XmlElement("firmware")]
          public string Firmware
    {
      get { return this.FirmwareField; }
      set { this.FirmwareField = value; }
    }
    [XmlElement("node")]
          public string Node
    {
      get { return this.NodeField; }
      set { this.NodeField = value; }
    }

  }
}
