/*
 * Describes one aggregate's eligibility for configuration-replication volumes: its name, a
 * comment, the volumes it hosts and whether it can host more.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("snapmirror-cr-status-aggregate-eligibility-info")]
	public partial class SnapmirrorCrStatusAggregateEligibilityInfo : NaSerializable {
		private bool? IsEligibleToHostAdditionalVolumesField;
		/// <summary>
		/// Raised by the setter, which lets a reader tell an absent eligibility element apart from
		/// one that was received.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEligibleToHostAdditionalVolumesSpecified;
		[XmlElement("aggregate")]
		public string Aggregate { get; set; }
		[XmlElement("comment")]
		public string Comment { get; set; }
		/// <summary>
		/// Items are volume-name elements inside the hosted-configuration-replication-volumes
		/// wrapper.
		/// </summary>
		[XmlArray("hosted-configuration-replication-volumes"), XmlArrayItem("volume-name")]
		public string[] HostedConfigurationReplicationVolumes { get; set; }
		[XmlElement("is-eligible-to-host-additional-volumes")]
		public bool? IsEligibleToHostAdditionalVolumes {
			get { return IsEligibleToHostAdditionalVolumesField; }
			set { IsEligibleToHostAdditionalVolumesField = value; IsEligibleToHostAdditionalVolumesSpecified = true; }
		}
	}
}
