using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
    [XmlRoot("volume-directory-attributes")]
    public partial class VolumeDirectoryAttributes : NaSerializable
    {
        private bool? I2pEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool I2pEnabledSpecified;
        private decimal? MaxDirSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDirSizeSpecified;
        private string RootDirGenField;

        /// <summary>
        /// <para>The state of the WAFLi2p directories hashing config</para>
        /// </summary>

        [XmlElement("i2p-enabled")]
        public bool? I2pEnabled {
            get { return I2pEnabledField; }
            set { I2pEnabledField = value; I2pEnabledSpecified = true; }
        }
        
        /// <summary>
        /// <para>Maximum size of any directory in the volume; specified in
        /// bytes.</para>
        /// </summary>

        [XmlElement("max-dir-size")]
        public decimal? MaxDirSize {
            // Bytes, unlike the kilobyte counts in the efficiency attributes; setting it marks
            // MaxDirSizeSpecified.
            get { return MaxDirSizeField; }
            set { MaxDirSizeField = value; MaxDirSizeSpecified = true; }
        }
        
        /// <summary>
        /// <para>The generation ID of the root directory for this volume.
        /// The root generation identifies instances of a root
        /// directory.</para>
        /// </summary>

        [XmlElement("root-dir-gen")]
        public string RootDirGen {
            // Opaque identifier kept as a string; compare it only for equality, since a different
            // value marks a different instance of the root directory.
            get { return RootDirGenField; }
            set { RootDirGenField = value; }
        }
        
    }
}
