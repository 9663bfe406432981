/*
 * Request for the cf-hwassist-stats-clear call, serialized under that root element with one
 * optional node name; its paired result type declares no fields.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
	[XmlRoot("cf-hwassist-stats-clear")]
	public partial class CfHwassistStatsClear : NaApi<CfHwassistStatsClearResult> {
		private string NodeField;
		[XmlElement("node")]
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		public CfHwassistStatsClear() {
		}
	}

	[XmlRoot("results")]
	public class CfHwassistStatsClearResult : ApiResult {

	}

} // end namespace
