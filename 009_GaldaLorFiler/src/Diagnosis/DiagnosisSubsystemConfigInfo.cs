/*
 * Maps a diagnosis-subsystem-config-info element to an object for XmlSerializer. Textual fields
 * are strings, node is a string array, and counts are nullable longs. Each nullable count has an
 * XmlIgnore'd Specified flag that XmlSerializer uses to decide whether to write the element and
 * that it raises when reading one. The setters raise the flag too.
 */
namespace GaldaLor.Filer.Diagnosis
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("diagnosis-subsystem-config-info")]
  public partial class DiagnosisSubsystemConfigInfo : GaldaLor.NaSerializable 
  {
    private string HealthField;
    private string InitStateField;
    private string[] NodeField;
    private long? OutstandingAlertCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OutstandingAlertCountSpecified;
    private long? RefreshIntervalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshIntervalSpecified;
    private string SubsystemField;
    private long? SuppressedAlertCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressedAlertCountSpecified;
    [System.Xml.Serialization.XmlElementAttribute("health")]
    public string Health
    {
      get
      {
        return this.HealthField;
      }
      set
      {
        this.HealthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("init-state")]
    public string InitState
    {
      get
      {
        return this.InitStateField;
      }
      set
      {
        this.InitStateField = value;
      }
    }
    
    /// <summary>
    /// Node is a list, not a single value: the strings come from string children of a node wrapper
    /// element. A missing wrapper leaves the array null.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("string")]
    [System.Xml.Serialization.XmlArray("node")]
    public string[] Node
    {
      get
      {
        return this.NodeField;
      }
      set
      {
        this.NodeField = value;
      }
    }
    
    /// <summary>
    /// The count is long?, so a missing element reads back as null and a present one as its number.
    /// Any assignment from code, even null, also sets OutstandingAlertCountSpecified.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("outstanding-alert-count")]
    public long? OutstandingAlertCount
    {
      get
      {
        return this.OutstandingAlertCountField;
      }
      set
      {
        this.OutstandingAlertCountField = value;
        this.OutstandingAlertCountSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("integer")]
    [System.Xml.Serialization.XmlArray("refresh-interval")]
    public long? RefreshInterval
    {
      get
      {
        return this.RefreshIntervalField;
      }
      set
      {
        this.RefreshIntervalField = value;
        this.RefreshIntervalSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("subsystem")]
    public string Subsystem
    {
      get
      {
        return this.SubsystemField;
      }
      set
      {
        this.SubsystemField = value;
      }
    }
    
    /// <summary>
    /// Follows the same pattern as OutstandingAlertCount, with its own
    /// SuppressedAlertCountSpecified flag set by the setter.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("suppressed-alert-count")]
    public long? SuppressedAlertCount
    {
      get
      {
        return this.SuppressedAlertCountField;
      }
      set
      {
        this.SuppressedAlertCountField = value;
        this.SuppressedAlertCountSpecified = true;
      }
    }
  }
}
