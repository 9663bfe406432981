/*
 * Request to abort a SnapMirror transfer. It carries location strings for both ends plus cluster,
 * vserver and volume strings for each end, and any string left null is omitted. Two optional flags
 * are sent only after they have been assigned.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Snapmirror;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("snapmirror-abort")]
	public partial class SnapmirrorAbort : NaApi<SnapmirrorAbortResult> {
		private bool? CheckOnlyField;
		/// <summary>
		/// Keeps check-only out of the request until CheckOnly is assigned. Setting CheckOnly to
		/// false still sends an explicit false, because the setter raises this flag regardless of
		/// the value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckOnlySpecified;
		private bool? ClearCheckpointField;
		/// <summary>
		/// Works the same way for clear-checkpoint, independently of CheckOnly. Assigning only
		/// ClearCheckpoint = true sends that one flag.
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
		/// The source strings mirror the destination strings, and any of them left null is left out
		/// of the XML.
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
