namespace GaldaLor.Filer.Cluster.Qos {
	using System = global::System;
	/// <summary>
	/// modifies multiple workloads
	/// 
	/// <para>
	/// Attributes that can be modified are policy-group-name, fixed-qos-options,
	/// adaptive-qos-options.
	/// </para>
	/// Either <b>query</b> or both <b>adaptive-qos-options</b> and
	/// <b>policy-group-name</b> are required.When query is specified, it
	/// modifies the attributes specified in the query. When the specified policy
	/// group name belongs to an adaptive policy group, <b>adaptive-qos-options</b> can
	/// be specified. Otherwise, <b>fixed-qos-options</b> can be specified. When
	/// <b>adaptive-qos-options</b> is specified, it reassigns the workload to the
	/// specified adaptive policy group. When <b>fixed-qos-options</b> is specified,
	/// it reassigns the workload to the specified fixed policy group.The
	/// parameters for modifying the attributes are:0 workload-name to specify the
	/// workload name,0 volume to specify the volume name.There are three modes
	/// which require different parameters as inputs:When this API is called to
	/// modify attributes of multiple workloads, in cases where it simply reassigns
	/// a workload to a different policy group, the caller must potentially provide
	/// details about the workload being reassigned. In general, all the required
	/// details are gathered by the internal implementation of this API, but in
	/// special cases the caller is required to provide this data. These cases are
	/// covered below.In normal operation, the API will try to determine which node
	/// hosts the workload being reassigned, and that will be the node on which the
	/// underlying SetQoS ZAPI will be called. If that node is currently
	/// down/halted, this API internal implementation will encounter a failure in
	/// which case the caller will get a failure status for that workload. In order
	/// to handle such failures, the caller can optionally provide the volume UUID
	/// and the volume slot number. Then this API internal implementation will not
	/// attempt to determine which node hosts the workload and instead will just go
	/// ahead and call SetQoS ZAPI on that node (which is presumed to be hosting the
	/// workload, and is presumed to be healthy as well).Also in normal operation,
	/// the API will perform inventory-level validation of the inputs, where it will
	/// look at the volume slots and determine which vlauns are free to reassign to
	/// the new policy group (if it is an adaptive policy group considering the
	/// expected IO size--otherwise it is free block space). But in case the caller
	/// is aware that the vlauns have been invalidated, due to some reason (for
	/// example they belong to a constituent that is being offlined), then the
	/// caller can simply request the API to skip the inventory-level validation
	/// (the meaning of "to skip the validation" is that the implementation assumes
	/// that the vlauns that are going to get freed will be invalidated as well, and
	/// will not be specified in the API call, so it simply asumes that all the
	/// vlauns that have been passed in are valid). To skip the validation, caller
	/// can set the X-GaldaLor-Skip-Vlaun-Free-Slot-Validation header for the HTTP
	/// POST.Availability of workload :Nondisruptive operation
	/// 
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class QosWorkloadModifyIterResult : ApiResult {
		private QosWorkloadModifyIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private QosWorkloadModifyIterInfo[] SuccessListField;
		/// <summary>
		/// Attribute:failure-list
		/// <para>
		/// Does not apply to this call. Use "failure-list" in the immediate child
		/// element instead.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("failure-list")]	
		[System.Xml.Serialization.XmlArrayItem("qos-workload-modify-iter-info")]	
		public QosWorkloadModifyIterInfo[] FailureList {
			get { return this.FailureListField; }
			// A missing failure-list leaves this null, while an empty one gives an empty array, so
			// check for null before reading Length.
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
			// Null when the reply carries no next-tag element; an empty element gives an empty
			// string instead.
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
			// Every assignment, null included, sets NumFailedSpecified to true, and this setter
			// never sets it back to false. The flag therefore shows that the property was
			// assigned, not that it holds a number.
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
			// Same rule as NumFailed: assigning null still marks the value as specified.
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
		[System.Xml.Serialization.XmlArrayItem("qos-workload-modify-iter-info")]	
		public QosWorkloadModifyIterInfo[] SuccessList {
			get { return this.SuccessListField; }
			// This list shares the item name used by FailureList, so the two lists are told apart
			// only by their wrapper element.
			set { this.SuccessListField = value; }
		}
	}
}
