/*
 * Empty response type for quota-policy-create, bound to a <results> root and adding no members to
 * ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Quota {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaPolicyCreateResult : GaldaLor.ApiResult {
        
        public QuotaPolicyCreateResult() {
        }
    }
}
