/*
 * Maps the job-private-pause-iter request and its results element for XmlSerializer. Five optional
 * value-typed settings each pair a nullable field with a public Specified flag, which the
 * serializer reads to decide whether to write the element, and each setter raises its own flag.
 * The result splits outcomes into a failure array and a success array of
 * job-private-pause-iter-info items, with counts and a next-tag string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
	[XmlRoot("job-private-pause-iter")]
	public partial class JobPrivatePauseIter : NaApi<JobPrivatePauseIterResult>
	{
		private bool? ContinueOnFailureField;
		/// <summary>
		/// XmlSerializer finds this flag because its name is the property name plus Specified. It
		/// is marked ignored so it is never written as an element itself.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private long? MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private JobInfo QueryField;
		private bool? ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private bool? ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		/// <summary>
		/// Tag has no Specified flag; because it is a string, a null value leaves the tag element
		/// out.
		/// </summary>
		private string TagField;
		[XmlElement("continue-on-failure")]
		public bool? ContinueOnFailure
		{
			get { return ContinueOnFailureField; }
			set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
		}

		[XmlElement("max-failure-count")]
		public long? MaxFailureCount
		{
			get { return MaxFailureCountField; }
			set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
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

		[XmlElement("return-failure-list")]
		public bool? ReturnFailureList
		{
			get { return ReturnFailureListField; }
			set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
		}

		[XmlElement("return-success-list")]
		public bool? ReturnSuccessList
		{
			get { return ReturnSuccessListField; }
			set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return TagField; }
			set { TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class JobPrivatePauseIterResult : ApiResult
	{
		private JobPrivatePauseIterInfo[] FailureListField;
		private string NextTagField;
		private long? NumFailedField;
		/// <summary>
		/// On deserialization the NumFailed setter raises this flag when num-failed is read, so a
		/// reply without that element leaves the flag false and NumFailed null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private long? NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private JobPrivatePauseIterInfo[] SuccessListField;
		/// <summary>
		/// XmlArray wraps the items in a failure-list element and names each child
		/// job-private-pause-iter-info; SuccessList below uses the same item name under
		/// success-list.
		/// </summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("job-private-pause-iter-info")]
		public JobPrivatePauseIterInfo[] FailureList
		{
			get { return FailureListField; }
			set { FailureListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return NextTagField; }
			set { NextTagField = value; }
		}

		[XmlElement("num-failed")]
		public long? NumFailed
		{
			get { return NumFailedField; }
			set { NumFailedField = value; NumFailedSpecified = true; }
		}

		[XmlElement("num-succeeded")]
		public long? NumSucceeded
		{
			get { return NumSucceededField; }
			set { NumSucceededField = value; NumSucceededSpecified = true; }
		}

		[XmlArray("success-list")]
		[XmlArrayItem("job-private-pause-iter-info")]
		public JobPrivatePauseIterInfo[] SuccessList
		{
			get { return SuccessListField; }
			set { SuccessListField = value; }
		}
	}
}
