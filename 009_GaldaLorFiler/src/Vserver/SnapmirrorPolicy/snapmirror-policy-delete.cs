/*
 * Builds the snapmirror-policy-delete request, whose only input is the policy name sent as the
 * policy-name element. The paired result class adds no members, so a call returns only what
 * ApiResult itself carries.
 */
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    /// <summary>
    /// Delete an existing named snapmirror policy.
    /// </summary>
    [XmlRootAttribute("snapmirror-policy-delete")]
    public partial class SnapmirrorPolicyDelete : NaApi<SnapmirrorPolicyDeleteResult> {
        // Name of snapmirror policy
        private string PolicyNameField;
        [XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return PolicyNameField;
            }
            set {
                PolicyNameField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorPolicyDeleteResult : ApiResult {}
}
