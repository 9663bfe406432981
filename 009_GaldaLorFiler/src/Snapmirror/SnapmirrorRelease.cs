/*
 * Maps a release request that names a source and a destination location as strings, paired with a
 * result class that declares no members.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-release")]
    public class SnapmirrorRelease : NaApi<SnapmirrorReleaseResult> {
        
        /// <summary>
        /// No format is checked; the string is written as given, and a null leaves the element out.
        /// </summary>
        private string destinationLocationField;

        private string sourceLocationField;

        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.destinationLocationField;
            }
            set {
                this.destinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.sourceLocationField;
            }
            set {
                this.sourceLocationField = value;
            }
        }
    }
    /// <summary>
    /// Empty, so only what ApiResult maps is read from the reply.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorReleaseResult : ApiResult {
    }
}
