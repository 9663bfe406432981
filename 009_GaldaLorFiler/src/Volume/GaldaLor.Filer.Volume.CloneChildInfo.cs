/*
 * Wraps a single clone child name, read from the clone-child-name child of each clone-child-info
 * element, which is the item type of VolumeInfo.CloneChildren.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("clone-child-info")]
    public partial class CloneChildInfo : GaldaLor.NaSerializable {
        private string CloneChildNameField;
        
        
        [System.Xml.Serialization.XmlElement("clone-child-name")]
        public string CloneChildName {
            get {
                return this.CloneChildNameField;
            }
            set {
                this.CloneChildNameField = value;
            }
        }
    }
}
