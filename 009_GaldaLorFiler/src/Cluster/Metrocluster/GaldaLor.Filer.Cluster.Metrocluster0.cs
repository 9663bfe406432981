namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Retrieves MetroCluster operations information.
	/// <para>
	/// Attributes that are undefined in the API schema are not populated. If no records
	/// match the tag value, then an empty list is returned.
	/// </para>
	/// </summary>
	[XmlRoot("results")]
	public class MetroclusterOperationGetIterResult : ApiResult
	{
		///<summary>
		/// Information of the matched pending MetroCluster operations.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("metrocluster-operation-info")]
		public MetroclusterOperationInfo[] AttributesList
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
	} // MetroclusterOperationGetIterResult

}
