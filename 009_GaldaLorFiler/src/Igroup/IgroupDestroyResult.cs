using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Igroup {
	/// <summary>
	/// Results for igroup-destroy API.
	/// </summary>
	[XmlRoot("results")]
	public class IgroupDestroyResult : ApiResult {
	
	}
}
