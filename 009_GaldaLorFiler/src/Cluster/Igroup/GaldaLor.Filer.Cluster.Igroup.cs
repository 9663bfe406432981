namespace GaldaLor.Filer.Cluster.Igroup
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Retrieves a list of information on initiator groups that match the query.
	/// <para>
	/// This API optionally supports tape-devices. If that information is not required the
	/// API will be much faster if a desired-attributes element is used to disable retrieval
	/// of that information.
	/// </para>
	/// <para>
	/// If no records match the specified tag value, then a record list containing no records
	/// is returned.
	/// </para>
	/// </summary>
	[XmlRoot("igroup-get-iter")]
	public partial class IgroupGetIter : NaApi<IgroupGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Attributes for the initiator groups that should be included in
		/// the results.
		///</summary>
		[XmlElement("desired-attributes")]
		public InitiatorGroupInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single iteration. The default is
		/// 20, the maximum is 256, and the minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// The backing field is paired with MaxRecordsSpecified, which governs whether
			// max-records appears in the request.
			get { return this.maxRecords;}
			// Assigning flags the element even for null. Values outside 1 to 256 reach the server
			// unchanged.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Weakly specifies the subset of attributes of initiator
		/// groups for which the information is to be returned. ONTAPI
		/// will attempt to return the the information based upon the
		/// values in the query element.
		///</summary>
		[XmlElement("query")]
		public InitiatorGroupInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

    } // IgroupGetIter

	/// <summary>
	/// The result type is chosen by the request's NaApi argument, not by the shared root name
	/// results. Pass NextTag back as Tag; for example, 500 groups at 256 per call arrive as 256
	/// then 244.
	/// </summary>
	[XmlRoot("results")]
	public class IgroupGetIterResult : ApiResult
	{
		///<summary>
		/// a list of all of the initiator groups that match the supplied
		/// query.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("initiator-group-info")]
		public InitiatorGroupInfo[] AttributesList
		{ get; set; }

		///<summary>
		/// Tag value to be used to return the next batch of records.
		/// Use this value the next time when invoking this API.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Number of records that matched the input query.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }
    } // IgroupGetIterResult
}
