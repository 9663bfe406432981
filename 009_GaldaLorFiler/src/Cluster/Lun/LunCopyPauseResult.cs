using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lun {
  ///<summary>
  /// <p>
  /// Output of the "lun-copy-pause" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Lun.LunCopyPause" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class LunCopyPauseResult: ApiResult {
  }
}
