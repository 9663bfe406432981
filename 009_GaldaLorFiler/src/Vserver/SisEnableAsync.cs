/*
 * Describes the sis-enable-async call for XmlSerializer. The request names one volume. The reply,
 * bound to it through the NaApi type argument, returns a status string, an error code and message,
 * and a job id. The error code and the job id each carry a Specified flag that their setters
 * raise.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Sis
{

	[XmlRoot("sis-enable-async")]
	public partial class SisEnableAsync : NaApi<SisEnableAsyncResult> {
		private string VolumeNameField;

		[XmlElement("volume-name")]
		public string VolumeName {
			get {
				return this.VolumeNameField;
			}
			set {
				this.VolumeNameField = value;
			}
		}
		
		public SisEnableAsync() {
		}
	}

	[XmlRoot("results")]
	public partial class SisEnableAsyncResult : ApiResult {
		private Nullable<long> ResultErrorCodeField;
		/// <summary>
		/// On reading, XmlSerializer sets this flag true when result-error-code is present, so a
		/// caller can tell a missing code from one that was read.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		/// <summary>
		/// The job id uses decimal, which holds every long value and more, while the error code
		/// stays a long.
		/// </summary>
		private Nullable<decimal> ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		private string ResultStatusField;
		
		[XmlElement("result-error-code")]
		public Nullable<long> ResultErrorCode {
			get {
				return this.ResultErrorCodeField;
			}
			set {
				this.ResultErrorCodeField = value;
				this.ResultErrorCodeSpecified = true;
			}
		}
		
		[XmlElement("result-error-message")]
		public string ResultErrorMessage {
			get {
				return this.ResultErrorMessageField;
			}
			set {
				this.ResultErrorMessageField = value;
			}
		}
		
		[XmlElement("result-jobid")]
		public Nullable<decimal> ResultJobid {
			get {
				return this.ResultJobidField;
			}
			set {
				this.ResultJobidField = value;
				this.ResultJobidSpecified = true;
			}
		}
		
		[XmlElement("result-status")]
		public string ResultStatus {
			get {
				return this.ResultStatusField;
			}
			set {
				this.ResultStatusField = value;
			}
		}
		
		public SisEnableAsyncResult() {
		}
	}
}
}
