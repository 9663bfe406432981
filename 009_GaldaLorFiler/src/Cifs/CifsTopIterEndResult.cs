using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Results for cifs-top-iter-end API.
	/// </summary>
	[XmlRoot("results")]
	public class CifsTopIterEndResult : ApiResult {
	
	}
}
