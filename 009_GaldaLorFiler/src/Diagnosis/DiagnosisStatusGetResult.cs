using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
	/// <summary>
	/// Results for diagnosis-status-get API.
	/// </summary>
	[XmlRoot("results")]
	public partial class DiagnosisStatusGetResult : ApiResult {
		private DiagnosisStatus AttributesField;
	
		/// <summary>
		/// Diagnostic status
		/// </summary>
		[XmlElement("attributes")]
		public DiagnosisStatus Attributes {
			// Limited to the requested attributes when DesiredAttributes was set.
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
