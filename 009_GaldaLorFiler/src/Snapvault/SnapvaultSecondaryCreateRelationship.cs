using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Creates a SnapVault relationship on the secondary system.
    /// </summary>
    [XmlRoot("snapvault-secondary-create-relationship")]
    public partial class SnapvaultSecondaryCreateRelationship : NaApi<SnapvaultSecondaryCreateRelationshipResult>
    {
        private bool? NoLunCloneExpansionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoLunCloneExpansionSpecified;
        /// <summary>
        /// SnapVault configuration information.
        /// </summary>
        [XmlElement("configuration")]
        public SnapvaultConfigurationInfo Configuration { get; set; }
        
        /// <summary>
        /// Whether lun clones are not to be expanded.
        /// </summary>
        [XmlElement("no-lun-clone-expansion")]
        public bool? NoLunCloneExpansion
        {
            // The flag is named in the negative: true keeps LUN clones unexpanded. Leaving it
            // unassigned omits the element.
            get { return NoLunCloneExpansionField; }
            set
            {
                NoLunCloneExpansionField = value;
                // Set on every assignment, null included.
                NoLunCloneExpansionSpecified = true;
            }
        }
    }

    [XmlRoot("results")]
    public class SnapvaultSecondaryCreateRelationshipResult : ApiResult
    {}
}
