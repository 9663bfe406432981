using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Wafl
{
/// <summary>
/// Results of a <see cref="WaflSync"/> API call.
/// </summary>
[XmlRoot("results")]
public class WaflSyncResult : GaldaLor.ApiResult
{


	/// <summary>
	/// CP handles representing WAFL consistency points that have been initiated.
	/// </summary>
	[XmlArray("handles")]
	[XmlArrayItem("wafl-sync-handle")]
	public GaldaLor.Filer.Vserver.Wafl.WaflSyncHandle[] Handles { get; set; }
}

}
