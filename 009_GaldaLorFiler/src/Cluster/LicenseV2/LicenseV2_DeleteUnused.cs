using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.LicenseV2
{
	/// <summary>
	/// Deletes package licenses that are not in use and do not have existing
	/// entitlements.
	/// </summary>
	[XmlRoot("license-v2-delete-unused")]
	public class LicenseV2DeleteUnused : NaApi<LicenseV2DeleteUnusedResult>
	{
	}
	
	/// <summary>
	/// Result of the "license-v2-delete-unused" API.
	/// </summary>
	[XmlRoot("results")]
	public class LicenseV2DeleteUnusedResult : ApiResult 
	{
	}
}
