using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Snapshot
{
/// <summary>
/// Returns information about set aside storage reserved for Snapshot copies
/// for one or more volumes.
/// </summary>
[XmlRoot("snapshot-reserve-list-info")]
public class SnapshotReserveListInfo : GaldaLor.NaApi<SnapshotReserveListInfoResult>
{

	/// <summary>
	/// Volume name (optional).
	/// </summary>
	[XmlElement("volume")]
	public string Volume { get; set; }
}

}
