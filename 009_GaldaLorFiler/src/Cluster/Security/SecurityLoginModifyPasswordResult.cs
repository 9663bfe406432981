/*
 * Empty reply type, rooted at results, for the login password change.
 */
namespace GaldaLor.Filer.Cluster.Security
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class SecurityLoginModifyPasswordResult : ApiResult
	{
	}
}
