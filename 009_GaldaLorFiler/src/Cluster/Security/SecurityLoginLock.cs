/*
 * Request for a security-login-lock call that names a login by user name and vserver. Strings left
 * null are left out of the XML.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Security;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("security-login-lock")]
	public class SecurityLoginLock : NaApi<SecurityLoginLockResult> {
		[XmlElement("user-name")]
		public string UserName { get; set; }
		[XmlElement("vserver")]
		public string Vserver { get; set; }
	}
}
