namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// <strong>Get the Health of the MetroCluster Aggregate</strong>
	/// 
	/// <para>
	/// The metrocluster-check-aggregate-get-iter iterative API returns the various
	/// aggregate objects as an information table with one iteration record being one root
	/// aggregate on both the source and the destination clusters.
	/// 
	/// ONTAPI attributes that are undefined in the API schema are not populated.
	/// 
	/// </para>
	///<para>
	///ONTAP 8.3.1 API Documentation.
	///Generated for Data ONTAP 8.3.1
	///</para>
	/// </summary>
	[XmlRoot("metrocluster-check-aggregate-get-iter")]
	public partial class MetroclusterCheckAggregateGetIter : NaApi<MetroclusterCheckAggregateGetIterResult>
	{
		private long? maxRecords;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		///<summary>
		/// Subset of attributes of aggregate objects for which the
		/// information is to be returned. An aggregate object is
		/// uniquely identified by an instance UUID.
		/// </summary>
		[XmlElement("desired-attributes")]
		public MetroclusterCheckAggregateInfo DesiredAttributes
		{ get; set; }

		///<summary>
		/// Sets the maximum number of records to return in a single
		/// iteration. The default is 20, the maximum is 256, and the
		/// minimum is 1.
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// The getter reads the same backing field as the setter. MaxRecordsSpecified decides
			// whether XmlSerializer writes the max-records element at all.
			get { return this.maxRecords;}
			// Any assignment, including null, marks the element as specified, and this setter does
			// not clear the flag. To get the server default of 20, leave the property untouched.
			// Values outside 1 to 256 are sent unchecked.
			set { this.maxRecords = value; MaxRecordsSpecified = true;}
		}

		///<summary>
		/// Weakly specifies the subset of attributes of aggregate
		/// objects for which the information is to be
		/// returned. ONTAPI will attempt to return the the
		/// information based upon the values in the query element
		/// keeping the true unique identification of the
		/// aggregate object in mind.
		///</summary>
		[XmlElement("query")]
		public MetroclusterCheckAggregateInfo Query
		{ get; set; }

		///<summary>
		/// Tag value to be used for hashing the record set in this invocation.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{ get; set; }

	} // MetroclusterCheckAggregateGetIter

	/// <summary>
	/// Every response uses the root name results, so the element name does not pick this type; the
	/// request's NaApi type argument does. To page, pass NextTag back as Tag. For example, 600
	/// matches at 256 per call arrive as 256, 256 and 88.
	/// </summary>
	[XmlRoot("results")]
	public class MetroclusterCheckAggregateGetIterResult : ApiResult
	{
		///<summary>
		/// Information about the matched MetroCluster aggregate.
		/// There will be one list element group per cluster (site)
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("metrocluster-check-aggregate-info")]
		public MetroclusterCheckAggregateInfo[] AttributesList
		{ get; set; }

		///<summary>
		/// Tag value to be used to return the next batch of records.
		/// Use this value the next time when invoking this API.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{ get; set; }

		///<summary>
		/// Number of records that matched the input query and were sent back.
		///</summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{ get; set; }
	} // MetroclusterCheckAggregateGetIterResult

	[XmlRoot("config-cluster-diff-info")]
	public partial class ConfigClusterDiffInfo : NaSerializable
	{
		private long? instance;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InstanceSpecified;
		private bool? skipExcludedFields;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipExcludedFieldsSpecified;
		///<summary>
		/// Lists the attributes in the configs for
		/// the specified keys that differ in
		/// the two clusters
		///</summary>
		[XmlArray("attribute-diff-list")]
		[XmlArrayItem("config-cluster-attribute-info")]
		public ConfigClusterAttributeInfo[] AttributeDiffList
		{ get; set; }

		///<summary>
		/// Name of the destination cluster
		///</summary>
		[XmlElement("destination-cluster-name")]
		public string DestinationClusterName
		{ get; set; }

		///<summary>
		/// UUID of the destination cluster
		///</summary>
		[XmlElement("destination-cluster-uuid")]
		public string DestinationClusterUuid
		{ get; set; }

		///<summary>
		/// Number of key-pair contexts for a MCC object. For example,
		/// if there are three SVMs, there are three key-pair instance.
		///</summary>
		[XmlElement("instance")]
		public long? Instance
		{
			// Counts key-pair contexts, for example 3 when there are three SVMs.
			get { return this.instance;}
			// XmlSerializer also calls this setter while reading. InstanceSpecified therefore
			// shows whether the server sent the element.
			set { this.instance = value; InstanceSpecified = true;}
		}

		///<summary>
		/// List of keys for a config. The pairs may differ from cluster to cluster.
		/// For example, in a key-pair of Vserver and Aggregate, each Vserver
		/// may not have all the Aggregates from the other cluster. But each
		/// Aggregate has the Vserver name.
		///</summary>
		[XmlArray("keys")]
		[XmlArrayItem("key-value-pair")]
		public string[] Keys
		{ get; set; }

		///<summary>
		/// Name of the object being examined
		///</summary>
		[XmlElement("object")]
		public string Object
		{ get; set; }

		///<summary>
		/// Indicate whether to ignore fields excluded from the upgrade revert check
		///</summary>
		[XmlElement("skip-excluded-fields")]
		public bool? SkipExcludedFields
		{
			// Unset, the element is left out and the server applies its own behaviour.
			get { return this.skipExcludedFields;}
			// Setting marks SkipExcludedFieldsSpecified, so an explicit false is written rather
			// than omitted.
			set { this.skipExcludedFields = value; SkipExcludedFieldsSpecified = true;}
		}

		///<summary>
		/// Name of the source cluster
		///</summary>
		[XmlElement("source-cluster-name")]
		public string SourceClusterName
		{ get; set; }

		///<summary>
		/// UUID of the source cluster
		///</summary>
		[XmlElement("source-cluster-uuid")]
		public string SourceClusterUuid
		{ get; set; }

    } // ConfigClusterDiffInfo
}
