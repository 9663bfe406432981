/*
 * Maps one storage-bridge-connectivity-info element to eight string properties, each backed by a
 * private field and bound to a child element of the same hyphenated name. Every value is kept as
 * raw text, so identifiers such as the node UUID and the target port WWN are neither parsed nor
 * checked here. A property left null is not written, and it stays null on read when its element is
 * absent.
 */
namespace GaldaLor.Filer.Cluster.StorageBridge
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///Table/row element for listing storage bridge
 /// connectivity
  ///</remarks>
  [XmlRoot("storage-bridge-connectivity-info")]
  public partial class StorageBridgeConnectivityInfo : GaldaLor.NaSerializable
  {
    /// <summary>
    /// These backing fields are plain strings with no Specified companions, so null against
    /// non-null is the only sign of whether an element was present.
    /// </summary>
    private string InitiatorNameField;
    private string InitiatorSideSwitchPortIdField;
    private string InitiatorSideSwitchPortNameField;
    private string NodeNameField;
    private string NodeUuidField;
    private string TargetPortWwnField;
    private string TargetSideSwitchPortIdField;
    private string TargetSideSwitchPortNameField;
    [XmlElement("initiator-name")]
          public string InitiatorName
    {
      get { return this.InitiatorNameField; }
      set { this.InitiatorNameField = value; }
    }
    [XmlElement("initiator-side-switch-port-id")]
          public string InitiatorSideSwitchPortId
    {
      get { return this.InitiatorSideSwitchPortIdField; }
      set { this.InitiatorSideSwitchPortIdField = value; }
    }
    [XmlElement("initiator-side-switch-port-name")]
          public string InitiatorSideSwitchPortName
    {
      get { return this.InitiatorSideSwitchPortNameField; }
      set { this.InitiatorSideSwitchPortNameField = value; }
    }
    [XmlElement("node-name")]
          public string NodeName
    {
      get { return this.NodeNameField; }
      set { this.NodeNameField = value; }
    }
    [XmlElement("node-uuid")]
          public string NodeUuid
    {
      get { return this.NodeUuidField; }
      set { this.NodeUuidField = value; }
    }
    /// <summary>
    /// The WWN is held as the exact text of its element, so any separators or letter case pass
    /// through unchanged in both directions.
    /// </summary>
    [XmlElement("target-port-wwn")]
          public string TargetPortWwn
    {
      get { return this.TargetPortWwnField; }
      set { this.TargetPortWwnField = value; }
    }
    [XmlElement("target-side-switch-port-id")]
          public string TargetSideSwitchPortId
    {
      get { return this.TargetSideSwitchPortIdField; }
      set { this.TargetSideSwitchPortIdField = value; }
    }
    [XmlElement("target-side-switch-port-name")]
          public string TargetSideSwitchPortName
    {
      get { return this.TargetSideSwitchPortNameField; }
      set { this.TargetSideSwitchPortNameField = value; }
    }

  }
}
