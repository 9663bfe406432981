using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.StorageBridge
{
	/// <summary>
	/// DISAS/storage-bridge-get-iter: 
	/// <para>
	/// The storage-bridge-get-iter API returns a set of storage bridges for the
	/// cluster that match the given iteration record values.
	/// <p>
	/// This Iterator API works in three steps:<ol><li>Retrieve an iterator by
	/// invoking this API with 'tag' value set to empty string and with some
	/// valid 'max-records' value. The output of this API will the have the
	/// iterator id in the next-tag element.</li><li>Invoke this API to
	/// iterate records by using the 'tag' value obtained in Step1 and repeat
	/// this Step as many times depending on whether there are remaining
	/// records left to be retreived.</li><li>Invoke the
	/// storage-bridge-get-iter-end to destroy the iterator created in
	/// Step1.</li></ol> The iterator is also destroyed if Step1 fetched all
	/// records as part of the same call.
	/// </p></para>
	/// </summary>
	[XmlRoot("storage-bridge-get-iter")]
	public partial class StorageBridgeGetIter : NaApi<StorageBridgeGetIterResult>
	{
		private StorageBridgeInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private StorageBridgeInfo QueryField;
		private String TagField;
		/// <summary>
		/// The storage-bridge infodescription of interest.
		/// </summary>
		[XmlElement("desired-attributes")]
		public StorageBridgeInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			// A template of the fields wanted in each returned record; when it is null the element
			// is omitted.
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </summary>
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			// Any assignment, null included, raises MaxRecordsSpecified. Leave it unassigned to
			// get the default of 20.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The storage-bridge information with which to query the
		/// storage-bridge.
		/// </summary>
		[XmlElement("query")]
		public StorageBridgeInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		/// <summary>
		/// Tag from a previous call
		/// </summary>
		[XmlElement("tag")]
		public String Tag
		{
			get { return this.TagField; }
			// Empty on the first call, which opens an iterator. After that, pass the NextTag of
			// the previous result.
			set { this.TagField = value; }
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Declaring it here keeps one even
		/// if another part of this partial class adds constructors.
		/// </summary>
		public StorageBridgeGetIter() {}
	} // StorageBridgeGetIter

	/// <summary>
	/// cDotTypedefs/storage-bridge-get-iter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class StorageBridgeGetIterResult : ApiResult
	{
		private StorageBridgeInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;

		/// <summary>
		/// cDotTypedefs/storage-bridge-get-iter-NaElement/attributes-list
		/// </summary>
		[XmlArrayItem("storage-bridge-info"), XmlArray("attributes-list")]
		public StorageBridgeInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		/// <summary>
		/// cDotTypedefs/storage-bridge-get-iter-NaElement/next-tag
		/// </summary>
		[XmlElement("next-tag")]
		public String NextTag
		{
			get { return this.NextTagField; }
			// Feed this back into Tag to fetch the next page. Ending the iterator is a separate
			// request.
			set { this.NextTagField = value; }
		}

		/// <summary>
		/// cDotTypedefs/storage-bridge-get-iter-NaElement/num-records
		/// </summary>
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return this.NumRecordsField; }
			// Unlike MaxRecords on the request, this setter raises no Specified flag.
			set { this.NumRecordsField = value; }
		}

	} // StorageBridgeGetIterResult
} // GaldaLor.Filer.Cluster.StorageBridge
