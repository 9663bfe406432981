using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
	/// <summary>
	/// The diagnostic status of the cluster
	/// </summary>
	[XmlRoot("diagnosis-status-get")]
	public partial class DiagnosisStatusGet : NaApi<DiagnosisStatusGetResult> {
		private DiagnosisStatus DesiredAttributesField;
	
		/// <summary>
		/// If specified, the API will return only the specified attributes
		///  of the
		/// object being returned.
		/// </summary>
		[XmlElement("desired-attributes")]
		public DiagnosisStatus DesiredAttributes {
			// Set fields in this template to limit which status attributes are returned. Null asks
			// for all of them.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
	}
}
