namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-rename")]
    public partial class VolumeRename : NaApi<VolumeRenameResult> {
        private string NewVolumeNameField;
        private string VolumeField;
        
        /// <summary>
        /// The current volume goes in volume and the target in new-volume-name. Swapping these two
        /// renames in the wrong direction.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("new-volume-name")]
        public string NewVolumeName {
            get {
                return this.NewVolumeNameField;
            }
            set {
                this.NewVolumeNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeRenameResult : ApiResult {
    }
}
