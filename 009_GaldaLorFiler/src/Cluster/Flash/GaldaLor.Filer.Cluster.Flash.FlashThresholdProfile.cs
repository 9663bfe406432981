/*
 * Maps a flash-threshold-profile XML element to a node name, a profile name and a list of
 * FlashThreshold entries. It has no logic beyond storing what XmlSerializer reads or writes.
 */
namespace GaldaLor.Filer.Cluster.Flash {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("flash-threshold-profile")]
    public partial class FlashThresholdProfile : GaldaLor.NaSerializable {
        private GaldaLor.Filer.Cluster.Flash.FlashThreshold[] FlashThresholdField;
        private string NodeField;
        private string ProfileField;
        /// <summary>
        /// The wrapper and its items share the name flash-threshold. Two entries therefore come out
        /// as an outer flash-threshold element holding two inner flash-threshold elements: the
        /// outer level is the array, the inner ones are its items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("flash-threshold")]
        [System.Xml.Serialization.XmlArrayAttribute("flash-threshold")]
        public GaldaLor.Filer.Cluster.Flash.FlashThreshold[] FlashThreshold {
            get {
                return this.FlashThresholdField;
            }
            set {
                this.FlashThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public string Profile {
            get {
                return this.ProfileField;
            }
            set {
                this.ProfileField = value;
            }
        }
    }
}
