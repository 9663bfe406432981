/*
 * Reply to diagnosis-alert-get: one attributes element deserialized into a DiagnosisAlertInfo, the
 * same type that DesiredAttributes in the request uses. It stays null if the element is missing.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
    [XmlRoot("results")]
    public partial class DiagnosisAlertGetResult : ApiResult {
        private DiagnosisAlertInfo AttributesField;
        [XmlElement("attributes")]
        public DiagnosisAlertInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
