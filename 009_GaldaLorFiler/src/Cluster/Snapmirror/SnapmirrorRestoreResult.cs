/*
 * Reply read from results for a restore: status, operation id and error message as strings, plus
 * an optional error code and job id tracked by Specified flags.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class SnapmirrorRestoreResult : ApiResult
	{
		private long? ResultErrorCodeField;
		/// <summary>
		/// XmlSerializer sets this to true when result-error-code is present. A reply without that
		/// element leaves the code null and the flag false.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		/// <summary>
		/// The job id is a nullable decimal, so any integral value of up to 28 digits parses
		/// without overflow, unlike the long error code.
		/// </summary>
		private decimal? ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		private string ResultOperationIdField;
		private string ResultStatusField;

		[XmlElement("result-error-code")]
		public long? ResultErrorCode
		{
			get
			{
				return this.ResultErrorCodeField;
			}
			set
			{
				this.ResultErrorCodeField = value;
				this.ResultErrorCodeSpecified = true;
			}
		}

		[XmlElement("result-error-message")]
		public string ResultErrorMessage
		{
			get
			{
				return this.ResultErrorMessageField;
			}
			set
			{
				this.ResultErrorMessageField = value;
			}
		}

		[XmlElement("result-jobid")]
		public decimal? ResultJobid
		{
			get
			{
				return this.ResultJobidField;
			}
			set
			{
				this.ResultJobidField = value;
				this.ResultJobidSpecified = true;
			}
		}

		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get
			{
				return this.ResultOperationIdField;
			}
			set
			{
				this.ResultOperationIdField = value;
			}
		}

		[XmlElement("result-status")]
		public string ResultStatus
		{
			get
			{
				return this.ResultStatusField;
			}
			set
			{
				this.ResultStatusField = value;
			}
		}
	}
}
