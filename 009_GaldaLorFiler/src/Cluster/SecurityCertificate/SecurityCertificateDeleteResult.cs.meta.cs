/*
 * Empty reply type for security-certificate-delete, read from a <results> root with nothing beyond
 * ApiResult.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SecurityCertificateDeleteResult : GaldaLor.ApiResult {
        
        public SecurityCertificateDeleteResult() {
        }
    }
}
