using GaldaLor.Filer.Vserver.Fpolicy;

namespace GaldaLor.Filer.Vserver.Fpolicy {
	/// <summary>
	/// Construct an instance of this class to use as the results of FpolicyPolicyExternalEngineDelete.
	/// </summary>
	[global::System.Xml.Serialization.XmlRoot("results")]
	public class FpolicyPolicyExternalEngineDeleteResult : GaldaLor.ApiResult {
	}
}
