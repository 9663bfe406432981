/*
 * Fetches one snapshot policy by name, optionally passing a SnapshotPolicyInfo template as
 * desired-attributes.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Snapshot;

namespace GaldaLor.Filer.Cluster.Snapshot {
	[XmlRoot("snapshot-policy-get")]
	public class SnapshotPolicyGet : NaApi<SnapshotPolicyGetResult> {
		[XmlElement("desired-attributes")]
		public SnapshotPolicyInfo DesiredAttributes { get; set; }
		[XmlElement("policy")]
		public string Policy { get; set; }
	}
}
