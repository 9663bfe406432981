namespace GaldaLor.Filer.Cluster.Qos {
	using System = global::System;
	/// <summary>
	/// Destroy selected policy group(s).
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class QosPolicyGroupDeleteIterResult : ApiResult {
		private QosPolicyGroupDeleteIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private QosPolicyGroupDeleteIterInfo[] SuccessListField;
		/// <summary>
		/// Attribute:failure-list
		/// <para>
		/// Does not apply to this call. Use "failure-list" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("failure-list")]	
		[System.Xml.Serialization.XmlArrayItem("qos-policy-group-delete-iter-info")]	
		public QosPolicyGroupDeleteIterInfo[] FailureList {
			// Items must be named qos-policy-group-delete-iter-info, the same name SuccessList
			// uses. A missing list leaves null rather than an empty array.
			get { return this.FailureListField; }
			set { this.FailureListField = value; }
		}
		
		/// <summary>
		/// Attribute:next-tag
		/// <para>
		/// Does not apply to this call. Use "next-tag" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]	
		public string NextTag {
			// Pass this back as the request Tag. An empty value means the last batch has been
			// returned, and null means the element was absent.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		
		/// <summary>
		/// Attribute:num-failed
		/// <para>
		/// Does not apply to this call. Use "num-failed" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-failed")]	
		public long? NumFailed {
			get { return this.NumFailedField; }
			// Assigning null still sets NumFailedSpecified, and the NumSucceeded setter behaves
			// the same way.
			set { this.NumFailedField = value; this.NumFailedSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:num-succeeded
		/// <para>
		/// Does not apply to this call. Use "num-succeeded" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-succeeded")]	
		public long? NumSucceeded {
			get { return this.NumSucceededField; }
			set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:success-list
		/// <para>
		/// Does not apply to this call. Use "success-list" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("success-list")]	
		[System.Xml.Serialization.XmlArrayItem("qos-policy-group-delete-iter-info")]	
		public QosPolicyGroupDeleteIterInfo[] SuccessList {
			get { return this.SuccessListField; }
			set { this.SuccessListField = value; }
		}
	}
}
