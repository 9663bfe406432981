using GaldaLor.Filer.Vserver.Ldap;

namespace GaldaLor.Filer.Vserver.Ldap {
	/// <summary>
	/// Construct an instance of this class to use as the results of LdapClientSchemaDelete.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class LdapClientSchemaDeleteResult : GaldaLor.ApiResult {
	}
}
