namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
using global::System.Xml.Serialization;

/// <summary>
/// This API adds a rule to an existing SnapMirror policy.
/// </summary>
[XmlRootAttribute("results")]
public class SnapmirrorPolicyAddRuleResult : GaldaLor.ApiResult {
}
}
