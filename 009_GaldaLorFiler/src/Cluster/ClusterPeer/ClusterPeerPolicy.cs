namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    /// <summary>
    /// The default security policy. Policy that is applied for an intercluster relation is
    /// a logical AND of the default-policy and the relation policy.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("cluster-peer-policy")]
    public partial class ClusterPeerPolicy : GaldaLor.NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnauthenticatedAccessPermittedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PassphraseMinimumLengthSpecified;

        /// <summary>
        /// The applied policy is the AND of this default and the relation policy. For example, a
        /// default of true with a relation value of false gives false, so both must permit
        /// unauthenticated access.
        /// </summary>
        private bool? IsUnauthenticatedAccessPermittedField;

        private int? PassphraseMinimumLengthField;

        /// <summary>
        /// Whether unauthenticated access to the cluster peer is permitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-unauthenticated-access-permitted")]
        public bool? IsUnauthenticatedAccessPermitted
        {
            get
            {
                return this.IsUnauthenticatedAccessPermittedField;
            }
            set
            {
                this.IsUnauthenticatedAccessPermittedField = value;
                this.IsUnauthenticatedAccessPermittedSpecified = true;
            }
        }

        /// <summary>
        /// This is the minimum length of the passphrase that will be accepted to use in
        /// "cluster peer create"
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("passphrase-minimum-length")]
        public int? PassphraseMinimumLength
        {
            get
            {
                return this.PassphraseMinimumLengthField;
            }
            set
            {
                this.PassphraseMinimumLengthField = value;
                // Assigning a value, null included, flags passphrase-minimum-length. The setter
                // does not check the number.
                this.PassphraseMinimumLengthSpecified = true;
            }
        }
    }
}
