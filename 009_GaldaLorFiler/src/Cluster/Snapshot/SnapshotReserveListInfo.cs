namespace GaldaLor.Filer.Cluster.Snapshot
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///This API gets the list of Snapshot copies
 ///with the reserve details for each of the aggregates in the
 ///specified volumes.
  ///</remarks>
  [XmlRoot("snapshot-reserve-list-info")]
  public partial class SnapshotReserveListInfo : GaldaLor.NaApi<SnapshotReserveListInfoResult>
  {
    private string VolumeField;
    /// <summary>
    /// The only input, a single string written as &lt;volume&gt;. Reserve details come back in
    /// SnapshotReserveListInfoResult.
    /// </summary>
    [XmlElement("volume")]
          public string Volume
    {
      get { return this.VolumeField; }
      set { this.VolumeField = value; }
    }

  }
}
