/*
 * Pairs the parameterless autosupport-manifest-get-total-records request with a result holding one
 * optional count, a nullable decimal left null if no count element arrives.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
	[XmlRoot("autosupport-manifest-get-total-records")]
	public class AutosupportManifestGetTotalRecords : NaApi<AutosupportManifestGetTotalRecordsResult> {

	}

	[XmlRoot("results")]
	public partial class AutosupportManifestGetTotalRecordsResult : ApiResult {
		private decimal? CountField;

		[XmlElement("count")]
		public decimal? Count {
			get { return this.CountField; } 
			set { this.CountField = value; }
		}
	}

}
