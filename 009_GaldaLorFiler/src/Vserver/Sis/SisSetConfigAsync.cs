/*
 * Maps the sis-set-config-async request and its result. The request names a volume and sends
 * optional compression, inline compression and idd switches, a compression type, a policy name, a
 * schedule and a decimal quick-check-fsize. The result reports a status string, an error code and
 * message, and a decimal job id. Every value-typed member on either side pairs with a Specified
 * flag raised by its setter, while string members are omitted when null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Sis
{
	[XmlRoot("sis-set-config-async")]
	public partial class SisSetConfigAsync : NaApi<SisSetConfigAsyncResult>
	{
		private string CompressionTypeField;
		private bool? EnableCompressionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableCompressionSpecified;
		private bool? EnableIddField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableIddSpecified;
		private bool? EnableInlineCompressionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableInlineCompressionSpecified;
		private string PolicyNameField;
		/// <summary>
		/// Typed as decimal rather than an integer, so fractional values are accepted and written
		/// as given.
		/// </summary>
		private decimal? QuickCheckFsizeField;
		/// <summary>
		/// Raised by the QuickCheckFsize setter; the serializer writes quick-check-fsize only while
		/// this is true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
		private string ScheduleField;
		private string VolumeNameField;
		[XmlElement("compression-type")]
		public string CompressionType
		{
			get { return CompressionTypeField; }
			set { CompressionTypeField = value; }
		}

		[XmlElement("enable-compression")]
		public bool? EnableCompression
		{
			get { return EnableCompressionField; }
			set { EnableCompressionField = value; EnableCompressionSpecified = true; }
		}

		[XmlElement("enable-idd")]
		public bool? EnableIdd
		{
			get { return EnableIddField; }
			set { EnableIddField = value; EnableIddSpecified = true; }
		}

		[XmlElement("enable-inline-compression")]
		public bool? EnableInlineCompression
		{
			get { return EnableInlineCompressionField; }
			set { EnableInlineCompressionField = value; EnableInlineCompressionSpecified = true; }
		}

		[XmlElement("policy-name")]
		public string PolicyName
		{
			get { return PolicyNameField; }
			set { PolicyNameField = value; }
		}

		[XmlElement("quick-check-fsize")]
		public decimal? QuickCheckFsize
		{
			get { return QuickCheckFsizeField; }
			set { QuickCheckFsizeField = value; QuickCheckFsizeSpecified = true; }
		}

		[XmlElement("schedule")]
		public string Schedule
		{
			get { return ScheduleField; }
			set { ScheduleField = value; }
		}

		[XmlElement("volume-name")]
		public string VolumeName
		{
			get { return VolumeNameField; }
			set { VolumeNameField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class SisSetConfigAsyncResult : ApiResult
	{
		private long? ResultErrorCodeField;
		/// <summary>
		/// When the reply has no result-error-code element the setter never runs, so this stays
		/// false and ResultErrorCode stays null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		/// <summary>
		/// The job id is read back as a decimal, the same type as the JobId that job-private-resume
		/// sends.
		/// </summary>
		private decimal? ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		/// <summary>
		/// Status is kept as raw text; no mapping to an enum is done here.
		/// </summary>
		private string ResultStatusField;
		[XmlElement("result-error-code")]
		public long? ResultErrorCode
		{
			get { return ResultErrorCodeField; }
			set { ResultErrorCodeField = value; ResultErrorCodeSpecified = true; }
		}

		[XmlElement("result-error-message")]
		public string ResultErrorMessage
		{
			get { return ResultErrorMessageField; }
			set { ResultErrorMessageField = value; }
		}

		[XmlElement("result-jobid")]
		public decimal? ResultJobid
		{
			get { return ResultJobidField; }
			set { ResultJobidField = value; ResultJobidSpecified = true; }
		}

		[XmlElement("result-status")]
		public string ResultStatus
		{
			get { return ResultStatusField; }
			set { ResultStatusField = value; }
		}
	}
}
