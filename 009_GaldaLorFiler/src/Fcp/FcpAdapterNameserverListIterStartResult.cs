using System.Xml.Serialization;


namespace GaldaLor.Filer.Fcp
{
/// <summary>
/// Results of a <see cref="FcpAdapterNameserverListIterStart"/> API call.
/// </summary>
[XmlRoot("results")]
public class FcpAdapterNameserverListIterStartResult : GaldaLor.ApiResult
{


	/// <summary>
	/// The number of fcp-adapter-nameserver-info objects that match 
	/// the query.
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
