/*
 * Reply to the synchronous abort, carrying only an operation id string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror {
	[XmlRoot("results")]
	public class SnapmirrorAbortResult : ApiResult {
		[XmlElement("result-operation-id")]
		public string ResultOperationId { get; set; }
	}
}
