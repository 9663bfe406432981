using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Wafl
{
/// <summary>
/// Initiates a WAFL consistency point. If an array of volumes is
/// specified, a consistency point is initiated only for those volumes.
/// </summary>
[XmlRoot("wafl-sync")]
public class WaflSync : GaldaLor.NaApi<WaflSyncResult>
{

	/// <summary>
	/// If specified, the consistency point will be initiated
	/// only on these volumes.
	/// </summary>
	[XmlArray("volumes")]
	[XmlArrayItem("volume-name")]
	public string[] Volumes { get; set; }
}

}
