/*
 * A page of matched records as snapmirror-cr-status-comm-info items, with next-tag and num-records
 * read from the same reply.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("results")]
	public class SnapmirrorCrStatusCommGetIterResult : ApiResult {
		[XmlArray("attributes-list"), XmlArrayItem("snapmirror-cr-status-comm-info")]
		public SnapmirrorCrStatusCommInfo[] AttributesList { get; set; }
		[XmlElement("next-tag")]
		public string NextTag { get; set; }
		[XmlElement("num-records")]
		public long? NumRecords { get; set; }
	}
}
