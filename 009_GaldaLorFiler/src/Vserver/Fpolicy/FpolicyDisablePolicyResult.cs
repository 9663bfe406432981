/*
 * Empty results shape for fpolicy-disable-policy, with nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FpolicyDisablePolicyResult : ApiResult {
        
        public FpolicyDisablePolicyResult() {
        }
    }
}
