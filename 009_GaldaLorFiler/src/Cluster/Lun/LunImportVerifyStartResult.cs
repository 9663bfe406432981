using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lun {
  ///<summary>
  /// <p>
  /// Output of the "lun-import-verify-start" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Lun.LunImportVerifyStart" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class LunImportVerifyStartResult: ApiResult {
  }
}
