using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Starts the iterator to return the zone information for the specified FC adapter.
/// This API returns the zone information for an FC adapter only when connected to a Fabric switch.
/// </summary>
[XmlRoot("fcp-adapter-zone-list-iter-start")]
public class FcpAdapterZoneListIterStart : GaldaLor.NaApi<FcpAdapterZoneListIterStartResult>
{

	/// <summary>
	/// FC adapter port name or port number.
	/// </summary>
	[XmlElement("fcp-adapter")]
	public string FcpAdapter { get; set; }
}

}
