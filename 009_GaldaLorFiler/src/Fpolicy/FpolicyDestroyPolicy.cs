using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fpolicy {
	/// <summary>
	/// Destroy an existing fpolicy
	/// </summary>
	[XmlRoot("fpolicy-destroy-policy")]
	public partial class FpolicyDestroyPolicy : NaApi<FpolicyDestroyPolicyResult> {
		private string PolicyNameField;
	
		/// <summary>
		/// Name of the policy. The API will report an error if you try to
		/// reference a policy on which you do not have read permission.
		/// </summary>
		[XmlElement("policy-name")]
		public string PolicyName {
			// The filer returns an error if the caller lacks read permission on this policy.
			get { return this.PolicyNameField; }
			set { this.PolicyNameField = value; }
		}
	}
}
