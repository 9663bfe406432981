/*
 * Same members and element names as the synchronous abort request, but under a
 * snapmirror-abort-async root. It is paired with a result type that reports a job id, a status and
 * error fields rather than only an operation id.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Snapmirror;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("snapmirror-abort-async")]
	public partial class SnapmirrorAbortAsync : NaApi<SnapmirrorAbortAsyncResult> {
		private bool? CheckOnlyField;
		/// <summary>
		/// Raised by the CheckOnly setter on any assignment. A new request therefore omits
		/// check-only, while an assigned false is sent as false.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckOnlySpecified;
		private bool? ClearCheckpointField;
		/// <summary>
		/// Independent of CheckOnlySpecified. A request can send clear-checkpoint alone, check-only
		/// alone, both or neither.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClearCheckpointSpecified;
		[XmlElement("check-only")]
		public bool? CheckOnly {
			get { return CheckOnlyField; }
			set { CheckOnlyField = value; CheckOnlySpecified = true; }
		}
		[XmlElement("clear-checkpoint")]
		public bool? ClearCheckpoint {
			get { return ClearCheckpointField; }
			set { ClearCheckpointField = value; ClearCheckpointSpecified = true; }
		}
		[XmlElement("destination-cluster")]
		public string DestinationCluster { get; set; }
		[XmlElement("destination-location")]
		public string DestinationLocation { get; set; }
		[XmlElement("destination-volume")]
		public string DestinationVolume { get; set; }
		[XmlElement("destination-vserver")]
		public string DestinationVserver { get; set; }
		/// <summary>
		/// The source strings mirror the destination strings; any left null is omitted.
		/// </summary>
		[XmlElement("source-cluster")]
		public string SourceCluster { get; set; }
		[XmlElement("source-location")]
		public string SourceLocation { get; set; }
		[XmlElement("source-volume")]
		public string SourceVolume { get; set; }
		[XmlElement("source-vserver")]
		public string SourceVserver { get; set; }
	}
}
