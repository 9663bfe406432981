/*
 * Holds a file-directory-security-ntfs record for XmlSerializer: owner, group, vserver and ntfs-sd
 * strings, plus one optional raw number guarded by a Specified flag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {

    [XmlRoot("file-directory-security-ntfs")]
    public partial class FileDirectorySecurityNtfs : NaSerializable {
        private long? ControlFlagsRawField;
        /// <summary>
        /// control-flags-raw is written only while this flag is true, and the ControlFlagsRaw
        /// setter sets it on any assignment. The raw value is kept as a long with no flag decoding
        /// here, and text outside the Int64 range makes deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ControlFlagsRawSpecified;
        private string GroupField;
        /// <summary>
        /// Kept as an opaque string; nothing in this class parses it.
        /// </summary>
        private string NtfsSdField;
        private string OwnerField;
        private string VserverField;

        [XmlElement("control-flags-raw")]
        public long? ControlFlagsRaw {
            get {
                return this.ControlFlagsRawField;
            }
            set {
                this.ControlFlagsRawField = value;
                this.ControlFlagsRawSpecified = true;
            }
        }

        [XmlElement("group")]
        public string Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }

        [XmlElement("ntfs-sd")]
        public string NtfsSd {
            get {
                return this.NtfsSdField;
            }
            set {
                this.NtfsSdField = value;
            }
        }

        [XmlElement("owner")]
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }

        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
