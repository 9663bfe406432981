using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
	/// <summary>
	/// This API is not supported on 7-mode filers.
	/// Results for aggr-scrub-start API.
	/// </summary>
	[XmlRoot("results")]
	public class AggrScrubStartResult : ApiResult {
	
	}
}
