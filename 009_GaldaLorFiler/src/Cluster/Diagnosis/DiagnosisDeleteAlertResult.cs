/*
 * Declares no members; all of its content comes from the ApiResult base.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public class DiagnosisDeleteAlertResult : GaldaLor.ApiResult
    {
    }
}
