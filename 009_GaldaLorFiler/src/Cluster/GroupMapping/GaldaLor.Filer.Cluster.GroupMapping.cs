namespace GaldaLor.Filer.Cluster.GroupMapping
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Retrieves the list of group mappings, based on optional filtering by Windows group
	/// name or UNIX group name.
	/// <para>
	/// If no records match the supplied criteria, records list containing no records is
	/// returned.
	/// </para>
	/// </summary>
	[XmlRoot("group-mapping-get-iter")]
	public partial class GroupMappingGetIter : NaApi<GroupMappingGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Subset of attributes of group-mapping objects to be returned.
		///</summary>
		[XmlElement("desired-attributes")]
		public GroupMappingInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single
		/// iteration. The default is 20, the maximum is 256, and the minimum is
		///1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// Reads the value whose presence in the request is governed by MaxRecordsSpecified.
			get { return this.maxRecords;}
			// Any set, null included, flags max-records. The 1 to 256 range is not enforced here,
			// and the server defaults to 20.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Query to get specific group-mapping(s).
		///</summary>
		[XmlElement("query")]
		public GroupMappingInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }
	} // GroupMappingGetIter

	/// <summary>
	/// Results page through NextTag, which is passed back as Tag. For example, 25 mappings at the
	/// default of 20 come back as 20 then 5.
	/// </summary>
	[XmlRoot("results")]
	public class GroupMappingGetIterResult : ApiResult
	{
		///<summary>
		/// Information on the group mappings that match the query.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("group-mapping-info")]
		public GroupMappingInfo[] AttributesList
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
		
	} // GroupMappingGetIterResult
}
