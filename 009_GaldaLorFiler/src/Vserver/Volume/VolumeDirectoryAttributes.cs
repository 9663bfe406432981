using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Information on a volume's directory structure.
    /// </summary>
    [XmlRootAttribute("volume-directory-attributes")]
    public partial class VolumeDirectoryAttributes : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool I2pEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDirSizeSpecified;
        // Indicates if i2p mode is enabled
        private Nullable<bool> I2pEnabledField;
        [XmlElement("i2p-enabled")]
        public Nullable<bool> I2pEnabled {
            get {
                return I2pEnabledField;
            }
            set {
                I2pEnabledField = value;
                I2pEnabledSpecified = true;
            }
        }

        // Current largest directory size allowed
        private Nullable<Decimal> MaxDirSizeField;
        /// <summary>
        /// Nullable Decimal. Null means the element was absent, not a limit of zero.
        /// </summary>
        [XmlElement("max-dir-size")]
        public Nullable<Decimal> MaxDirSize {
            get {
                return MaxDirSizeField;
            }
            set {
                MaxDirSizeField = value;
                MaxDirSizeSpecified = true;
            }
        }

        // Format version of the root directory.
        // Possible values: "multigen-v1", "multigen-v2", "legacy",
        // "unknown".
        private string RootDirGenField;
        /// <summary>
        /// Kept as a raw string rather than an enum, so a value outside the four listed still
        /// deserializes. Compare by exact string and handle anything else.
        /// </summary>
        [XmlElement("root-dir-gen")]
        public string RootDirGen {
            get {
                return RootDirGenField;
            }
            set {
                RootDirGenField = value;
            }
        }
    }
}
