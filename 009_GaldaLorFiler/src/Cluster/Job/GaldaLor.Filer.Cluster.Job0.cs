namespace GaldaLor.Filer.Cluster.Job
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Returns a subset of the currently configured interval-type entries in a table fully
	/// specified by the user.
	/// <para>
	/// The query element must contain at least one job-schedule-interval-info element.
	/// </para>
	/// </summary>
	[XmlRoot("job-schedule-interval-get-iter")]
	public partial class JobScheduleIntervalGetIter : NaApi<JobScheduleIntervalGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Subset of attributes of interval-type job schedules for which the information is to
		/// be returned.
		///</summary>
		[XmlElement("desired-attributes")]
		public JobScheduleIntervalInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single iteration. The default is
		/// 20, the maximum is 256, and the minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// This reads the backing field the setter fills. MaxRecordsSpecified decides whether
			// max-records is written.
			get { return this.maxRecords;}
			// Assigning marks the element as specified even for null, and nothing here checks the
			// 1 to 256 range. Unset, the server returns 20 per call.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Requests a list of entries that match the specified queries to be returned in the
		/// easiest (best performing) manner possible.
		///</summary>
		[XmlElement("query")]
		public JobScheduleIntervalInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

	} // JobScheduleIntervalGetIter

	/// <summary>
	/// Feed NextTag back as Tag until it comes back empty. For example, 45 schedules at the default
	/// of 20 take three calls: 20, 20 and 5.
	/// </summary>
	[XmlRoot("results")]
	public class JobScheduleIntervalGetIterResult : ApiResult
	{
		///<summary>
		/// Information about the matched interval-type job schedules.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("job-schedule-interval-info")]
		public JobScheduleIntervalInfo[] AttributesList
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
	} // JobScheduleIntervalGetIterResult

}
