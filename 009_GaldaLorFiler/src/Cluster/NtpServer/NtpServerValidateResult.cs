/*
 * Empty reply type, rooted at results, for the NTP server validate call.
 */
namespace GaldaLor.Filer.Cluster.NtpServer
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public class NtpServerValidateResult : ApiResult
	{
	}
}
