using System.Xml.Serialization;


namespace GaldaLor.Filer.Cifs
{
/// <summary>
/// Results of a <see cref="CifsSetupSiteListIterStart"/> API call.
/// </summary>
[XmlRoot("results")]
public class CifsSetupSiteListIterStartResult : GaldaLor.ApiResult
{


	/// <summary>
	/// The name of the site used by default when the client site specified does not match any of the sites in the sites list configured.
	/// </summary>
	[XmlElement("default-site")]
	public string DefaultSite { get; set; }


	/// <summary>
	/// RecordCount for fetching entries.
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
