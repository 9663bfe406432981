/*
 * Holds one file-directory-security-ntfs-dacl record for XmlSerializer. It consists of scalar
 * strings, two string arrays with their own item names, and an optional raw rights number with a
 * Specified flag. Every property passes straight through to its field.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {

    [XmlRoot("file-directory-security-ntfs-dacl")]
    public partial class FileDirectorySecurityNtfsDacl : NaSerializable {
        /// <summary>
        /// AccessType and Account are free strings; no set of allowed values is checked here.
        /// </summary>
        private string AccessTypeField;
        private string AccountField;
        private string[] AdvancedRightsField;
        private string[] ApplyToField;
        private string NtfsSdField;
        private string ReadableAccessRightsField;
        private string RightsField;
        private long? RightsRawField;
        /// <summary>
        /// RightsRaw is written only while this flag is true, and its setter sets the flag even for
        /// null. Rights and ReadableAccessRights are separate strings that no code here keeps in
        /// step with RightsRaw.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
        private string VserverField;

        [XmlElement("access-type")]
        public string AccessType {
            get {
                return this.AccessTypeField;
            }
            set {
                this.AccessTypeField = value;
            }
        }

        [XmlElement("account")]
        public string Account {
            get {
                return this.AccountField;
            }
            set {
                this.AccountField = value;
            }
        }

        /// <summary>
        /// Each right becomes an advanced-access-rights child inside advanced-rights. Null leaves
        /// the wrapper out, and an empty array writes it empty.
        /// </summary>
        [XmlArrayItem("advanced-access-rights")]
        [XmlArray("advanced-rights")]
        public string[] AdvancedRights {
            get {
                return this.AdvancedRightsField;
            }
            set {
                this.AdvancedRightsField = value;
            }
        }

        /// <summary>
        /// Items are inheritance-level elements inside apply-to, so two levels give one apply-to
        /// element with two inheritance-level children.
        /// </summary>
        [XmlArray("apply-to")]
        [XmlArrayItem("inheritance-level")]
        public string[] ApplyTo {
            get {
                return this.ApplyToField;
            }
            set {
                this.ApplyToField = value;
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

        [XmlElement("readable-access-rights")]
        public string ReadableAccessRights {
            get {
                return this.ReadableAccessRightsField;
            }
            set {
                this.ReadableAccessRightsField = value;
            }
        }

        [XmlElement("rights")]
        public string Rights {
            get {
                return this.RightsField;
            }
            set {
                this.RightsField = value;
            }
        }

        [XmlElement("rights-raw")]
        public long? RightsRaw {
            get {
                return this.RightsRawField;
            }
            set {
                this.RightsRawField = value;
                this.RightsRawSpecified = true;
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
