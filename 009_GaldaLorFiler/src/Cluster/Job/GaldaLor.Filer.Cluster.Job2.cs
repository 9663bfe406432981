namespace GaldaLor.Filer.Cluster.Job
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Returns a subset of the known job history in a table fully specified by the user.
	/// <para>
	/// The query element must contain at least one job-history-info element.
	/// </para>
	/// </summary>
	[XmlRoot("job-history-get-iter")]
	public partial class JobHistoryGetIter : NaApi<JobHistoryGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Subset of attributes in job history containers for which the information is to be
		/// returned.
		///</summary>
		[XmlElement("desired-attributes")]
		public JobHistoryInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single iteration. The default is
		/// 20, the maximum is 128, and the minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// The cap here is 128, lower than the 256 of most get-iter calls in this set.
			get { return this.maxRecords;}
			// Assignment flags max-records for sending. The value is not range-checked, and when
			// unset the server returns 20 per call.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Requests that a list of entries that match the specified queries be returned in the
		/// easiest (best performing) manner possible.
		///</summary>
		[XmlElement("query")]
		public JobHistoryInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

	} // JobHistoryGetIter

	/// <summary>
	/// Pages are chained through NextTag passed back as Tag. For example, 300 history entries at
	/// 128 per call come as 128, 128 and 44.
	/// </summary>
	[XmlRoot("results")]
	public class JobHistoryGetIterResult : ApiResult
	{
		///<summary>
		/// Information about the matched job history.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("job-history-info")]
		public JobHistoryInfo[] AttributesList
		{ get; set; }

		///<summary>
		/// Tag value to be used to return the next batch of records. Use this value the next
		/// time when invoking this API.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Number of records that matched the input query and were sent back.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }
	} // JobHistoryGetIterResult

}
