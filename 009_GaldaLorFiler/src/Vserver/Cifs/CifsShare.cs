/*
 * Maps one share definition to the cifs-share element. Plain strings and string arrays are written
 * only when non-null. The nullable numeric members each carry an XmlIgnore Specified flag that
 * their setters raise, so they appear only after assignment. The three string arrays use XmlArray
 * with XmlArrayItem, which gives a wrapper element holding one named child per entry, not repeated
 * elements at this level.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-share")]
    public partial class CifsShare : NaSerializable {
        /// <summary>
        /// Acl entries are written as string children under acl. Two entries produce an acl wrapper
        /// holding two string elements, an empty array produces an empty acl element, and null
        /// produces no acl element.
        /// </summary>
        private string[] AclField;
        /// <summary>
        /// attribute-cache-ttl follows the same flag rule: a new instance omits it until
        /// AttributeCacheTtl is set.
        /// </summary>
        private long? AttributeCacheTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttributeCacheTtlSpecified;
        private string CifsServerField;
        private string CommentField;
        /// <summary>
        /// DirUmask and FileUmask are int? values read as base-ten text, so text such as 022 parses
        /// as twenty-two.
        /// </summary>
        private int? DirUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DirUmaskSpecified;
        private int? FileUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileUmaskSpecified;
        private string ForceGroupForCreateField;
        /// <summary>
        /// max-connections-per-share is a long?; text outside the long range makes the whole
        /// deserialization fail.
        /// </summary>
        private long? MaxConnectionsPerShareField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionsPerShareSpecified;
        private string OfflineFilesModeField;
        /// <summary>
        /// Path, ShareName, Volume and the other string members are omitted from output while null,
        /// and they stay null when missing on read.
        /// </summary>
        private string PathField;
        private string ShareNameField;
        private string[] SharePropertiesField;
        private string[] SymlinkPropertiesField;
        private string VolumeField;
        private string VscanFileopProfileField;
        private string VserverField;
        [XmlArrayItem("string")]
        [XmlArray("acl")]
        public string[] Acl {
            get {
                return this.AclField;
            }
            set {
                this.AclField = value;
            }
        }
        
        [XmlElement("attribute-cache-ttl")]
        public long? AttributeCacheTtl {
            get {
                return this.AttributeCacheTtlField;
            }
            set {
                this.AttributeCacheTtlField = value;
                this.AttributeCacheTtlSpecified = true;
            }
        }
        
        [XmlElement("cifs-server")]
        public string CifsServer {
            get {
                return this.CifsServerField;
            }
            set {
                this.CifsServerField = value;
            }
        }
        
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [XmlElement("dir-umask")]
        public int? DirUmask {
            get {
                return this.DirUmaskField;
            }
            set {
                this.DirUmaskField = value;
                // Any assignment sets DirUmaskSpecified, null included. To keep dir-umask out of a
                // request after setting it, clear the flag by hand.
                this.DirUmaskSpecified = true;
            }
        }
        
        [XmlElement("file-umask")]
        public int? FileUmask {
            get {
                return this.FileUmaskField;
            }
            set {
                this.FileUmaskField = value;
                this.FileUmaskSpecified = true;
            }
        }
        
        [XmlElement("force-group-for-create")]
        public string ForceGroupForCreate {
            get {
                return this.ForceGroupForCreateField;
            }
            set {
                this.ForceGroupForCreateField = value;
            }
        }
        
        [XmlElement("max-connections-per-share")]
        public long? MaxConnectionsPerShare {
            get {
                return this.MaxConnectionsPerShareField;
            }
            set {
                this.MaxConnectionsPerShareField = value;
                this.MaxConnectionsPerShareSpecified = true;
            }
        }
        
        [XmlElement("offline-files-mode")]
        public string OfflineFilesMode {
            get {
                return this.OfflineFilesModeField;
            }
            set {
                this.OfflineFilesModeField = value;
            }
        }
        
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [XmlElement("share-name")]
        public string ShareName {
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
        
        /// <summary>
        /// ShareProperties and SymlinkProperties are string arrays whose items have their own
        /// element names, cifs-share-properties and cifs-share-symlink-properties. Their values are
        /// read back as raw strings, with no check against any fixed set.
        /// </summary>
        [XmlArrayItem("cifs-share-properties")]
        [XmlArray("share-properties")]
        public string[] ShareProperties {
            get {
                return this.SharePropertiesField;
            }
            set {
                this.SharePropertiesField = value;
            }
        }
        
        [XmlArrayItem("cifs-share-symlink-properties")]
        [XmlArray("symlink-properties")]
        public string[] SymlinkProperties {
            get {
                return this.SymlinkPropertiesField;
            }
            set {
                this.SymlinkPropertiesField = value;
            }
        }
        
        [XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        [XmlElement("vscan-fileop-profile")]
        public string VscanFileopProfile {
            get {
                return this.VscanFileopProfileField;
            }
            set {
                this.VscanFileopProfileField = value;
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
