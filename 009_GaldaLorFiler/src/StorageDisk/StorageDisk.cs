using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk {
  /// <summary>
  /// Displays whether there is a disk firmware update in progress, and optionally
  /// the percent completion of the update.  Displays the percent completion of
  /// all active disk firmware updates.
  /// </summary>
  [XmlRoot("storage-disk-fw-status")]
  public partial class StorageDiskFwStatus : NaApi<StorageDiskFwStatusResult> {
    private string StatusTypeField;
    /// <summary>
    /// Specifies the type of firmware status. The default value is "disk".
    /// Possible values:
    /// * disk - Get status of disk firmware update.
    /// * nvem - Get the status of NVEM firmware update.
    /// </summary>
    [XmlElement("status-type")]
    public string StatusType {
      // Null omits status-type, and the server then uses "disk". Set "nvem" to get the NVEM
      // firmware status instead.
      get {
        return this.StatusTypeField;
      }
      set {
        this.StatusTypeField = value;
      }
    }
  }
  /// <summary>
  /// Displays whether there is a disk firmware update in progress, and optionally
  /// the percent completion of the update.  Displays the percent completion of
  /// all active disk firmware updates.
  /// </summary>
  [XmlRoot("results")]
  public partial class StorageDiskFwStatusResult : ApiResult {
    private FwUpdateStatusInfo[] FwUpdateStatusField;
    /// <summary>
    /// Specifies the percent completion of firmware updates on all
    /// disks currently being updated.
    /// </summary>
    [XmlArrayItem("fw-update-status-info", IsNullable=false)]
    [XmlArray("fw-update-status")]
    public FwUpdateStatusInfo[] FwUpdateStatus {
      get {
        // This lists one entry per update currently in progress. Null means the response had no
        // fw-update-status element.
        return this.FwUpdateStatusField;
      }
      set {
        this.FwUpdateStatusField = value;
      }
    }
  }
}
