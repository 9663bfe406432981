/*
 * Holds one file's fingerprint record: content and metadata fingerprints, size, ids, owner, raw
 * times with their formatted strings, and flags for times that wrapped over a 24 hour period. Four
 * members, AccessTime, RetentionTime and the two wraparound flags, each pair with a Specified
 * field that XmlSerializer uses to decide whether their elements are written; the rest carry no
 * such flag. Each raw time is a decimal? with a string twin holding a formatted rendering, and
 * nothing here keeps the two in step.
 */
namespace GaldaLor.Filer.File
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("file-fingerprint-info")]
    public partial class FileFingerprintInfo : NaSerializable
    {
        /// <summary>
        /// XmlIgnore keeps these four flags out of the XML; XmlSerializer reads each one as the
        /// Specified switch for the member that shares its prefix, and each matching setter sets
        /// its flag to true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AccessTimeSpecified;
        /// <summary>
        /// ChangedTime has no flag of its own; this one belongs to IsChangedTimeWraparound, not to
        /// the time value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsChangedTimeWraparoundSpecified;
        /// <summary>
        /// Gates is-wraparound, which per its summary concerns modified time; ModifiedTime itself
        /// has no Specified flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWraparoundSpecified;
        /// <summary>
        /// Pairs with RetentionTime only; FormattedRetentionTime is written whenever it is
        /// non-null, regardless of this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetentionTimeSpecified;
        #region Fields

        #region AccessTime

        /// <summary>
        /// A decimal? rather than a date type, so the time stays the numeric value the reply sends
        /// and any conversion is left to the caller.
        /// </summary>
        private decimal? AccessTimeField;

        /// <summary>
        /// <para>File access time</para>
        /// </summary>
        [XmlElement("access-time")]
        public decimal? AccessTime
        {
            get
            {
                return this.AccessTimeField;
            }
            set
            {
                this.AccessTimeField = value;
                // Any assignment sets the flag, including null or a value assigned during
                // deserialization through this setter, and it stays true until reset directly.
                this.AccessTimeSpecified = true;
            }
        }

        #endregion

        #region ChangedTime

        /// <summary>
        /// Unlike AccessTime, setting this raises no flag.
        /// </summary>
        private decimal? ChangedTimeField;

        /// <summary>
        /// <para>File changed time</para>
        /// </summary>
        [XmlElement("changed-time")]
        public decimal? ChangedTime
        {
            get
            {
                return this.ChangedTimeField;
            }
            set
            {
                this.ChangedTimeField = value;
            }
        }

        #endregion

        #region CreationTime

        /// <summary>
        /// Creation time has no wraparound flag, unlike changed and modified time.
        /// </summary>
        private decimal? CreationTimeField;

        /// <summary>
        /// <para>File creation time</para>
        /// </summary>
        [XmlElement("creation-time")]
        public decimal? CreationTime
        {
            get
            {
                return this.CreationTimeField;
            }
            set
            {
                this.CreationTimeField = value;
            }
        }

        #endregion

        #region DataFingerprint

        /// <summary>
        /// Kept as the string the reply holds; nothing here decodes or compares it.
        /// </summary>
        private string DataFingerprintField;

        /// <summary>
        /// <para>File data fingerprint</para>
        /// </summary>
        [XmlElement("data-fingerprint")]
        public string DataFingerprint
        {
            get
            {
                return this.DataFingerprintField;
            }
            set
            {
                this.DataFingerprintField = value;
            }
        }

        #endregion

        #region FileSize

        /// <summary>
        /// A decimal? can hold sizes larger than a long can, and null means there was no file-size
        /// element.
        /// </summary>
        private decimal? FileSizeField;

        /// <summary>
        /// <para>File size</para>
        /// </summary>
        [XmlElement("file-size")]
        public decimal? FileSize
        {
            get
            {
                return this.FileSizeField;
            }
            set
            {
                this.FileSizeField = value;
            }
        }

        #endregion

        #region FileType

        private string FileTypeField;

        /// <summary>
        /// Has no summary; the value is whatever text the file-type element holds, with no fixed
        /// list checked.
        /// </summary>
        [XmlElement("file-type")]
        public string FileType
        {
            get
            {
                return this.FileTypeField;
            }
            set
            {
                this.FileTypeField = value;
            }
        }

        #endregion

        #region Fileid

        /// <summary>
        /// An int?, like Fsid, OwnerId and GroupId, so an id above int.MaxValue in the reply fails
        /// to deserialize.
        /// </summary>
        private int? FileidField;

        /// <summary>
        /// <para>File ID</para>
        /// </summary>
        [XmlElement("fileid")]
        public int? Fileid
        {
            get
            {
                return this.FileidField;
            }
            set
            {
                this.FileidField = value;
            }
        }

        #endregion

        #region FormattedAccessTime

        /// <summary>
        /// Each Formatted string is its own element, separate from its raw time; the two are filled
        /// independently and the string is not parsed back into the decimal value.
        /// </summary>
        private string FormattedAccessTimeField;

        /// <summary>
        /// <para>Formatted version of file access time</para>
        /// </summary>
        [XmlElement("formatted-access-time")]
        public string FormattedAccessTime
        {
            get
            {
                return this.FormattedAccessTimeField;
            }
            set
            {
                this.FormattedAccessTimeField = value;
            }
        }

        #endregion

        #region FormattedChangedTime

        /// <summary>
        /// Text form of ChangedTime, written whenever it is non-null.
        /// </summary>
        private string FormattedChangedTimeField;

        /// <summary>
        /// <para>Formatted version of file change time</para>
        /// </summary>
        [XmlElement("formatted-changed-time")]
        public string FormattedChangedTime
        {
            get
            {
                return this.FormattedChangedTimeField;
            }
            set
            {
                this.FormattedChangedTimeField = value;
            }
        }

        #endregion

        #region FormattedCreationTime

        /// <summary>
        /// Text form of CreationTime.
        /// </summary>
        private string FormattedCreationTimeField;

        /// <summary>
        /// <para>Formatted version of file creation time</para>
        /// </summary>
        [XmlElement("formatted-creation-time")]
        public string FormattedCreationTime
        {
            get
            {
                return this.FormattedCreationTimeField;
            }
            set
            {
                this.FormattedCreationTimeField = value;
            }
        }

        #endregion

        #region FormattedModifiedTime

        /// <summary>
        /// Text form of ModifiedTime; it has no wraparound hint of its own, so check IsWraparound.
        /// </summary>
        private string FormattedModifiedTimeField;

        /// <summary>
        /// <para>Formatted version of file modification time</para>
        /// </summary>
        [XmlElement("formatted-modified-time")]
        public string FormattedModifiedTime
        {
            get
            {
                return this.FormattedModifiedTimeField;
            }
            set
            {
                this.FormattedModifiedTimeField = value;
            }
        }

        #endregion

        #region FormattedRetentionTime

        private string FormattedRetentionTimeField;

        /// <summary>
        /// <para>Formatted version of file retention expiry time</para>
        /// </summary>
        [XmlElement("formatted-retention-time")]
        public string FormattedRetentionTime
        {
            get
            {
                return this.FormattedRetentionTimeField;
            }
            set
            {
                this.FormattedRetentionTimeField = value;
            }
        }

        #endregion

        #region Fsid

        /// <summary>
        /// File system id, read with the same int? range as Fileid.
        /// </summary>
        private int? FsidField;

        /// <summary>
        /// <para>File system ID</para>
        /// </summary>
        [XmlElement("fsid")]
        public int? Fsid
        {
            get
            {
                return this.FsidField;
            }
            set
            {
                this.FsidField = value;
            }
        }

        #endregion

        #region GroupId

        /// <summary>
        /// Numeric group id; a missing group-id element leaves it null.
        /// </summary>
        private int? GroupIdField;

        /// <summary>
        /// <para>File group ID</para>
        /// </summary>
        [XmlElement("group-id")]
        public int? GroupId
        {
            get
            {
                return this.GroupIdField;
            }
            set
            {
                this.GroupIdField = value;
            }
        }

        #endregion

        #region IsChangedTimeWraparound

        /// <summary>
        /// Read together with ChangedTime; a null value means the element was absent.
        /// </summary>
        private bool? IsChangedTimeWraparoundField;

        /// <summary>
        /// <para>Changed time has wrapped over a 24 hour period</para>
        /// </summary>
        [XmlElement("is-changed-time-wraparound")]
        public bool? IsChangedTimeWraparound
        {
            get
            {
                return this.IsChangedTimeWraparoundField;
            }
            set
            {
                this.IsChangedTimeWraparoundField = value;
                // Same rule as AccessTime: the flag goes true on any assignment, so setting false
                // still writes is-changed-time-wraparound with false.
                this.IsChangedTimeWraparoundSpecified = true;
            }
        }

        #endregion

        #region IsWraparound

        /// <summary>
        /// Named without the word modified, yet its summary ties it to modified time; it is the
        /// partner flag for ModifiedTime.
        /// </summary>
        private bool? IsWraparoundField;

        /// <summary>
        /// <para>Modified time has wrapped over a 24 hour
        /// period</para>
        /// </summary>
        [XmlElement("is-wraparound")]
        public bool? IsWraparound
        {
            get
            {
                return this.IsWraparoundField;
            }
            set
            {
                this.IsWraparoundField = value;
                // Raises IsWraparoundSpecified, so is-wraparound is written from then on.
                this.IsWraparoundSpecified = true;
            }
        }

        #endregion

        #region MetadataFingerprint

        /// <summary>
        /// Separate from DataFingerprint; one covers file content and the other metadata, and
        /// neither is checked here.
        /// </summary>
        private string MetadataFingerprintField;

        /// <summary>
        /// <para>File metadata fingerprint</para>
        /// </summary>
        [XmlElement("metadata-fingerprint")]
        public string MetadataFingerprint
        {
            get
            {
                return this.MetadataFingerprintField;
            }
            set
            {
                this.MetadataFingerprintField = value;
            }
        }

        #endregion

        #region ModifiedTime

        /// <summary>
        /// Has no Specified flag, unlike AccessTime, even though IsWraparound describes this value.
        /// </summary>
        private decimal? ModifiedTimeField;

        /// <summary>
        /// <para>File modification time</para>
        /// </summary>
        [XmlElement("modified-time")]
        public decimal? ModifiedTime
        {
            get
            {
                return this.ModifiedTimeField;
            }
            set
            {
                this.ModifiedTimeField = value;
            }
        }

        #endregion

        #region OwnerId

        /// <summary>
        /// Numeric owner id; OwnerSid holds the owner as a SID string, and both can be present at
        /// once.
        /// </summary>
        private int? OwnerIdField;

        /// <summary>
        /// <para>File owner ID</para>
        /// </summary>
        [XmlElement("owner-id")]
        public int? OwnerId
        {
            get
            {
                return this.OwnerIdField;
            }
            set
            {
                this.OwnerIdField = value;
            }
        }

        #endregion

        #region OwnerSid

        /// <summary>
        /// A SID kept as text, not parsed.
        /// </summary>
        private string OwnerSidField;

        /// <summary>
        /// <para>File owner SID</para>
        /// </summary>
        [XmlElement("owner-sid")]
        public string OwnerSid
        {
            get
            {
                return this.OwnerSidField;
            }
            set
            {
                this.OwnerSidField = value;
            }
        }

        #endregion

        #region Path

        /// <summary>
        /// The path as given in the request that produced this record.
        /// </summary>
        private string PathField;

        /// <summary>
        /// <para>File path specified in ZAPI</para>
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }

        #endregion

        #region RetentionTime

        /// <summary>
        /// Expiry time as a raw decimal; FormattedRetentionTime holds its text form.
        /// </summary>
        private decimal? RetentionTimeField;

        /// <summary>
        /// <para>File retention expiry time</para>
        /// </summary>
        [XmlElement("retention-time")]
        public decimal? RetentionTime
        {
            get
            {
                return this.RetentionTimeField;
            }
            set
            {
                this.RetentionTimeField = value;
                // Marks retention-time for writing on any assignment, so stopping it requires
                // resetting RetentionTimeSpecified.
                this.RetentionTimeSpecified = true;
            }
        }

        #endregion

        #endregion
    }
}
