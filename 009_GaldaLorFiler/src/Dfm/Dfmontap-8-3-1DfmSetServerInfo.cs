/*
 * Builds a dfm-set-server-info request from five optional settings and declares an empty result
 * type. String settings are left out of the XML while null. The three nullable value settings are
 * written only while their Specified flags are true, and their setters raise those flags.
 */
namespace GaldaLor.Filer.Dfm
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("dfm-set-server-info")]
  public partial class DfmSetServerInfo : GaldaLor.NaApi<GaldaLor.Filer.Dfm.DfmSetServerInfoResult>
  {
    private string DfmServerField;
    private bool? ForceField;
    /// <summary>
    /// Setting Force to false still sets ForceSpecified, so a force element with false is sent.
    /// Leaving Force unassigned sends no force element at all.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private bool? IsDfmCrossLinkedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDfmCrossLinkedSpecified;
    private int? PortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
    private string ProtocolField;
    [global::System.Xml.Serialization.XmlElementAttribute("dfm-server")]
    public string DfmServer
    {
      get
      {
        return this.DfmServerField;
      }
      set
      {
        this.DfmServerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("force")]
    public bool? Force
    {
      get
      {
        return this.ForceField;
      }
      set
      {
        this.ForceField = value;
        this.ForceSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("is-dfm-cross-linked")]
    public bool? IsDfmCrossLinked
    {
      get
      {
        return this.IsDfmCrossLinkedField;
      }
      set
      {
        this.IsDfmCrossLinkedField = value;
        this.IsDfmCrossLinkedSpecified = true;
      }
    }
    
    /// <summary>
    /// Port is int?, so a value above int.MaxValue cannot be assigned. Assigning null still sets
    /// PortSpecified to true.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("port")]
    public int? Port
    {
      get
      {
        return this.PortField;
      }
      set
      {
        this.PortField = value;
        this.PortSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("protocol")]
    public string Protocol
    {
      get
      {
        return this.ProtocolField;
      }
      set
      {
        this.ProtocolField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class DfmSetServerInfoResult : GaldaLor.ApiResult
  {
  }
}
