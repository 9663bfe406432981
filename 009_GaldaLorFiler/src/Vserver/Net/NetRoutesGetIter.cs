using System;

namespace GaldaLor.Filer.Vserver.Net
{
	using System = global::System;
	//Queries routing tables members for Vserver
	[System.Xml.Serialization.XmlRoot("net-routes-get-iter")]
	public partial class NetRoutesGetIter : NaApi<NetRoutesGetIterResult>
	{
		private NetVsRoutesInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetVsRoutesInfo QueryField;
		private string TagField;
		///<summary>
		///The network-vs-routes-desired-attributes element indicates the
		///attributes for which values are needed in the information about
		///the routing table member of any specified Vserver.
		/// </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]
		public NetVsRoutesInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			// Fill only the members whose values should come back. Null leaves the element out.
			set { DesiredAttributesField = value; }
		}

		///<summary>
		///The max-records element indicates the maximum number of
		///records flashed in one pass.
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-records")]
		public Nullable<long> MaxRecords
		{
			get { return MaxRecordsField; }
			// Assigning this raises MaxRecordsSpecified. If it is never assigned, the element is
			// left out and the server picks the page size.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///<summary>
		///Defines constraints on the members of the routing table that should
		///appear in this iteration.
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]
		public NetVsRoutesInfo Query
		{
			get { return QueryField; }
			// This uses the same type as DesiredAttributes. Here the members act as match
			// constraints, not as a field list.
			set { QueryField = value; }
		}

		///<summary>
		///The tag element tells the routing tables entry from which
		///to start the flash. This needs to be extracted from the
		///previous flash.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			// Leave this null for the first page. Each later call takes NextTag from the previous
			// result.
			set { TagField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class NetRoutesGetIterResult : ApiResult
	{
		private NetVsRoutesInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;

		///<summary>
		///Attributes for each routing table member of any specified
		///Vserver.
		/// </summary>
		[System.Xml.Serialization.XmlArray("attributes-list")]
		[System.Xml.Serialization.XmlArrayItem("net-vs-routes-info")]
		public NetVsRoutesInfo[] AttributesList
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}

		///<summary>
		///The next-tag indicates where in the routing tables
		///entry is to be continued.
		/// </summary>
		[System.Xml.Serialization.XmlElement("next-tag")]
		public string NextTag
		{
			get { return NextTagField; }
			// Keep calling while this is non-null. Its absence ends the walk through the routing
			// table.
			set { NextTagField = value; }
		}

		///<summary>
		///Number of records that were flashed in this pass.
		/// </summary>
		[System.Xml.Serialization.XmlElement("num-records")]
		public Nullable<long> NumRecords
		{
			get { return NumRecordsField; }
			// This counts the current page only. Sum it across calls to get a total.
			set { NumRecordsField = value; }
		}
	}

}
