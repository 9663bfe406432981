namespace GaldaLor.Filer.Snapvault {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapvault-secondary-resync-relationship element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapvault-secondary-resync-relationship")]
    public partial class SnapvaultSecondaryResyncRelationship : NaApi<SnapvaultSecondaryResyncRelationshipResult> {
        private SnapvaultConfigurationInfo ConfigurationField;
        private Nullable<Boolean> NoLunCloneExpansionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoLunCloneExpansionSpecified;

        /// <summary>
        /// Initializes a new instance of the SnapvaultSecondaryResyncRelationship class.
        /// </summary>
        public SnapvaultSecondaryResyncRelationship() {
        }

        /// <summary>
        /// Gets or sets the configuration value for this snapvault-secondary-resync-relationship.
        /// </summary>
        [XmlElement("configuration")]
        public SnapvaultConfigurationInfo Configuration {
            // Nested configuration record, written as one configuration element. It is omitted
            // when null.
            get { return ConfigurationField; }
            set { this.ConfigurationField = value; }
        }
        /// <summary>
        /// Gets or sets the no-lun-clone-expansion value for this snapvault-secondary-resync-relationship.
        /// </summary>
        [XmlElement("no-lun-clone-expansion")]
        public Nullable<Boolean> NoLunCloneExpansion {
            // Nullable Boolean: null means no value has been read or set.
            get { return NoLunCloneExpansionField; }
            set {
                // Any assignment, null included, sets the Specified flag for
                // no-lun-clone-expansion. The setter never resets it.
                this.NoLunCloneExpansionField = value;
                NoLunCloneExpansionSpecified = true;
            }
        }
    }

    /// <summary>
    /// Represents the snapvault-secondary-resync-relationship results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class SnapvaultSecondaryResyncRelationshipResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the SnapvaultSecondaryResyncRelationshipResult class.
        /// </summary>
        public SnapvaultSecondaryResyncRelationshipResult() {
        }
    }
}
