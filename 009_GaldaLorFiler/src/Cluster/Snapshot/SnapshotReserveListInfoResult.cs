/*
 * Maps the results element of a snapshot reserve reply to one array of detail records, one per
 * snapshot-reserve-detail-info child inside snapshot-reserve-details.
 */
namespace GaldaLor.Filer.Cluster.Snapshot
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class SnapshotReserveListInfoResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// Stays null when the reply has no snapshot-reserve-details wrapper, while an empty wrapper
    /// gives a zero-length array.
    /// </summary>
    private SnapshotReserveDetailInfo[] SnapshotReserveDetailsField;
    [XmlArray("snapshot-reserve-details")]
    [XmlArrayItem("snapshot-reserve-detail-info")]
          public SnapshotReserveDetailInfo[] SnapshotReserveDetails
    {
      get { return this.SnapshotReserveDetailsField; }
      set { this.SnapshotReserveDetailsField = value; }
    }

  }
}
