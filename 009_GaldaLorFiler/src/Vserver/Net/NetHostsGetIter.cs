using System;

namespace GaldaLor.Filer.Vserver.Net
{
	using System = global::System;
	//Queries the Vserver host table members.
	[System.Xml.Serialization.XmlRoot("net-hosts-get-iter")]
	public partial class NetHostsGetIter : NaApi<NetHostsGetIterResult>
	{
		private HostsInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private HostsInfo QueryField;
		private string TagField;
		///<summary>
		///The network-hosts-desired-attributes element indicates the
		///attributes for which values are needed in the information
		///about a host table member.
		/// </summary>
		[System.Xml.Serialization.XmlElement("desired-attributes")]
		public HostsInfo DesiredAttributes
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
			// Assigning this raises MaxRecordsSpecified. If it is left unassigned, the element
			// stays out and the server chooses the page size.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///<summary>
		///Defines constraints on the members of the host table that should
		///appear in this iteration.
		/// </summary>
		[System.Xml.Serialization.XmlElement("query")]
		public HostsInfo Query
		{
			get { return QueryField; }
			set { QueryField = value; }
		}

		///<summary>
		///The tag element tells the host table entry from which to
		///start the flash. This needs to be extracted from the previous
		///flash.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			// Leave this null for the first page. Each later page takes the previous result's
			// next-tag.
			set { TagField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}
}
