using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Net {
  ///<summary>
  /// <p>
  /// Output of the "net-port-ifgrp-create" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Net.NetPortIfgrpCreate" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public partial class NetPortIfgrpCreateResult: ApiResult {
    private NetIfgrpInfo ResultField;
    /// <summary>
    ///  <p>
    /// The newly created ifgrp port instance.
    ///  </p>
    /// 
    ///  <p>
    /// Returned if the <i>return-record</i> input argument is set to "true"; otherwise,
    /// absent.
    ///  </p>
    /// </summary>
    [XmlElement("result")]
    public NetIfgrpInfo Result {
      get {
        // Null unless the request set return-record to true, so callers must not assume the new
        // ifgrp is returned.
        return ResultField;
      }
      set {
        ResultField = value;
      }
    }
  }
}
