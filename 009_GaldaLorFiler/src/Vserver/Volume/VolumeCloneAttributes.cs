/*
 * Maps a volume-clone-attributes XML element: a clone child count tracked with a Specified flag,
 * and a nested block of clone parent attributes.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-clone-attributes")]
    public partial class VolumeCloneAttributes: NaSerializable {
        private long? CloneChildCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CloneChildCountSpecified;
        private GaldaLor.Filer.Vserver.Volume.VolumeCloneParentAttributes VolumeCloneParentAttributesField;
        /// <summary>
        /// Number of volume clones of volume's active file system.
        /// </summary>
        [XmlElement("clone-child-count")]
        public long? CloneChildCount {
            get {
                return this.CloneChildCountField;
            }
            set {
                this.CloneChildCountField = value;
                // Once this flag is set, XmlSerializer emits clone-child-count on output; the
                // setter never clears it, even when null is assigned.
                this.CloneChildCountSpecified = true;
            }
        }

        /// <summary>
        /// If this reference is null, XmlSerializer leaves the nested parent block out entirely.
        /// </summary>
        [XmlElement("volume-clone-parent-attributes")]
        public GaldaLor.Filer.Vserver.Volume.VolumeCloneParentAttributes VolumeCloneParentAttributes {
            get {
                return this.VolumeCloneParentAttributesField;
            }
            set {
                this.VolumeCloneParentAttributesField = value;
            }
        }
    }
}
