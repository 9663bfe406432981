namespace GaldaLor.Filer.Cluster.Fpolicy
{
	using global::System.Linq;
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Get the iterative information for the specified FPolicy configuration.
	/// ONTAPI attributes that are undefined in the API schema are not populated.
	/// </summary>
	[XmlRoot("fpolicy-policy-external-engine-get-iter")]
	public partial class FpolicyPolicyExternalEngineGetIter : NaApi<FpolicyPolicyExternalEngineGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Attributes of Fpolicy external-engine objects for which the
		/// information is to be retrieved.
		///</summary>
		[XmlElement("desired-attributes")]
		public FpolicyExternalEngineInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single
		/// iteration. The default is 20, the maximum is 256, and the
		/// minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// Shares its backing field with the setter. MaxRecordsSpecified controls whether the
			// element is written.
			get { return this.maxRecords;}
			// Any assignment marks the element as specified, including null. The range of 1 to 256
			// is left to the server.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// The query is information about which fpolicies are to be
		/// looked for in the table
		///</summary>
		[XmlElement("query")]
		public FpolicyExternalEngineInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

	} // FpolicyPolicyExternalEngineGetIter

	/// <summary>
	/// Loop with NextTag as Tag until it is empty. For example, 30 engines at the default of 20
	/// come back as 20 then 10. The type is bound through the request's NaApi argument, not the
	/// root name.
	/// </summary>
	[XmlRoot("results")]
	public class FpolicyPolicyExternalEngineGetIterResult : ApiResult
	{
		///<summary>
		/// The retrieved list of infos containing fpolicy external engine
		///information
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("fpolicy-external-engine-info")]
		public FpolicyExternalEngineInfo[] AttributesList
		{ get; set; }

		///<summary>
		/// Specifies the position within the loop, where the
		/// current query is interrupted. This tag can be used as the
		/// 'next-tag'
		/// element in the next API call, to continue to retrieve records
		/// from that
		/// point onwards. When set to empty, this indicates that all the
		/// matching
		/// records have been retrieved.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// External engine entries that match the input query.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }
	} // FpolicyPolicyExternalEngineGetIterResult

}
