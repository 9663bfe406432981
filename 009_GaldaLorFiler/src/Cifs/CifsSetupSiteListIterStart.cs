using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cifs
{
/// <summary>
/// Retrieves the list of CIFS sites from the configuration.
/// </summary>
[XmlRoot("cifs-setup-site-list-iter-start")]
public class CifsSetupSiteListIterStart : GaldaLor.NaApi<CifsSetupSiteListIterStartResult>
{

	/// <summary>
	/// Pre-configuration domain name.
	/// </summary>
	[XmlElement("domain-name")]
	public string DomainName { get; set; }

	/// <summary>
	/// Pre-configuration domain administrator's password.
	/// </summary>
	[XmlElement("login-password")]
	public string LoginPassword { get; set; }

	/// <summary>
	/// Pre-configuration domain administrator.
	/// </summary>
	[XmlElement("login-user")]
	public string LoginUser { get; set; }
}

}
