/*
 * Job-style reply for a storage pool reassign: a status, an error code and message, and a decimal
 * job id.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StoragePool {
	[XmlRoot("results")]
	public partial class StoragePoolReassignResult : ApiResult {
		private long? ResultErrorCodeField;
		/// <summary>
		/// Becomes true when result-error-code is read, because the deserializer assigns through
		/// the setter. A false value means no code came back.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private decimal? ResultJobidField;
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
		[XmlElement("result-status")]
		public string ResultStatus { get; set; }
	}
}
