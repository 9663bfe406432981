/*
 * A paged query request. Both Query and DesiredAttributes use the SnapmirrorCrStatusCommInfo
 * shape, under the query and desired-attributes elements. MaxRecords and the tag string are sent
 * only when they are set.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Cluster.Snapmirror;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("snapmirror-cr-status-comm-get-iter")]
	public partial class SnapmirrorCrStatusCommGetIter : NaApi<SnapmirrorCrStatusCommGetIterResult> {
		private long? MaxRecordsField;
		/// <summary>
		/// max-records is written only after MaxRecords has been assigned; until then no page size
		/// is sent.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		[XmlElement("desired-attributes")]
		public SnapmirrorCrStatusCommInfo DesiredAttributes { get; set; }
		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return MaxRecordsField; }
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}
		[XmlElement("query")]
		public SnapmirrorCrStatusCommInfo Query { get; set; }
		[XmlElement("tag")]
		public string Tag { get; set; }
	}
}
