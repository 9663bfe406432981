/*
 * Defines an iterator-end request carrying one tag. It is paired through NaApi with a reply type
 * that adds no members.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-list-info-iter-end")]
    public partial class VolumeListInfoIterEnd : NaApi<VolumeListInfoIterEndResult> {
        /// <summary>
        /// The tag is sent as assigned. Nothing in this class checks or produces it.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeListInfoIterEndResult : ApiResult {
    }
}
