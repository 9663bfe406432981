using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Releases a snapvault relationship.<br>
    /// </summary>
    [XmlRoot("snapvault-secondary-release-relationship")]
    public class SnapvaultSecondaryReleaseRelationship : NaApi<SnapvaultSecondaryReleaseRelationshipResult>
    {
        /// <summary>
        /// The primary path of the snapvault relationship (Data ONTAP format).<br>
        /// </summary>
        [XmlElement("primary-path")]
        public string PrimaryPath { get; set; }
        
        /// <summary>
        /// The primary filer of the snapvault relationship.
        /// </summary>
        [XmlElement("primary-system")]
        public string PrimarySystem { get; set; }
        
        /// <summary>
        /// The secondary path of the snapvault relationship (Data ONTAP format).<br>
        /// </summary>
        [XmlElement("secondary-path")]
        public string SecondaryPath { get; set; }
    }

    /// <summary>
    /// The reply has no fields. All three paths of the request are plain strings, and any left null
    /// is omitted from the request.
    /// </summary>
    [XmlRoot("results")]
    public class SnapvaultSecondaryReleaseRelationshipResult : ApiResult
    {}
}
