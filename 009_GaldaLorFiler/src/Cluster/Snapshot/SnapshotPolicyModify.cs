/*
 * Sends a snapshot policy change as XML under snapshot-policy-modify, with a policy name, an
 * optional comment and an optional enabled switch. The reply class adds nothing to ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
	[XmlRootAttribute("snapshot-policy-modify")]
    public partial class SnapshotPolicyModify : NaApi<SnapshotPolicyModifyResult>
    {
        private string CommentField;
        private Nullable<bool> EnabledField;
        /// <summary>
        /// Enabled reaches the XML only after its setter raises EnabledSpecified. Enabled = false
        /// sends &lt;enabled&gt;false&lt;/enabled&gt;, while leaving it untouched omits the
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
        private string PolicyField;
        [XmlElementAttribute("comment")]
        public string Comment
        {
            get { return this.CommentField; }
            set { this.CommentField = value; }
        }

        [XmlElementAttribute("enabled")]
        public Nullable<bool> Enabled
        {
            get { return this.EnabledField; }
            set { this.EnabledField = value; this.EnabledSpecified = true; }
        }

        [XmlElementAttribute("policy")]
        public string Policy
        {
            get { return this.PolicyField; }
            set { this.PolicyField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public class SnapshotPolicyModifyResult : ApiResult
    {
    }
}
