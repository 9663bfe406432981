namespace GaldaLor.Filer.Cluster.Qos {
	using System = global::System;
	/// <summary>
	/// Destroy selected policy group(s).<p>An example of the XML request where a query is specified:</p><pre class="cluster-xml-example">
	/// &lt;qos-policy-group-delete-iter&gt;
	///   &lt;query&gt;
	///   &lt;qos-quota&gt;
	///     &lt;policy-group&gt;pg1&lt;/policy-group&gt;
	///   &lt;/qos-quota&gt;
	///   &lt;/query&gt;
	/// &lt;/qos-policy-group-delete-iter&gt;
	/// </pre>
	/// </summary>
	[System.Xml.Serialization.XmlRoot("qos-policy-group-delete-iter")]
	public partial class QosPolicyGroupDeleteIter : NaApi<QosPolicyGroupDeleteIterResult> {
		private bool? ContinueOnFailureField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private QosPolicyGroupInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string TagField;
		/// <summary>
		/// Attribute:continue-on-failure
		/// <para>
		/// typeIf true, ignore errors and keep processing, otherwise stop on first
		/// error. The default for this parameter is false.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("continue-on-failure")]	
		public bool? ContinueOnFailure {
			get { return this.ContinueOnFailureField; }
			set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:force
		/// <para>
		/// typeFlag to delete the specified QoS policy group(s) regardless of any
		/// workload that may be active or linked to it. If specified
		/// <b>false</b>, the deletion fails on the workload(s) that is
		/// using the referred policy group(s). If specified
		/// <b>true</b>, it deletes the referred policy group(s) irrespective
		/// of the workload(s) using it. In such a case, the workload(s)
		/// will be re-assigned to a backup policy group named "_harvest".
		/// This policy group is either created afresh or reused if it already exists.
		/// The workload will have no QoS limits if re-assigned to this policy
		/// group, that is, the workload(s) will have maximum limits. The
		/// default for this parameter is false.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("force")]	
		public bool? Force {
			// With force true, workloads on the deleted groups move to the backup group _harvest
			// and lose their QoS limits. Leaving force unset keeps the server default of false.
			get { return this.ForceField; }
			set { this.ForceField = value; this.ForceSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:max-failure-count
		/// <para>
		/// typeMaximum number of failed iterations to store in the list of failures.
		/// This prevents the list of failures from overflowing. The action,
		/// however, continues on other iterations until processing is complete.
		/// If this value is not provided, the system defaults to returning at most 20 failure records.
		/// To return all failure records, use the value 'all' or a very
		/// large integer value.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-failure-count")]	
		public long? MaxFailureCount {
			// Only whole numbers fit in this long, so the string all cannot be sent. To get every
			// failure record, send a large number instead.
			get { return this.MaxFailureCountField; }
			// As with every nullable property here, assigning null still sets the Specified flag
			// to true.
			set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:max-records
		/// <para>
		/// typeThe maximum number of policy group records to process in this
		/// call.
		/// If unspecified, this defaults to 20.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]	
		public long? MaxRecords {
			// When unset, the server processes at most 20 groups per call. A larger set needs
			// repeated calls, each passing the previous next-tag as Tag.
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:query
		/// <para>
		/// typeA query that specifies which policy groups need to be destroyed.
		/// When a query is not specified, this API destroys all the policy
		/// groups present in the cluster except those that are related to
		/// workloads. To force the destruction of a policy group linked to a
		/// workload, use "force" and set it as true.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]	
		public QosPolicyGroupInfo Query {
			// A null query leaves the element out, and the server then deletes every policy group
			// not tied to a workload. Set a query unless that is what you want.
			get { return this.QueryField; }
			set { this.QueryField = value;}
		}
		
		/// <summary>
		/// Attribute:return-failure-list
		/// <para>
		/// typeIf true, or unspecified, returns the list of failed entries in the
		/// response.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-failure-list")]	
		public bool? ReturnFailureList {
			get { return this.ReturnFailureListField; }
			set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:return-success-list
		/// <para>
		/// typeIf true, or unspecified, returns the list of succeeded entries in
		/// the response.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("return-success-list")]	
		public bool? ReturnSuccessList {
			get { return this.ReturnSuccessListField; }
			set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:tag
		/// <para>
		/// typeTag from a previous iteration until "next-tag" is returned
		/// empty.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]	
		public string Tag {
			// Leave this null on the first call, then repeat with each returned next-tag until
			// that comes back empty.
			get { return this.TagField; }
			set { this.TagField = value;}
		}
	}
}
