/*
 * Holds the results reply to a SnapMirror policy create request; its single member is the policy
 * record under a result element, left null when the reply carries none.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    /// <summary>
    /// Raw response for the [<see cref="SnapmirrorPolicyCreate"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorPolicyCreateResult: ApiResult {
        private GaldaLor.Filer.Vserver.SnapmirrorPolicy.SnapmirrorPolicyInfo ResultField;
        [XmlElement("result")]
        public GaldaLor.Filer.Vserver.SnapmirrorPolicy.SnapmirrorPolicyInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
