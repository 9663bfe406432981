/*
 * Request and result pair for a paged inode-info query. The request's query and desired-attributes
 * members and the result's attributes-list items all use InodeInfo, so one type describes the
 * filter, the requested fields and the returned records. max-records is sent only after its setter
 * has run, through MaxRecordsSpecified, while tag and next-tag are plain strings.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.File
{
	[XmlRoot("file-inode-info-get-iter")]
	public partial class FileInodeInfoGetIter : NaApi<FileInodeInfoGetIterResult>
	{
		private InodeInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// False until MaxRecords is assigned; XmlIgnore keeps the flag out of the XML while
		/// XmlSerializer still consults it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private InodeInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public InodeInfo DesiredAttributes 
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
		public InodeInfo Query 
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
	public partial class FileInodeInfoGetIterResult : ApiResult
	{
		private InodeInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Has no Specified flag; a response lacking num-records leaves it null, which is distinct
		/// from a count of zero.
		/// </summary>
		private Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("inode-info")]
		public InodeInfo[] AttributesList 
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
