namespace GaldaLor.Filer.Cluster.Fpolicy
{
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Retrieves the information of fpolicy policies.
	/// This API returns the information of fpolicy policies based on the specified query.
	/// </summary>
	[XmlRoot("fpolicy-policy-scope-get-iter")]
	public partial class FpolicyPolicyScopeGetIter : NaApi<FpolicyPolicyScopeGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Fields requested from the operation.
		/// For "fpolicy-scope-get-iter" API, it is optional. If set in the
		/// input, only
		/// fields whose values differ from their default values in the
		/// output are returned.
		///</summary>
		[XmlElement("desired-attributes")]
		public FpolicyScopeConfig DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single
		/// iteration. The default is 20, the maximum is 256, and the
		/// minimum
		/// is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// Reads the field whose presence in the request depends on MaxRecordsSpecified.
			get { return this.maxRecords;}
			// Any assignment, null included, marks max-records for sending. Nothing here holds the
			// value to 1 to 256.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Filtering information.
		///</summary>
		[XmlElement("query")]
		public FpolicyScopeConfig Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this
		/// invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }
	} // FpolicyPolicyScopeGetIter

	/// <summary>
	/// Keep calling with NextTag as Tag while it is non-empty. For example, 300 scopes at 256 per
	/// call arrive as 256 then 44. The root name results does not identify this type; the request's
	/// NaApi argument does.
	/// </summary>
	[XmlRoot("results")]
	public class FpolicyPolicyScopeGetIterResult : ApiResult
	{
		///<summary>
		/// List of matching fpolicy policies.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("fpolicy-scope-config")]
		public FpolicyScopeConfig[] AttributesList
		{ get; set; }

		///<summary>
		/// This tag specifies the position within the loop, where the
		/// current
		/// query is interrupted. This tag can be used as the 'next-tag'
		/// element
		/// in the next API call, to continue to retrieve records from
		/// that point
		/// onwards. When set to empty, this indicates that all the
		/// matching records
		/// have been retrieved.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Number of fpolicy-policy-entries that match the input query.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }
	} // FpolicyPolicyScopeGetIterResult
}
