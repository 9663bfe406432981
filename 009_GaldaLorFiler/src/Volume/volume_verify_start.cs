using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
  /// <summary>
  /// Starts verification of a volume.
  /// </summary>
  [XmlRoot("volume-verify-start")]
  public partial class VolumeVerifyStart : NaApi<VolumeVerifyStartResult> {
    private Nullable<long> FixPlexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FixPlexSpecified;
    private Nullable<bool> LogOnlyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LogOnlySpecified;
    private string VolumeField;
    /// <summary>
    /// Specifies the plex to be the source of data to fix any checksum
    /// errors encountered during verification. Valid values are 0 and
    /// 1. If unspecified, by default no fix happens and consistency is
    /// reported.
    /// </summary>
    [XmlElement("fix-plex")]
    public Nullable<long> FixPlex {
      // Only 0 and 1 are valid, and the setter does not check this. Leaving it unassigned means
      // problems are reported but nothing is fixed.
      get {
        return this.FixPlexField;
      }
      set {
        this.FixPlexField = value;
        this.FixPlexSpecified = true;
      }
    }
    /// <summary>
    /// Any problems found during verification are only
    /// logged. No fixes happen if this is true. Note that if no fixing
    /// happens during verification, block consistency is just reported
    /// without actually fixing them.
    /// </summary>
    [XmlElement("log-only")]
    public Nullable<bool> LogOnly {
      // When LogOnly is true, nothing is fixed, even if FixPlex is set.
      get {
        return this.LogOnlyField;
      }
      set {
        this.LogOnlyField = value;
        this.LogOnlySpecified = true;
      }
    }
    /// <summary>
    /// Name of the volume to verify.
    /// </summary>
    [XmlElement("volume")]
    public string Volume {
      // Leaving this null omits the volume element from the request.
      get {
        return this.VolumeField;
      }
      set {
        this.VolumeField = value;
      }
    }
  }
  /// <summary>
  /// Starts verification of a volume.
  /// </summary>
  [XmlRoot("results")]
  public class VolumeVerifyStartResult : ApiResult {
  }
}
