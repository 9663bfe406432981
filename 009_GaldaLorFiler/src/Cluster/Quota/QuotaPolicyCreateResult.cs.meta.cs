namespace GaldaLor.Filer.Cluster.Quota {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QuotaPolicyCreateResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Declares no properties of its own.
        /// </summary>
        public QuotaPolicyCreateResult() {
        }
    }
}
