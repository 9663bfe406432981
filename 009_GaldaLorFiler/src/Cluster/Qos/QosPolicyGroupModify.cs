namespace GaldaLor.Filer.Cluster.Qos {
	using System = global::System;
	/// <summary>
	/// Modify the attributes of a policy group.<p>An example of the XML request:</p><pre class="cluster-xml-example">
	/// &lt;qos-policy-group-modify&gt;
	///   &lt;max-throughput&gt;10MB/s&lt;/max-throughput&gt;
	///   &lt;policy-group&gt;pg1&lt;/policy-group&gt;
	/// &lt;/qos-policy-group-modify&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("qos-policy-group-modify")]
	public partial class QosPolicyGroupModify : NaApi<QosPolicyGroupModifyResult> {
		private string MaxThroughputField;
		private string PolicyGroupField;
		/// <summary>
		/// Attribute:max-throughput
		/// <para>
		/// typeis expressed in [NBKMGTPE]B/s (bytes/second), KBs (Kilobytes/sec), MBs
		/// (Megabytes/sec), GBs (Gigabytes/sec), TBs (Terabytes/sec), PBs
		/// (Petabytes/sec), K IOPS (Kilo IOPS), M IOPS (Mega IOPS), or IOPS (IO
		/// Operations Per Second).
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-throughput")]	
		public string MaxThroughput {
			// The value is sent as a raw string, so the unit suffix travels with the number, for
			// example 10MB/s. Nothing here parses or checks it.
			get { return this.MaxThroughputField; }
			set { this.MaxThroughputField = value;}
		}
		
		/// <summary>
		/// Attribute:policy-group
		/// <para>
		/// typeThe name of the policy group you are trying to modify.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("policy-group")]	
		public string PolicyGroup {
			// A null value leaves the policy-group element out of the request.
			get { return this.PolicyGroupField; }
			set { this.PolicyGroupField = value;}
		}
	}
}
