/*
 * Request for a service processor image update. Two optional flags are each guarded by a Specified
 * field. The node, package and update-type strings are omitted whenever they are null.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.ServiceProcessor;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
	[XmlRoot("service-processor-image-update")]
	public partial class ServiceProcessorImageUpdate : NaApi<ServiceProcessorImageUpdateResult> {
		private bool? ClearLogsField;
		/// <summary>
		/// Raised only through the ClearLogs setter. While it is false, clear-logs is not
		/// serialized.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClearLogsSpecified;
		private bool? InstallBaselineImageField;
		/// <summary>
		/// The same mechanism applies to install-baseline-image. Each flag is tracked on its own,
		/// so one can be sent without the other.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InstallBaselineImageSpecified;
		[XmlElement("clear-logs")]
		public bool? ClearLogs {
			get { return ClearLogsField; }
			set { ClearLogsField = value; ClearLogsSpecified = true; }
		}
		[XmlElement("install-baseline-image")]
		public bool? InstallBaselineImage {
			get { return InstallBaselineImageField; }
			set { InstallBaselineImageField = value; InstallBaselineImageSpecified = true; }
		}
		[XmlElement("node")]
		public string Node { get; set; }
		[XmlElement("package")]
		public string Package { get; set; }
		[XmlElement("update-type")]
		public string UpdateType { get; set; }
	}
}
