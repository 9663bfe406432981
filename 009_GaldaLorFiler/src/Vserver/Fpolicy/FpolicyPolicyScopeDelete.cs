/*
 * Request under fpolicy-policy-scope-delete whose only parameter is the policy name, paired with a
 * result class that adds nothing to ApiResult.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Fpolicy {
    [XmlRoot("fpolicy-policy-scope-delete")]
    public class FpolicyPolicyScopeDelete: NaApi<FpolicyPolicyScopeDeleteResult> {
        [XmlElement("policy-name")]
        public string PolicyName { get; set; }
    }

    [XmlRoot("results")]
    public class FpolicyPolicyScopeDeleteResult: ApiResult {
    }
}
