namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: cifs-share-modify<br/>
    /// </summary>
    /// <remarks>
    /// Modify share properties.<br/>
    /// Required Input:<br/>
    /// <br/>
    /// *share-name (string) The CIFS share name to be Modified.
    /// <br/>
    /// Optional Input:<br/>
    /// *comment (string, optional) Share description.
    /// <br/>
    /// *attribute-cache-ttl (integer, optional) Attribute cache TTL for the Cifs share.
    /// TTL is in milliseconds.
    /// If this value is set to zero,
    /// attribute caching is disabled on this share.
    /// <br/>
    /// *dir-umask (integer, optional) A 9-bit octal number that lets you change the 
    /// permissions allowed for directories in this share.
    /// The permission bits and the position of each bit in the octal number are the
    /// same as those used by Unix.
    /// For UNIXfiles, these values are subtracted from the directory's permissions that
    /// are set by the client.
    /// The default value
    /// is calculated by subtracting the
    /// server.UMASK option from the octal number 777.
    /// If the server.UMASK
    /// option is not set, this value is 000.
    /// Valid input range is 0-777.
    /// <br/>
    /// *file-umask (integer, optional) A 9-bit octal number that lets you change the
    /// permissions allowed for directories in this share.
    /// The permission bits and the position of each bit in the octal number are the
    /// same as those used
    /// by Unix.
    /// For UNIX files, these values are subtracted from the directory's
    /// permissions
    /// that are set by the client.
    /// The default value is calculated by subtracting the server.UMASK 
    /// option from the octal number 777.
    /// If the server.UMASK option is not set, this value is 000.
    /// Valid input range is 0-777.
    /// <br/>
    /// *force-group-for-create (string, optional) Specifies a Unix group for all new files
    /// and directories created using SMB. Once set, the Unix permissions of the named
    /// group are applied to all newly created files and directories in this share.
    /// This group must be set on the UNIX host.
    /// Individual file and directory group IDs on the UNIX host are ignored.
    /// <br/>
    /// *is-path-validation-enabled (boolean, optional) This Boolean value enables or disables
    /// UNIX
    /// path validation before creation of a file or directory. If path validation is
    /// enabled (true), and a path is invalid, it will not create that file or directory on the Unix host.
    /// <br/>
    /// *max-connections-per-share (integer, optional) The maximum number of open connections
    /// allowed per share.
    /// <br/>
    /// *offline-files-mode (string, optional) This option contains the offline file definition
    /// for vscan,
    /// cache distribution, or cache settings. If you don't set a value for this option, it is set to 
    /// none. Valid input:
    /// manual: When a user chooses to make a file available offline, only
    /// that file is available offline. Any files that the user has opened from the network are not
    /// available offline. When a user chooses to make a programs folder available offline,
    /// only files from that folder that the user accesses are available offline.
    /// <br/>
    /// automatic: When a user
    /// chooses to make a file or the programs folder available offline, any files that the user has
    /// opened earlier from the share and from any folders the user has explicitly made  available
    /// offline are available offline.
    /// Files from other users that are saved in folders or subfolders
    /// that have been made available offline by other users are available offline.
    /// none: No files that
    /// are opened from this share for either the user or any other user are available offline.
    /// Files
    /// that are specified to be offline will be accessible only when the client is connected.
    /// <br/>
    /// *path (string, optional) The file system path relative to the root of the Vserver.
    /// You must specify a valid text and mixed-case string for the path.
    /// (The
    /// lowercase is mandatory for this parameter). On a volume on which the FlexCache option is
    /// enabled, you cannot apply CIFS share properties to a symbolic link.
    /// The valid
    /// CIFS share properties
    /// that can be applied on a symbolic link are browsable (default enabled), show-previous-versions
    /// (default disabled), brl(default value changed to disabled from enabled as of Data ONTAP
    /// 8.1.
    /// The CIFS share properties of the symbolic link only takes that effect in support of
    /// the CIFS lock mechanism.
    /// As of Data ONTAP 8.1, Byte-Range-Lock is handled more efficiently
    /// on Filer. Hence the default value of this property of share changed to disabled to increase
    /// speed for access on flex-cache. The option can be set to enabled if there are clients older than
    /// Windows 2000.
    /// <br/>
    /// *share-properties (cifs-share-properties[], optional) Share properties.
    /// <br/>
    /// *symlink-properties (cifs-symlink-properties[], optional) Share symlink properties.
    /// <br/>
    /// *vscan-fileop-profile (string, optional) Vscan operation(s) that is(are) configured
    /// on a Vserver share.
    /// The valid values for this parameter are: no_scan--Virus scanning is not performed
    /// for this share.
    /// standard--Virus scanning is performed for operations that are performed
    /// for the following actions:
    /// open, close, rename, create, and write.
    /// writes_only--Virus scanning is performed only for close operations after write modifications.
    /// strict--Virus scanning is performed for operations that are performed
    /// for the following actions:
    /// the open, close,
    /// read, write, rename and create.
    /// Any operation that is performed on a file for which the user
    /// has no modified access will be scanned.
    /// <br/>
    /// Output Parameters:<br/>
    /// NONE
    /// </remarks>
    [XmlRoot("cifs-share-modify")]
    public partial class CifsShareModify : NaApi<CifsShareModifyResult> {
        private long? AttributeCacheTtlField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttributeCacheTtlSpecified;
        private string CommentField;
        private int? DirUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DirUmaskSpecified;
        private int? FileUmaskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileUmaskSpecified;
        private string ForceGroupForCreateField;
        private bool? IsPathValidationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPathValidationEnabledSpecified;
        private long? MaxConnectionsPerShareField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionsPerShareSpecified;
        private string OfflineFilesModeField;
        private string PathField;
        private string ShareNameField;
        private string[] SharePropertiesField;
        private string[] SymlinkPropertiesField;
        private string VscanFileopProfileField;
        
        /// <summary>
        /// Gets or sets the "attribute-cache-ttl" element.<br/>
        /// <br/>
        /// attribute-cache-ttl: (integer, optional) Attribute cache TTL for the Cifs share.
        /// TTL is in milliseconds.
        /// If this value is set to zero,
        /// attribute caching is disabled on this share.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("attribute-cache-ttl")]
        public long? AttributeCacheTtl {
            // Milliseconds; 0 disables attribute caching on this share. For example, 30000 keeps
            // attributes cached for 30 seconds.
            get {
                return this.AttributeCacheTtlField;
            }
            set {
                this.AttributeCacheTtlField = value;
                // Any assignment marks the element as specified for the XmlSerializer.
                this.AttributeCacheTtlSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "comment" element.<br/>
        /// <br/>
        /// comment: (string, optional) Share description.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("comment")]
        public string Comment {
            // A null comment omits the element from the request.
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "dir-umask" element.<br/>
        /// <br/>
        /// dir-umask: (integer, optional) A 9-bit octal number that lets you change the 
        /// permissions allowed for directories in 
        /// this share.
        /// The permission bits and the position of each bit in the octal number 
        /// are the
        /// same as those used
        /// by Unix.
        /// For UNIX files, these values are subtracted
        /// from the directory's permissions
        /// that are set by the client.
        /// The default value is
        /// calculated by subtracting the server.UMASK 
        /// option from the
        /// octal number 777.
        /// If the server.UMASK
        /// option is not set, this value is 000.
        /// Valid input range
        /// is 0-777.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("dir-umask")]
        public int? DirUmask {
            // Octal permission bits in Unix positions, valid from 0 to 777. The default is 777
            // minus server.UMASK, so a UMASK of 022 gives 755; with no UMASK set, the value is
            // 000.
            get {
                return this.DirUmaskField;
            }
            set {
                this.DirUmaskField = value;
                // Every assignment, null included, sets DirUmaskSpecified.
                this.DirUmaskSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "file-umask" element.<br/>
        /// <br/>
        /// file-umask: (integer, optional) A 9-bit octal number that lets you change the
        /// permissions allowed for directories in 
        /// this share.
        /// The permission bits and the
        /// position of each bit in the octal number are the
        /// same as those used
        /// by Unix.
        /// For UNIX files, these values are subtracted from the directory's
        /// permissions
        /// that are set by the client.
        /// The default value is calculated by
        /// subtracting the server.UMASK
        /// option from the octal number 777.
        /// If the
        /// server.UMASK option is not set, this value is 000.
        /// Valid input range is 0-777.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("file-umask")]
        public int? FileUmask {
            // Same octal rules and 0 to 777 range as DirUmask. Bits set here are taken away from
            // the permissions the client requests, so 022 turns a requested 666 into 644.
            get {
                return this.FileUmaskField;
            }
            set {
                this.FileUmaskField = value;
                // Every assignment, null included, sets FileUmaskSpecified.
                this.FileUmaskSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "force-group-for-create" element.<br/>
        /// <br/>
        /// force-group-for-create: (string, optional) Specifies a Unix group for all new files
        /// and directories created using SMB. Once set, the Unix permissions of
        /// the named group are applied to all newly created files and directories in this share.
        /// This group must be set on the UNIX host. Individual file and directory group IDs on the UNIX
        /// host are ignored.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("force-group-for-create")]
        public string ForceGroupForCreate {
            // This Unix group is applied to every file and directory created over SMB in the
            // share, and per-file group IDs on the UNIX host are ignored. The group must be set on
            // the UNIX host.
            get {
                return this.ForceGroupForCreateField;
            }
            set {
                this.ForceGroupForCreateField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "is-path-validation-enabled" element.<br/>
        /// <br/>
        /// is-path-validation-enabled: (boolean, optional) This Boolean value enables or disables UNIX
        /// path validation before creation of a file or directory. If path validation is enabled
        /// (true), and a path is invalid,
        /// it will not create that file or directory on the Unix host.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("is-path-validation-enabled")]
        public bool? IsPathValidationEnabled {
            // When true, an invalid path stops creation of the file or directory on the Unix host.
            get {
                return this.IsPathValidationEnabledField;
            }
            set {
                this.IsPathValidationEnabledField = value;
                // Every assignment sets IsPathValidationEnabledSpecified.
                this.IsPathValidationEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "max-connections-per-share" element.<br/>
        /// <br/>
        /// max-connections-per-share: (integer, optional) The maximum number of open connections
        /// allowed per share.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("max-connections-per-share")]
        public long? MaxConnectionsPerShare {
            // Maximum number of open connections allowed per share, carried as a long.
            get {
                return this.MaxConnectionsPerShareField;
            }
            set {
                this.MaxConnectionsPerShareField = value;
                // Every assignment sets MaxConnectionsPerShareSpecified.
                this.MaxConnectionsPerShareSpecified = true;
            }
        }
        
        /// <summary>
        /// Gets or sets the "offline-files-mode" element.<br/>
        /// <br/>
        /// offline-files-mode: (string, optional) This option contains the offline file definition for
        /// vscan, cache distribution, or cache settings. If you don't set a value for this option, it
        /// is set to none. Valid input:<br/>
        /// <br/>
        /// manual: When a user chooses to make a file available offline, only that file is available
        /// offline. Any files that the user has opened from the network are not available offline.
        /// When a user chooses to make a programs folder available offline, only files from that
        /// folder that the user accesses are available offline.<br/>
        /// automatic: When a user chooses to make a file or the programs folder available offline, any
        /// files that the user has opened earlier from the share and from any folders the user has
        /// explicitly made available offline are available offline. Files from other users that are
        /// saved in folders or subfolders that have been made available offline by other users are
        /// available offline.<br/>
        /// none: No files that are opened from this share for either the user or any other user are
        /// available offline. Files that are specified to be offline will be accessible only when the
        /// client is connected.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("offline-files-mode")]
        public string OfflineFilesMode {
            // Accepts manual, automatic or none. If left unset, the server sets it to none.
            get {
                return this.OfflineFilesModeField;
            }
            set {
                this.OfflineFilesModeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "path" element.<br/>
        /// <br/>
        /// path: (string, optional) The file system path relative to the root of the Vserver. You must
        /// specify a valid text and mixed-case string for the path. (The lowercase is mandatory for this
        /// parameter).<br/>
        /// On a volume on which the FlexCache option is enabled, you cannot apply CIFS share
        /// properties to a symbolic link. The valid CIFS share properties that can be applied on a
        /// symbolic link are browsable (default enabled), show-previous-versions (default disabled),
        /// brl (default value changed to disabled from enabled as of Data ONTAP 8.1. The CIFS share
        /// properties of the symbolic link only takes that effect in support of the CIFS lock mechanism.
        /// As of Data ONTAP 8.1, Byte-Range-Lock is handled more efficiently on Filer. Hence the default
        /// value of this property of share changed to disabled to increase speed for access on
        /// flex-cache. The option can be set to enabled if there are clients older than Windows 2000.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("path")]
        public string Path {
            // Relative to the root of the Vserver. On a FlexCache volume, share properties cannot
            // be applied to a symbolic link; only browsable, show-previous-versions and brl apply
            // there.
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "share-name" element.<br/>
        /// <br/>
        /// share-name: (string) The CIFS share name to be Modified.
        /// </summary>
        [XmlElement("share-name")]
        public string ShareName {
            // Required. It names the share to change; every other element modifies that share's
            // settings.
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "share-properties" element.<br/>
        /// <br/>
        /// share-properties: (cifs-share-properties[], optional) Share properties.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("share-properties")]
        [XmlArrayItem("cifs-share-properties")]
        public string[] ShareProperties {
            // Each string becomes one cifs-share-properties item inside share-properties. A null
            // array omits the wrapper element, while an empty array writes it with no items.
            get {
                return this.SharePropertiesField;
            }
            set {
                this.SharePropertiesField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "symlink-properties" element.<br/>
        /// <br/>
        /// symlink-properties: (cifs-symlink-properties[], optional) Share symlink properties.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlArray("symlink-properties")]
        [XmlArrayItem("cifs-share-symlink-properties")]
        public string[] SymlinkProperties {
            // Items are written as cifs-share-symlink-properties. The same null and empty-array
            // rules as ShareProperties apply.
            get {
                return this.SymlinkPropertiesField;
            }
            set {
                this.SymlinkPropertiesField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "vscan-fileop-profile" element.<br/>
        /// <br/>
        /// vscan-fileop-profile: (string, optional) Vscan operation(s) that is(are) configured
        /// on a Vserver share. The valid values for this parameter are:<br/>
        /// no_scan--Virus scanning is not performed for this share.<br/>
        /// standard--Virus scanning is performed for operations that are performed for the following
        /// actions: open, close, rename, create, and write.<br/>
        /// writes_only--Virus scanning is performed only for close operations after write modifications.<br/>
        /// strict--Virus scanning is performed for operations that are performed for the following
        /// actions: the open, close, read, write, rename and create. Any operation that is performed
        /// on a file for which the user has no modified access will be scanned.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("vscan-fileop-profile")]
        public string VscanFileopProfile {
            // One of no_scan, standard, writes_only or strict. Only strict also scans reads;
            // writes_only scans just close operations after a write.
            get {
                return this.VscanFileopProfileField;
            }
            set {
                this.VscanFileopProfileField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: cifs-share-modify<br/>
    /// </summary>
    [XmlRoot("results")]
    public class CifsShareModifyResult : ApiResult {
    }
}
