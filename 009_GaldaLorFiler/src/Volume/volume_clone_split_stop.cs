using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
  /// <summary>
  /// Stops clone split of a clone volume.
  /// </summary>
  [XmlRoot("volume-clone-split-stop")]
  public partial class VolumeCloneSplitStop : NaApi<VolumeCloneSplitStopResult> {
    private string VolumeField;
    /// <summary>
    /// Name of the clone volume.
    /// </summary>
    [XmlElement("volume")]
    public string Volume {
      // This must name the clone volume itself. Leaving it null omits the element.
      get {
        return this.VolumeField;
      }
      set {
        this.VolumeField = value;
      }
    }
  }
  /// <summary>
  /// Stops clone split of a clone volume.
  /// </summary>
  [XmlRoot("results")]
  public class VolumeCloneSplitStopResult : ApiResult {
  }
}
