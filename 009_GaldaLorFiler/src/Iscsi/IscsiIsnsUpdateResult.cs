using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// Results for iscsi-isns-update API.
	/// </summary>
	[XmlRoot("results")]
	public class IscsiIsnsUpdateResult : ApiResult {
	
	}
}
