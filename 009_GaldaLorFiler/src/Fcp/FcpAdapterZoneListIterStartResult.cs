using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Results of a <see cref="FcpAdapterZoneListIterStart"/> API call.
/// </summary>
[XmlRoot("results")]
public class FcpAdapterZoneListIterStartResult : GaldaLor.ApiResult
{


	/// <summary>
	/// The number of fcp-adapter-zone-info objects that match the query criteria.
	/// </summary>
	[XmlElement("records")]
	public long? Records { get; set; }


	/// <summary>
	/// Tag value for fetching entries.
	/// </summary>
	[XmlElement("tag")]
	public string Tag { get; set; }
}

}
