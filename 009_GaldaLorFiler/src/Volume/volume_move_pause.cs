using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
  /// <summary>
  /// The volume move pause API allows movement of large volumes to be 
  /// paused while other higher priority operations are performed.
  /// </summary>
  [XmlRoot("volume-move-pause")]
  public partial class VolumeMovePause : NaApi<VolumeMovePauseResult> {
    private string SourceVolumeField;
    /// <summary>
    /// Name of the volume to be paused.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
      // This maps to source-volume, so name the volume being moved.
      get {
        return this.SourceVolumeField;
      }
      set {
        this.SourceVolumeField = value;
      }
    }
  }
  /// <summary>
  /// The volume move pause API allows movement of large volumes to be 
  /// paused while other higher priority operations are performed.
  /// </summary>
  [XmlRoot("results")]
  public class VolumeMovePauseResult : ApiResult {
  }
}
