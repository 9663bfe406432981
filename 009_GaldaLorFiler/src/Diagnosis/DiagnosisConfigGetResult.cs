using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
	/// <summary>
	/// Results for diagnosis-config-get API.
	/// </summary>
	[XmlRoot("results")]
	public partial class DiagnosisConfigGetResult : ApiResult {
		private DiagnosisConfigInfo AttributesField;
	
		/// <summary>
		/// Diagnostic configuration
		/// </summary>
		[XmlElement("attributes")]
		public DiagnosisConfigInfo Attributes {
			// Holds only the fields requested through DesiredAttributes when that was set.
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
