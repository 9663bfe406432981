/*
 * Maps a request identifying a relationship by three strings, a primary path, a secondary path and
 * a secondary system. Its result class declares no members.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-primary-release-relationship")]
    public class SnapvaultPrimaryReleaseRelationship : NaApi<SnapvaultPrimaryReleaseRelationshipResult> {
        
        /// <summary>
        /// No path format is enforced; each path string is written as given, and a null omits its
        /// element.
        /// </summary>
        private string primaryPathField;
        
        private string secondaryPathField;

        /// <summary>
        /// Separate from SecondaryPath, so the path and the system it belongs to go out as distinct
        /// elements.
        /// </summary>
        private string secondarySystemField;

        [System.Xml.Serialization.XmlElementAttribute("primary-path")]
        public string PrimaryPath {
            get {
                return this.primaryPathField;
            }
            set {
                this.primaryPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondary-path")]
        public string SecondaryPath {
            get {
                return this.secondaryPathField;
            }
            set {
                this.secondaryPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondary-system")]
        public string SecondarySystem {
            get {
                return this.secondarySystemField;
            }
            set {
                this.secondarySystemField = value;
            }
        }
    }
    /// <summary>
    /// Empty, so nothing beyond ApiResult is read from the reply.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultPrimaryReleaseRelationshipResult : ApiResult {
    }
}
