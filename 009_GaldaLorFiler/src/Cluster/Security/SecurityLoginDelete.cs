/*
 * A request object for the security-login-delete call. Its four public strings become child
 * elements of the root. A string left null produces no element, so only the fields that were set
 * are sent.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Security;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("security-login-delete")]
	public class SecurityLoginDelete : NaApi<SecurityLoginDeleteResult> {
		[XmlElement("application")]
		public string Application { get; set; }
		[XmlElement("authentication-method")]
		public string AuthenticationMethod { get; set; }
		[XmlElement("user-name")]
		public string UserName { get; set; }
		[XmlElement("vserver")]
		public string Vserver { get; set; }
	}
}
