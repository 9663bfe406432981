namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the complete file or directory security information.
    /// One of volume-name, cifs-share-name or inode is required.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Possible error codes include:
    /// <ul>
    /// <li> No such file or directory  - "path" contains invalid Path </li>
    /// <li> Volume not set - Name of the volume is missing </li>
    /// <li> Illegal path - File or directory name contains illegal characters </li>
    /// </ul>
    /// </summary>
    [XmlRoot("file-directory-security-get")]
    public partial class FileDirectorySecurityGet : NaApi<FileDirectorySecurityGetResult> {
        private string CifsShareNameField;
        private bool? ExpandMaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpandMaskSpecified;
        private long? InodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodeSpecified;
        private bool? LookupNamesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LookupNamesSpecified;
        private string PathField;
        private string VolumeNameField;
        
        /// <summary>
        /// The 'path' argument relative to cifs share. One of volume-name, cifs-share-name
        /// or inode argument is required.
        /// </summary>
        [XmlElement("cifs-share-name")]
        public string CifsShareName {
            // At least one of volume-name, cifs-share-name or inode must be set. With a share
            // name, path is read relative to that share.
            get {
                return this.CifsShareNameField;
            }
            set {
                this.CifsShareNameField = value;
            }
        }
        
        /// <summary>
        /// 
        /// If specified true, the dos-attributes will be expanded in an
        /// additional field called "expanded-dos-attr". The expanded field will
        /// display characters in a format more natural than the "msdosify"
        /// name, and includes characters "None" to denote no attributes and
        /// "Unknown" to denote flag values that do not exist in this release.
        /// Additionally, future values represented by the "Unknown" characters
        /// are stored.
        ///  <br> 
        /// The default is false.
        ///  <br>
        /// Please Note: Will not have any effect on cDOT systems.
        /// </summary>
        [XmlElement("expand-mask")]
        public bool? ExpandMask {
            get {
                return this.ExpandMaskField;
            }
            set {
                this.ExpandMaskField = value;
                // Only adds expanded-dos-attr to the response. Assigning marks the element as
                // specified, even for null; if it is left unassigned, the default is false.
                this.ExpandMaskSpecified = true;
            }
        }
        
        /// <summary>
        /// An inode number for a file or directory (Optional).
        /// </summary>
        [XmlElement("inode")]
        public long? Inode {
            get {
                return this.InodeField;
            }
            set {
                this.InodeField = value;
                // Enough on its own to meet the one-of rule for locating the object. Assigning
                // marks the element as specified, even for null.
                this.InodeSpecified = true;
            }
        }
        
        /// <summary>
        /// Controls whether SID to name translation is to be involved while building the output value.
        /// If set to true, each SID in the output will be looked up for its account name. This 
        /// lookup could be time-consuming so it should be avoided when possible.
        /// </summary>
        [XmlElement("lookup-names")]
        public bool? LookupNames {
            get {
              return this.LookupNamesField;
            }
            set {
              this.LookupNamesField = value;
              // When true, each SID in the output is looked up by name, which can be slow; leave
              // it unset unless account names are needed.
              this.LookupNamesSpecified = true;
            }
        }
        
        /// <summary>
        /// 'path' string The path is relative to volume-name.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            // Relative to volume-name, or to the share when cifs-share-name is used. A path that
            // does not exist returns "No such file or directory", and illegal characters return
            // "Illegal path".
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// 'volume-name' name of the volume relative to the file.
        /// </summary>
        [XmlElement("volume-name")]
        public string VolumeName {
            // A missing volume name can return "Volume not set".
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class FileDirectorySecurityGetResult : ApiResult {
        private string[] AclsField;
        private long? DosAttributesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DosAttributesSpecified;
        private string EffectiveStyleField;
        private string ExpandedDosAttrField;
        private long? InodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodeSpecified;
        private string PathField;
        private string SecurityStyleField;
        private string TextDosAttrField;
        private long? UnixGroupIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnixGroupIdSpecified;
        private long? UnixModeBitsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnixModeBitsSpecified;
        private long? UnixUserIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnixUserIdSpecified;
        
        /// <summary>
        /// 'acls'
        ///  <br>
        /// ACLs assigned to the file or directory. This is a human readable string.
        /// </summary>
        [XmlArrayItem("fsecurity-acl")]
        [XmlArray("acls")]
        public string[] Acls {
            // Each fsecurity-acl element becomes one human-readable string; no structure is parsed
            // from them here.
            get {
                return this.AclsField;
            }
            set {
                this.AclsField = value;
            }
        }
        
        /// <summary>
        /// 'dos-attributes' DOS attributes assigned to the file or directory
        /// </summary>
        [XmlElement("dos-attributes")]
        public long? DosAttributes {
            get {
                return this.DosAttributesField;
            }
            set {
                this.DosAttributesField = value;
                // A set of DOS attribute bits; text-dos-attr shows the same bits as short codes.
                // The setter turns DosAttributesSpecified true once the element is read.
                this.DosAttributesSpecified = true;
            }
        }
        
        [XmlElement("effective-style")]
        public string EffectiveStyle {
            get {
                return this.EffectiveStyleField;
            }
            set {
                this.EffectiveStyleField = value;
            }
        }
        
        /// <summary>
        /// 'expanded-dos-attr' is returned if the 'expand-mask' argument is specified as true.
        /// displays the DOS attributes in a more human readable format and includes an
        /// 'unknown' in place of unknown values.
        /// </summary>
        [XmlElement("expanded-dos-attr")]
        public string ExpandedDosAttr {
            // Expect null unless expand-mask was sent as true. Flag values unknown to the system
            // show as "Unknown".
            get {
                return this.ExpandedDosAttrField;
            }
            set {
                this.ExpandedDosAttrField = value;
            }
        }
        
        /// <summary>
        /// 'inode' the file or directory's inode
        /// </summary>
        [XmlElement("inode")]
        public long? Inode {
            get {
                return this.InodeField;
            }
            set {
                this.InodeField = value;
                // Null when the response leaves the inode out; the setter marks it as specified.
                this.InodeSpecified = true;
            }
        }
        
        /// <summary>
        /// 'path' string The path is relative of volume-name.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// 'security-style' security style of the file or directory.
        /// </summary>
        [XmlElement("security-style")]
        public string SecurityStyle {
            get {
                return this.SecurityStyleField;
            }
            set {
                this.SecurityStyleField = value;
            }
        }
        
        /// <summary>
        /// 'text-dos-attr' the DOS attribute bits in human readable format
        /// characters are:
        /// <br>
        /// Ro - Read-only access flag
        /// <br>
        /// Hi - Hidden flag
        /// <br>
        /// Sy - System flag
        /// <br>
        /// Di - Directory
        /// <br>
        /// Ar - Archive
        /// <br>
        /// Nm - Normal
        /// <br>
        /// Te - Temporary
        /// <br>
        /// Cf - Compressed
        /// <br>
        /// Sp - Sparse
        /// <br>
        /// Rp - Reparse
        /// <br>
        /// Of - Offline
        /// <br>
        /// Cn - Not Content indexed
        /// <br>
        /// Ve - Virtual files or directories.
        /// </summary>
        [XmlElement("text-dos-attr")]
        public string TextDosAttr {
            // Two-letter codes such as Ro or Hi name the bits that are set in dos-attributes.
            get {
                return this.TextDosAttrField;
            }
            set {
                this.TextDosAttrField = value;
            }
        }
        
        /// <summary>
        /// 'unix-group-id' UNIX group ID of the file or directory
        /// </summary>
        [XmlElement("unix-group-id")]
        public long? UnixGroupId {
            get {
                return this.UnixGroupIdField;
            }
            set {
                this.UnixGroupIdField = value;
                // Numeric group ID rather than a group name; the setter marks it as specified.
                this.UnixGroupIdSpecified = true;
            }
        }
        
        /// <summary>
        /// 'unix-mode-bits' is returned in UNIX mode. The veriety of flags permitted are:
        /// <blockquote>
        /// S_ISUID 0x04000 set user id on execution
        /// S_ISGID 0x02000 set group id on execution
        /// S_ISVTX 0x01000 save swapped text - BSD kernels
        /// S_IRUSR 0x00400 read permission, owner
        /// S_IWUSR 0x00200 write permission, owner
        /// S_IXUSR 0x00100 execute/search permission, owner
        /// S_IRGRP 0x00040 read permission, group
        /// S_IWGRP 0x00020 write permission, group
        /// S_IXGRP 0x00010 execute/search permission, group
        /// S_IROTH 0x00004 read permission, other
        /// S_IWOTH 0x00002 write permission, other
        /// S_IXOTH 0x00001 execute/search permission, other
        /// </blockquote>
        /// </summary>
        [XmlElement("unix-mode-bits")]
        public long? UnixModeBits {
            get {
                return this.UnixModeBitsField;
            }
            set {
                this.UnixModeBitsField = value;
                // One value that combines the listed flags. It is returned in UNIX mode, so expect
                // null otherwise.
                this.UnixModeBitsSpecified = true;
            }
        }
        
        /// <summary>
        /// 'unix-user-id' UNIX user ID of the file or directory
        /// </summary>
        [XmlElement("unix-user-id")]
        public long? UnixUserId {
            get {
                return this.UnixUserIdField;
            }
            set {
                this.UnixUserIdField = value;
                // Numeric user ID rather than a user name; the setter marks it as specified.
                this.UnixUserIdSpecified = true;
            }
        }
    }
}
