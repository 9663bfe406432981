/*
 * Reply to the async abort. It carries an operation id, a status string, an error code with its
 * message, and a decimal job id.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("results")]
	public partial class SnapmirrorAbortAsyncResult : ApiResult {
		private long? ResultErrorCodeField;
		/// <summary>
		/// Raised when result-error-code is read, because the deserializer assigns through the
		/// setter. A false value means the reply had no such element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private decimal? ResultJobidField;
		/// <summary>
		/// The job id is a decimal rather than a long, so values beyond long's range still parse.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		[XmlElement("result-error-code")]
		public long? ResultErrorCode {
			get { return ResultErrorCodeField; }
			set { ResultErrorCodeField = value; ResultErrorCodeSpecified = true; }
		}
		[XmlElement("result-error-message")]
		public string ResultErrorMessage { get; set; }
		[XmlElement("result-jobid")]
		public decimal? ResultJobid {
			get { return ResultJobidField; }
			set { ResultJobidField = value; ResultJobidSpecified = true; }
		}
		[XmlElement("result-operation-id")]
		public string ResultOperationId { get; set; }
		[XmlElement("result-status")]
		public string ResultStatus { get; set; }
	}
}
