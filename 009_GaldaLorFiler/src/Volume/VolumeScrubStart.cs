/*
 * Defines a scrub start request that names its target. It is paired through NaApi with a reply
 * type that adds no members.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-scrub-start")]
    public partial class VolumeScrubStart : NaApi<VolumeScrubStartResult> {
        private string NameField;
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply class adds nothing beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeScrubStartResult : ApiResult {
    }
}
