using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Results for cifs-share-change API.
	/// </summary>
	[XmlRoot("results")]
	public class CifsShareChangeResult : ApiResult {
	
	}
}
