/*
 * Defines the autosupport-compliant-get-total-records request, which takes no parameters, and its
 * result, whose one count element is read into a nullable decimal that stays null when the element
 * is absent.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
	[XmlRoot("autosupport-compliant-get-total-records")]
	public class AutosupportCompliantGetTotalRecords : NaApi<AutosupportCompliantGetTotalRecordsResult> {

	}

	[XmlRoot("results")]
	public partial class AutosupportCompliantGetTotalRecordsResult : ApiResult {
		private decimal? CountField;

		[XmlElement("count")]
		public decimal? Count {
			get { return this.CountField; } 
			set { this.CountField = value; }
		}
	}

}
