/*
 * Maps diagnosis-subsystem-config-get, which sends a subsystem name and an optional
 * desired-attributes template and reads one DiagnosisSubsystemConfigInfo from the reply's
 * attributes element; null members are left out of the request.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis
{
    [XmlRoot(ElementName = "diagnosis-subsystem-config-get")]
    public class DiagnosisSubsystemConfigGet : NaApi<DiagnosisSubsystemConfigGetResult>
    {
        [XmlElement(ElementName = "desired-attributes")]
        public DiagnosisSubsystemConfigInfo DesiredAttributes { get; set; }

        [XmlElement(ElementName = "subsystem")]
        public string Subsystem { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class DiagnosisSubsystemConfigGetResult : ApiResult
    {
        [XmlElement(ElementName = "attributes")]
        public DiagnosisSubsystemConfigInfo Attributes { get; set; }
        
    }
}
