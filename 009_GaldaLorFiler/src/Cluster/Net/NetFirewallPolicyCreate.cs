namespace GaldaLor.Filer.Cluster.Net {
	using System = global::System;
	/// <summary>
	/// Create a firewall policy.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;net-firewall-policy-create&gt;
	///   &lt;vserver&gt;net1&lt;/vserver&gt;
	///   &lt;policy&gt;dns&lt;/policy&gt;
	///   &lt;service&gt;dns&lt;/service&gt;
	///   &lt;allow-list&gt;
	///     &lt;ip-and-mask&gt;0.0.0.0/0&lt;/ip-and-mask&gt;
	///   &lt;/allow-list&gt;
	/// &lt;/net-firewall-policy-create&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-firewall-policy-create")]
	public partial class NetFirewallPolicyCreate : NaApi<NetFirewallPolicyCreateResult> {
		private string[] AllowListField;
		private string PolicyField;
		private bool? ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private string ServiceField;
		private string VserverField;
		/// <summary>
		/// Attribute:allow-list
		/// <para>
		/// The IP and subnet range for the firewall policy.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("allow-list")]	
		[System.Xml.Serialization.XmlArrayItem("ip-and-mask")]	
		public string[] AllowList {
			get { return this.AllowListField; }
			set { this.AllowListField = value; }
		}
		
		/// <summary>
		/// Attribute:policy
		/// <para>
		/// The name of the policy being created.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("policy")]	
		public string Policy {
			get { return this.PolicyField; }
			set { this.PolicyField = value;}
		}
		
		/// <summary>
		/// Attribute:return-record
		/// <para>
		/// This is an optional field. If set to true, the API returns the details of
		/// the newly created entry. The default value for return-record is false.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-record")]	
		public bool? ReturnRecord {
			// Set this to true to get the new policy back in the reply's Result. When unset, the
			// server default is false.
			get { return this.ReturnRecordField; }
			set { this.ReturnRecordField = value; this.ReturnRecordSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:service
		/// <para>
		/// The management service entry in this policy allows access from the
		/// particular IP and subnet range.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("service")]	
		public string Service {
			// One service per call, and the allow-list applies to this service only.
			get { return this.ServiceField; }
			set { this.ServiceField = value;}
		}
		
		/// <summary>
		/// Attribute:vserver
		/// <para>
		/// This field specifies the vserver to which the firewall policy belongs.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]	
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value;}
		}
	}
}
