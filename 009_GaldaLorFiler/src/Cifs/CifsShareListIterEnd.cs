using System.Xml.Serialization;


namespace GaldaLor.Filer.Cifs
{
/// <summary>
/// Destroys a CIFS share iterator that has been bound to the client session.
/// Also it frees the memory allocated for that iterator.
/// </summary>
[XmlRoot("cifs-share-list-iter-end")]
public class CifsShareListIterEnd : GaldaLor.NaApi<CifsShareListIterEndResult>
{

	/// <summary>
	/// Tag value for fetching entries.
	/// </summary>
	[XmlElement("tag")]
	public string Tag { get; set; }
}

}
