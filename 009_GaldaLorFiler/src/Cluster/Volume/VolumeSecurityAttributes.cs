namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Security properties of a volume
    /// </summary>
    [XmlRoot("volume-security-attributes")]
    public partial class VolumeSecurityAttributes : NaSerializable {
        private string StyleField;
        private GaldaLor.Filer.Cluster.Volume.VolumeSecurityUnixAttributes VolumeSecurityUnixAttributesField;
        /// <summary>
        /// Security style associated to the
        ///                     volume, Possible values:
        ///                     <ul>
        ///                     <li> "unix" - UNIX security
        ///                     <li> "ntfs" - NTFS security
        ///                     <li> "mixed" - Mixed security
        ///                     </ul>
        /// </summary>
        [XmlElement("style")]
        public string Style {
            // Free text, not an enum. The values "unix", "ntfs" and "mixed" are not validated
            // here, so compare them as strings.
            get {
                return this.StyleField;
            }
            set {
                this.StyleField = value;
            }
        }
        
        /// <summary>
        /// Volume UNIX permission bits
        /// in octal string format.
        ///                     Ex:
        ///                     777.
        ///                     Not present for
        ///                     "ntfs" security-style volumes.
        /// </summary>
        [XmlElement("volume-security-unix-attributes")]
        public GaldaLor.Filer.Cluster.Volume.VolumeSecurityUnixAttributes VolumeSecurityUnixAttributes {
            // Expect null for "ntfs"-style volumes and check before reading. A null value is also
            // left out when serializing.
            get {
                return this.VolumeSecurityUnixAttributesField;
            }
            set {
                this.VolumeSecurityUnixAttributesField = value;
            }
        }
    }
}
