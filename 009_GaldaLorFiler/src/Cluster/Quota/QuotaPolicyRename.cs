using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Quota
{
    /// <summary>
    /// The input for quota-policy-rename.
    /// <para>
    /// Renames Quota policy. A policy is a collection of quota
    /// rules. You can rename the cluster's or a Vserver's policy by
    /// using this API. Renaming a policy does not effect the rules
    /// within it.
    /// </para>
    /// </summary>
    [XmlRoot("quota-policy-rename")]
    public partial class QuotaPolicyRename : NaApi<QuotaPolicyRenameResult>
    {
        private string NewPolicyNameField;
        private string PolicyNameField;
        private string VserverField;
        /// <summary>
        /// The new name of the quota policy. The policy name must
        /// be unique across policies in a Vserver. There can be
        /// multiple policies with the same name in different
        /// Vservers. For cluster they should be unique across
        /// cluster.
        /// </summary>
        [XmlElement("new-policy-name")]
        public string NewPolicyName
        {
            // Uniqueness is checked by the server, not by this type. A name that clashes inside
            // the same Vserver fails the call.
            get { return this.NewPolicyNameField; }
            set { this.NewPolicyNameField = value; }
        }

        /// <summary>
        /// The name of the quota policy to be renamed.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }

        /// <summary>
        /// The name of the Vserver that hosts the requested quota
        /// policy. This field is ignored if given on a cluster
        /// shell.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            // May stay null on a cluster shell, where it is ignored. A null string is not written
            // at all.
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
