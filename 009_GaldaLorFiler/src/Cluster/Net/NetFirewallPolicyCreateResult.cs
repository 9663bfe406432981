namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Create a firewall policy.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetFirewallPolicyCreateResult : ApiResult {
		private NetFirewallPolicyInfo ResultField;
		/// <summary>
		/// Attribute:result
		/// <para>
		/// Contains the attributes of the newly created entry, only if return-record
		/// field was set to true.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("result")]	
		public NetFirewallPolicyInfo Result {
			// Null unless the request set ReturnRecord to true. A missing result element also
			// leaves null.
			get { return this.ResultField; }
			set { this.ResultField = value; }
		}
	}
}
