using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Snapshot
{
/// <summary>
/// Results of a <see cref="SnapshotReserveListInfo"/> API call.
/// </summary>
[XmlRoot("results")]
public class SnapshotReserveListInfoResult : GaldaLor.ApiResult
{


	/// <summary>
	/// Snapshot copies reserve details
	/// </summary>
	[XmlArray("snapshot-reserve-details")]
	[XmlArrayItem("snapshot-reserve-detail-info")]
	public GaldaLor.Filer.Vserver.Snapshot.SnapshotReserveDetailInfo[] SnapshotReserveDetails { get; set; }
}

}
