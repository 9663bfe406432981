using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    /// <summary>
    /// Raw response for the [<see cref="SnapmirrorPolicyModifyRule"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorPolicyModifyRuleResult: ApiResult {
    }
}
