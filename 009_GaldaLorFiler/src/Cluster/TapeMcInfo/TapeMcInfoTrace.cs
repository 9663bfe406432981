/*
 * Builds a tape-mc-info-trace request from a node name and an optional trace flag, paired with
 * TapeMcInfoTraceResult.
 */
namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <summary>
  /// Trace the functionality of the Media Changer.
  ///</summary>
  [XmlRoot("tape-mc-info-trace")]
  public partial class TapeMcInfoTrace : GaldaLor.NaApi<TapeMcInfoTraceResult>
  {
    /// <summary>
    /// Unlike the other optional flags in this code, this bool? has no Specified companion, so
    /// XmlSerializer works from the value alone when it writes is-trace-enabled.
    /// </summary>
    private bool? IsTraceEnabledField;
    private string NodeNameField;
    [XmlElement("is-trace-enabled")]
          public bool? IsTraceEnabled
    {
      get { return this.IsTraceEnabledField; }
      set { this.IsTraceEnabledField = value; }
    }
    [XmlElement("node-name")]
          public string NodeName
    {
      get { return this.NodeNameField; }
      set { this.NodeNameField = value; }
    }

  }
}
