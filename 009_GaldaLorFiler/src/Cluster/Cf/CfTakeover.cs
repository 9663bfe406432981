namespace GaldaLor.Filer.Cluster.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Effect a takeover (prepare or initiate) of a node in a HA pair from its HA
    /// partner.
    /// This API will be removed in a future release. It is recommended that you
    /// start using CLI (console) commands at this time, instead of ONTAPI APIs, for
    /// managing takeover.
    /// CLI commands provide superior features and capabilities than ONTAPI APIs.
    /// </summary>
    [XmlRoot("cf-takeover")]
    public partial class CfTakeover : NaApi<CfTakeoverResult>
    {
        private bool? AllowDiskInventoryMismatchField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowDiskInventoryMismatchSpecified;
        private bool? BypassOptimizationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassOptimizationSpecified;
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private bool? IgnoreQuorumWarningsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreQuorumWarningsSpecified;
        private bool? ImmediateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ImmediateSpecified;
        private string NodeField;
        private bool? SkipLifMigrationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipLifMigrationSpecified;
        private bool? VersionMismatchOkField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionMismatchOkSpecified;
        /// <summary>
        /// The AllowDiskInventoryMismatch property
        /// </summary>
        [XmlElement("allow-disk-inventory-mismatch")]
        public bool? AllowDiskInventoryMismatch
        {
            // Every flag on this request raises its Specified marker on assignment. Node is the
            // only member that does not.
            get { return this.AllowDiskInventoryMismatchField; }
            set
            {
                this.AllowDiskInventoryMismatchField = value;
                this.AllowDiskInventoryMismatchSpecified = true;
            }
        }

        /// <summary>
        /// The BypassOptimization property
        /// </summary>
        [XmlElement("bypass-optimization")]
        public bool? BypassOptimization
        {
            get { return this.BypassOptimizationField; }
            set
            {
                this.BypassOptimizationField = value;
                this.BypassOptimizationSpecified = true;
            }
        }

        /// <summary>
        /// The Force property
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get { return this.ForceField; }
            set
            {
                this.ForceField = value;
                // Setting Force to false still raises ForceSpecified, so an explicit false is
                // marked as supplied rather than omitted.
                this.ForceSpecified = true;
            }
        }

        /// <summary>
        /// The IgnoreQuorumWarnings property
        /// </summary>
        [XmlElement("ignore-quorum-warnings")]
        public bool? IgnoreQuorumWarnings
        {
            get { return this.IgnoreQuorumWarningsField; }
            set
            {
                this.IgnoreQuorumWarningsField = value;
                this.IgnoreQuorumWarningsSpecified = true;
            }
        }

        /// <summary>
        /// The Immediate property
        /// </summary>
        [XmlElement("immediate")]
        public bool? Immediate
        {
            get { return this.ImmediateField; }
            set
            {
                this.ImmediateField = value;
                this.ImmediateSpecified = true;
            }
        }

        /// <summary>
        /// The Node property
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            // A null node name leaves the node element out of the request. No value is checked
            // here.
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        /// <summary>
        /// The SkipLifMigration property
        /// </summary>
        [XmlElement("skip-lif-migration")]
        public bool? SkipLifMigration
        {
            get { return this.SkipLifMigrationField; }
            set
            {
                this.SkipLifMigrationField = value;
                this.SkipLifMigrationSpecified = true;
            }
        }

        /// <summary>
        /// The VersionMismatchOk property
        /// </summary>
        [XmlElement("version-mismatch-ok")]
        public bool? VersionMismatchOk
        {
            get { return this.VersionMismatchOkField; }
            set
            {
                this.VersionMismatchOkField = value;
                // Like the other flags, assigning null still raises VersionMismatchOkSpecified.
                this.VersionMismatchOkSpecified = true;
            }
        }
    }

    /// <summary>
    /// The Cf Takeover Result object
    /// </summary>
    [XmlRoot("results")]
    public class CfTakeoverResult : ApiResult
    {
    }
}
