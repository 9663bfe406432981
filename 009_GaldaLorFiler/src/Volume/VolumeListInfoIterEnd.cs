namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-list-info-iter-end")]
    public partial class VolumeListInfoIterEnd : NaApi<VolumeListInfoIterEndResult> {
        private string TagField;
        
        /// <summary>
        /// Tag is the only field sent. A null Tag is left out of the request rather than sent
        /// empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeListInfoIterEndResult : ApiResult {
    }
}
