using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    /// <summary>
    /// <b>cifs-share-create</b> is an API to create a new share.
    /// </summary>
    [XmlRoot("cifs-share-create")]
    public partial class CifsShareCreate : NaApi<CifsShareCreateResult>
    {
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
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string ShareNameField;
        private string[] SharePropertiesField;
        private string[] SymlinkPropertiesField;
        private string VscanFileopProfileField;
        /// <summary>
        /// Amount of time (in milliseconds) that file and folder properties are cached.
        /// </summary>
        [XmlElement("attribute-cache-ttl")]
        public long? AttributeCacheTtl
        {
            get { return AttributeCacheTtlField; }
            set
            {
                // Milliseconds: ten seconds is 10000.
                AttributeCacheTtlField = value;
                AttributeCacheTtlSpecified = true;
            }
        }

        /// <summary>
        /// Text comment. Optional parameter.
        /// </summary>
        [XmlElement("comment")]
        public string Comment
        {
            get { return CommentField; }
            set { CommentField = value; }
        }

        /// <summary>
        /// UNIX-style permissions mask.
        /// </summary>
        [XmlElement("dir-umask")]
        public int? DirUmask
        {
            // C# has no octal literals, so writing 022 gives twenty-two; the mask usually written
            // as 022 is 18 in decimal.
            get { return DirUmaskField; }
            set
            {
                DirUmaskField = value;
                DirUmaskSpecified = true;
            }
        }

        /// <summary>
        /// UNIX-style permissions mask.
        /// </summary>
        [XmlElement("file-umask")]
        public int? FileUmask
        {
            get { return FileUmaskField; }
            set
            {
                // Same encoding as DirUmask, but it applies to files instead of directories.
                FileUmaskField = value;
                FileUmaskSpecified = true;
            }
        }

        /// <summary>
        /// User group to be used as the initial create for files.
        /// </summary>
        [XmlElement("force-group-for-create")]
        public string ForceGroupForCreate
        {
            get { return ForceGroupForCreateField; }
            set { ForceGroupForCreateField = value; }
        }

        /// <summary>
        /// Specifies whether path validation is to be enabled on the share.
        /// </summary>
        [XmlElement("is-path-validation-enabled")]
        public bool? IsPathValidationEnabled
        {
            get { return IsPathValidationEnabledField; }
            set
            {
                IsPathValidationEnabledField = value;
                IsPathValidationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Maximum number of clients that can simultaneously connect to the share. Optional parameter.
        /// </summary>
        [XmlElement("max-connections-per-share")]
        public long? MaxConnectionsPerShare
        {
            get { return MaxConnectionsPerShareField; }
            set
            {
                MaxConnectionsPerShareField = value;
                MaxConnectionsPerShareSpecified = true;
            }
        }

        /// <summary>
        /// Client-side caching mode for offline files. Optional parameter.
        /// </summary>
        [XmlElement("offline-files-mode")]
        public string OfflineFilesMode
        {
            get { return OfflineFilesModeField; }
            set { OfflineFilesModeField = value; }
        }

        /// <summary>
        /// Name of an existing directory or volume to be shared. Accepts a /vol qualified
        /// path.  If an exported directory is specified, the volume that contains that
        /// directory will remain unexported.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            // Must name a directory or volume that already exists; creating the share does not
            // create it.
            get { return PathField; }
            set { PathField = value; }
        }

        /// <summary>
        /// Specifies whether or not to return the cifs-share record for the new share.
        /// </summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            get { return ReturnRecordField; }
            set
            {
                // Controls whether the response includes the record of the new share.
                ReturnRecordField = value;
                ReturnRecordSpecified = true;
            }
        }

        /// <summary>
        /// Name of the share to create. May contain spaces, as with windows
        /// shares, but control, invalid, or non-printable ASCII and Unicode
        /// characters will be escaped by replacing each such character with
        /// %hh, where h is a hex digit. Therefore the ASCII character % and
        /// any multi-byte Unicode character, as well as any Unicode character in the
        /// 0..0x1f, 0x80 - 0x9f, 0x2028, 0x2029, 0xfff9-0xfffb, and 0xfeff ranges will
        /// be escaped.  The combined length of the real share name to
        /// be used on the wire and for uniqueness checking after escape
        /// processing cannot exceed 128.
        /// </summary>
        [XmlElement("share-name")]
        public string ShareName
        {
            // The 128 limit applies after escaping, and each escaped character becomes three. A
            // 126-character name with one '%' grows to 128 and fits; with two it grows to 130 and
            // is rejected.
            get { return ShareNameField; }
            set { ShareNameField = value; }
        }

        /// <summary>
        /// Properties to be enabled on the new share. Used where multiple
        /// simultaneous properties are to be set. Optional parameter.
        /// </summary>
        [XmlArray("share-properties")]
        [XmlArrayItem("cifs-share-properties")]
        public string[] ShareProperties
        {
            // Each property becomes its own cifs-share-properties child inside a single
            // share-properties wrapper; a null array leaves the wrapper out.
            get { return SharePropertiesField; }
            set { SharePropertiesField = value; }
        }

        /// <summary>
        /// Symbolic link property to be set when the share is created. Optional parameter.
        /// </summary>
        [XmlArray("symlink-properties")]
        [XmlArrayItem("cifs-share-symlink-properties")]
        public string[] SymlinkProperties
        {
            // Same layout as ShareProperties, with cifs-share-symlink-properties children.
            get { return SymlinkPropertiesField; }
            set { SymlinkPropertiesField = value; }
        }

        /// <summary>
        /// Name of the vscan file-operation profile to be configured on the share. Optional parameter.
        /// </summary>
        [XmlElement("vscan-fileop-profile")]
        public string VscanFileopProfile
        {
            get { return VscanFileopProfileField; }
            set { VscanFileopProfileField = value; }
        }
    }
}
