namespace GaldaLor.Filer.Cluster.Exports
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// <b>Name and ID information about a export policy.</b>
	/// </summary>
	[XmlRoot("export-policy-info")]
	public partial class ExportPolicyInfo : NaSerializable
	{
		private decimal? policyId;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PolicyIdSpecified;
		///<summary>
		/// The persistent numeric identifier for a export policy.<br />
		/// The value of this attribute is the same for all peers on all clusters sharing this policy.
		///</summary>
		[XmlElement("policy-id")]
		public decimal? PolicyId
		{
			// The same id on every peer cluster that shares this policy.
			get { return this.policyId;}
			// Setting marks PolicyIdSpecified, so an unset id stays out of the request.
			set { this.policyId = value; PolicyIdSpecified = true;}
		}

		///<summary>
		/// Name of a export policy
		///</summary>
		[XmlElement("policy-name")]
		public string PolicyName
		{ get; set; }
		///<summary>
		/// Name of the Vserver for this export policy.
		///</summary>
		[XmlElement("vserver")]
		public string Vserver
		{ get; set; }

    } // ExportPolicyInfo
}
