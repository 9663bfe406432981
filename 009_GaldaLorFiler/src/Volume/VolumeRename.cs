/*
 * Defines a volume rename request with the current volume and the new name as two string elements.
 * It is paired through NaApi with a reply type that adds no members.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-rename")]
    public partial class VolumeRename : NaApi<VolumeRenameResult> {
        /// <summary>
        /// The new name is not compared with Volume or checked for emptiness here.
        /// </summary>
        private string NewVolumeNameField;
        private string VolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("new-volume-name")]
        public string NewVolumeName {
            get {
                return this.NewVolumeNameField;
            }
            set {
                this.NewVolumeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply class adds no members beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeRenameResult : ApiResult {
    }
}
