using GaldaLor.Filer.Vserver.Kerberos;

namespace GaldaLor.Filer.Vserver.Kerberos {
	/// <summary>
	/// Construct an instance of this class to use as the results of KerberosConfigModify.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class KerberosConfigModifyResult : GaldaLor.ApiResult {
	}
}
