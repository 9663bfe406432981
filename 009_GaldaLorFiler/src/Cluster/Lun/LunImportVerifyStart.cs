using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lun {
  ///<summary>
  /// <p>
  /// Conducts a verification process of LUNs that were copied to the Data ONTAP-v LUN Import engine.  This verification minimally consists of an existence check of foreign disk IDs and LUN serial numbers.  Depending on the type of LUN import performed, additional verification steps may occur.
  /// </p>
  /// </summary>
  /// 
  ///<remarks>
  /// The verification process may entail communication with the specified storage system to ensure a proper relationship exists among the various source LUNs and the targeted LUN.
  ///</remarks>
  ///
  ///<seealso cref="GaldaLor.Filer.Cluster.Lun.LunImportVerifyStartResult" />
  ///
  ///<summary>
  [XmlRoot("lun-import-verify-start")]
  public partial class LunImportVerifyStart: NaApi<LunImportVerifyStartResult> {
    private string PathField;
    private string VserverField;
    /// <summary>
    ///  <p>
    /// LUN path (value of the targeted LUN to be verified).
    ///  </p>
    /// </summary>
    [XmlElement("path")]
    public string Path {
      get {
        // Path of the target LUN. Verification checks at least that the foreign disk IDs and LUN
        // serial numbers exist, and it may contact the source storage system.
        return PathField;
      }
      set {
        PathField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Vserver name
    ///  </p>
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get {
        // Names the Vserver that owns the LUN path.
        return VserverField;
      }
      set {
        VserverField = value;
      }
    }
  }
}
