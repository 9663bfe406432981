/*
 * Request and result pair for a paged group-mapping query, using GroupMappingInfo for the query
 * filter, the desired-attributes template and every record in the returned attributes-list. On the
 * request, only max-records is gated by a Specified flag; query, desired-attributes and tag are
 * omitted by XmlSerializer when null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.GroupMapping
{
	[XmlRoot("group-mapping-get-iter")]
	public partial class GroupMappingGetIter : NaApi<GroupMappingGetIterResult>
	{
		private GroupMappingInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// False until MaxRecords is assigned; assigning null through the setter still raises it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GroupMappingInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public GroupMappingInfo DesiredAttributes 
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords 
		{
			get { return MaxRecordsField; }
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}
		
		[XmlElement("query")]
		public GroupMappingInfo Query 
		{
			get { return QueryField; }
			set { QueryField = value; }
		}
		
		[XmlElement("tag")]
		public string Tag 
		{
			get { return TagField; }
			set { TagField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class GroupMappingGetIterResult : ApiResult
	{
		/// <summary>
		/// Items are read from group-mapping-info children of the attributes-list wrapper.
		/// </summary>
		private GroupMappingInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// No Specified flag; null means the response carried no num-records element.
		/// </summary>
		private Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("group-mapping-info")]
		public GroupMappingInfo[] AttributesList 
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}
		
		[XmlElement("next-tag")]
		public string NextTag 
		{
			get { return NextTagField; }
			set { NextTagField = value; }
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords 
		{
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
