/*
 * Defines the XML mapping for the job-completed-get-iter request and its results element, and the
 * NaApi type argument ties the two together. The request carries one JobInfo template for the
 * desired attributes and another for the query, plus a record cap and a tag. The result holds
 * job-info items, a next-tag string and a record count.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
	[XmlRoot("job-completed-get-iter")]
	public partial class JobCompletedGetIter : NaApi<JobCompletedGetIterResult>
	{
		private JobInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer leaves max-records out while this flag is false. Only the MaxRecords
		/// setter raises it and nothing here lowers it again, so assigning null still leaves it
		/// true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private JobInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public JobInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return MaxRecordsField; }
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public JobInfo Query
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
	public partial class JobCompletedGetIterResult : ApiResult
	{
		private JobInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("job-info")]
		public JobInfo[] AttributesList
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
		public long? NumRecords
		{
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
