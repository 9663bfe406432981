/*
 * Describes the sis-start-async call for XmlSerializer. The request carries a volume name, a
 * qos-policy string and six optional booleans. Each boolean has a Specified flag raised by its
 * setter, so only the switches a caller assigned reach the request. The reply, tied to the request
 * through the NaApi type argument, has the same layout as the sis-enable-async reply: status,
 * error code and message, and job id.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Sis
{

	[XmlRoot("sis-start-async")]
	public partial class SisStartAsync : NaApi<SisStartAsyncResult> {
		/// <summary>
		/// Example: a fresh request has every flag false and sends only volume-name and qos-policy,
		/// if they are set. Assigning Scan = true raises ScanSpecified, so a scan element with true
		/// is added. Assigning Scan = false also raises it, which sends false rather than nothing.
		/// </summary>
		private Nullable<bool> BuildMetadataField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BuildMetadataSpecified;
		private Nullable<bool> DeleteCheckpointField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeleteCheckpointSpecified;
		private string QosPolicyField;
		private Nullable<bool> QueueOperationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueueOperationSpecified;
		private Nullable<bool> RestartCheckpointField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RestartCheckpointSpecified;
		private Nullable<bool> ScanField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanSpecified;
		private Nullable<bool> ScanAllField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanAllSpecified;
		private string VolumeNameField;

		[XmlElement("build-metadata")]
		public Nullable<bool> BuildMetadata {
			get {
				return this.BuildMetadataField;
			}
			set {
				this.BuildMetadataField = value;
				this.BuildMetadataSpecified = true;
			}
		}
		
		[XmlElement("delete-checkpoint")]
		public Nullable<bool> DeleteCheckpoint {
			get {
				return this.DeleteCheckpointField;
			}
			set {
				this.DeleteCheckpointField = value;
				this.DeleteCheckpointSpecified = true;
			}
		}
		
		[XmlElement("qos-policy")]
		public string QosPolicy {
			get {
				return this.QosPolicyField;
			}
			set {
				this.QosPolicyField = value;
			}
		}
		
		[XmlElement("queue-operation")]
		public Nullable<bool> QueueOperation {
			get {
				return this.QueueOperationField;
			}
			set {
				this.QueueOperationField = value;
				this.QueueOperationSpecified = true;
			}
		}
		
		[XmlElement("restart-checkpoint")]
		public Nullable<bool> RestartCheckpoint {
			get {
				return this.RestartCheckpointField;
			}
			set {
				this.RestartCheckpointField = value;
				this.RestartCheckpointSpecified = true;
			}
		}
		
		[XmlElement("scan")]
		public Nullable<bool> Scan {
			get {
				return this.ScanField;
			}
			set {
				this.ScanField = value;
				// Because the flag is raised here, a value that has been set keeps being written
				// until ScanSpecified is cleared by hand.
				this.ScanSpecified = true;
			}
		}
		
		[XmlElement("scan-all")]
		public Nullable<bool> ScanAll {
			get {
				return this.ScanAllField;
			}
			set {
				this.ScanAllField = value;
				this.ScanAllSpecified = true;
			}
		}
		
		[XmlElement("volume-name")]
		public string VolumeName {
			get {
				return this.VolumeNameField;
			}
			set {
				this.VolumeNameField = value;
			}
		}
		
		public SisStartAsync() {
		}
	}

	[XmlRoot("results")]
	public partial class SisStartAsyncResult : ApiResult {
		/// <summary>
		/// The error code and the job id become Specified on reading only when their elements
		/// appear. For example, a reply that lacks result-jobid leaves ResultJobid null and
		/// ResultJobidSpecified false.
		/// </summary>
		private Nullable<long> ResultErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		private Nullable<decimal> ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		/// <summary>
		/// Status and error message are strings with no flags. Each stays null when it is absent
		/// from the reply.
		/// </summary>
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
		
		public SisStartAsyncResult() {
		}
	}
}
}
