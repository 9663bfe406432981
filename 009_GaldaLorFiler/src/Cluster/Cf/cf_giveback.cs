using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
  /// <summary>
  /// Performs a standard storage failover giveback operation from the local
  /// partner to the current node, where this API is issued.
  /// </summary>
  [XmlRoot("cf-giveback")]
  public partial class CfGiveback : NaApi<CfGivebackResult> {
    private Nullable<bool> ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private string NodeField;
    private Nullable<bool> OnlyCfoAggregatesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OnlyCfoAggregatesSpecified;
    private Nullable<bool> OverrideVetoesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverrideVetoesSpecified;
    private Nullable<bool> RequirePartnerWaitingField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequirePartnerWaitingSpecified;
    /// <summary>
    /// This parameter specifies whether the force operation 
    /// should be performed. If force parameter is set to "true",
    /// the giveback is performed uncleanly. If force is
    /// set to "false", a clean giveback is performed.
    /// </summary>
    [XmlElement("force")]
    public Nullable<bool> Force {
      // Each flag in this request is sent only once it has been assigned, so a fresh request
      // carries none of them. Assigning false to Force still sends the element and asks for a
      // clean giveback.
      get {
        return this.ForceField;
      }
      set {
        this.ForceField = value;
        this.ForceSpecified = true;
      }
    }
    /// <summary>
    /// Name of the node.
    /// </summary>
    [XmlElement("node")]
    public string Node {
      // The node is the one the giveback is issued for. Leaving it null omits the element.
      get {
        return this.NodeField;
      }
      set {
        this.NodeField = value;
      }
    }
    /// <summary>
    /// If True, give back only CFO aggregates.
    /// </summary>
    [XmlElement("only-cfo-aggregates")]
    public Nullable<bool> OnlyCfoAggregates {
      get {
        return this.OnlyCfoAggregatesField;
      }
      set {
        this.OnlyCfoAggregatesField = value;
        this.OnlyCfoAggregatesSpecified = true;
      }
    }
    /// <summary>
    /// This parameter specifies whether vetoes 
    /// should be overridden.
    /// </summary>
    [XmlElement("override-vetoes")]
    public Nullable<bool> OverrideVetoes {
      get {
        return this.OverrideVetoesField;
      }
      set {
        this.OverrideVetoesField = value;
        this.OverrideVetoesSpecified = true;
      }
    }
    /// <summary>
    /// Whether the destination node should give back if it is not in the
    /// waiting for giveback state.
    /// </summary>
    [XmlElement("require-partner-waiting")]
    public Nullable<bool> RequirePartnerWaiting {
      get {
        return this.RequirePartnerWaitingField;
      }
      set {
        this.RequirePartnerWaitingField = value;
        this.RequirePartnerWaitingSpecified = true;
      }
    }
  }
  /// <summary>
  /// Performs a standard storage failover giveback operation from the local
  /// partner to the current node, where this API is issued.
  /// </summary>
  [XmlRoot("results")]
  public class CfGivebackResult : ApiResult {
  }
}
