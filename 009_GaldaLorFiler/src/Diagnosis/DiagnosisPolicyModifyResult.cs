/*
 * Empty reply to diagnosis-policy-modify, read from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
    [XmlRoot("results")]
    public class DiagnosisPolicyModifyResult : ApiResult {
    }
}
