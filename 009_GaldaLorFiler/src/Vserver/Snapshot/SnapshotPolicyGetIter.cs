using System;

namespace GaldaLor.Filer.Vserver.Snapshot
{
	using System = global::System;
	//Gets a list of snapshot policies that match a query.
	[System.Xml.Serialization.XmlRoot("snapshot-policy-get-iter")]
	public partial class SnapshotPolicyGetIter : NaApi<SnapshotPolicyGetIterResult>
	{
		private SnapshotPolicyInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SnapshotPolicyInfo QueryField;
		private string TagField;
		///<summary>
		///The desired attributes to be returned.
		/// </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]
		public SnapshotPolicyInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}

		///<summary>
		///The maximum number of records to return in this call. Default:
		///20
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]
		public Nullable<long> MaxRecords
		{
			get { return MaxRecordsField; }
			// If this is never assigned, the server default of 20 applies. For example, 45
			// policies arrive in pages of 20, 20 and 5, linked by NextTag.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///<summary>
		///A query that specifies which objects to return.
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]
		public SnapshotPolicyInfo Query
		{
			get { return QueryField; }
			set { QueryField = value; }
		}

		///<summary>
		///Tag from a previous API call.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			// Leave this null for the first page. Each later page takes NextTag from the previous
			// result.
			set { TagField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class SnapshotPolicyGetIterResult : ApiResult
	{
		private SnapshotPolicyInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;

		///<summary>
		///The list of objects that match the query.
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("snapshot-policy-info")]
		public SnapshotPolicyInfo[] AttributesList
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}

		///<summary>
		///Tag used to for iteration.
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]
		public string NextTag
		{
			get { return NextTagField; }
			set { NextTagField = value; }
		}

		///<summary>
		///Number of items returned
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-records")]
		public Nullable<long> NumRecords
		{
			get { return NumRecordsField; }
			// This counts the current page only, so sum it across calls to get a total.
			set { NumRecordsField = value; }
		}
	}
}
