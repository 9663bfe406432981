/*
 * Reply that wraps a single SnapshotPolicyInfo under the attributes element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot {
	[XmlRoot("results")]
	public class SnapshotPolicyGetResult : ApiResult {
		[XmlElement("attributes")]
		public SnapshotPolicyInfo Attributes { get; set; }
	}
}
