/*
 * Identifies one inode as an inode-info element. It holds the volume, snapshot name and id, dsid,
 * inode number, parent inode number, parent directory index, and the file's name and path. Four
 * numeric members (Dsid, ParentDirIndex, ParentInodeNumber and SnapshotId) pair with Specified
 * flags raised by their setters. InodeNumber and the strings have no flag, so only whether they
 * are null controls them. Dsid, ParentDirIndex and ParentInodeNumber use decimal, InodeNumber uses
 * long and SnapshotId uses int.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    [XmlRoot("inode-info")]
    public partial class InodeInfo : NaSerializable
    {
        private decimal? DsidField;
        /// <summary>
        /// XmlIgnore keeps each of the four Specified flags out of the XML. XmlSerializer reads
        /// each one to decide whether its element is emitted, and each starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        private string FileNameField;
        private string FilePathField;
        /// <summary>
        /// InodeNumber has no flag, unlike ParentInodeNumber, and it is long? rather than decimal?,
        /// so values above long.MaxValue fit only in ParentInodeNumber.
        /// </summary>
        private long? InodeNumberField;
        private decimal? ParentDirIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ParentDirIndexSpecified;
        private decimal? ParentInodeNumberField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ParentInodeNumberSpecified;
        /// <summary>
        /// SnapshotId is int?, so it holds at most 2,147,483,647.
        /// </summary>
        private int? SnapshotIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotIdSpecified;
        private string SnapshotNameField;
        private string VolumeField;
        [XmlElement("dsid")]
        public decimal? Dsid
        {
            get
            {
                return this.DsidField;
            }
            set
            {
                this.DsidField = value;
                this.DsidSpecified = true;
            }
        }

        [XmlElement("file-name")]
        public string FileName
        {
            get
            {
                return this.FileNameField;
            }
            set
            {
                this.FileNameField = value;
            }
        }

        [XmlElement("file-path")]
        public string FilePath
        {
            get
            {
                return this.FilePathField;
            }
            set
            {
                this.FilePathField = value;
            }
        }

        [XmlElement("inode-number")]
        public long? InodeNumber
        {
            get
            {
                return this.InodeNumberField;
            }
            set
            {
                this.InodeNumberField = value;
            }
        }

        [XmlElement("parent-dir-index")]
        public decimal? ParentDirIndex
        {
            get
            {
                return this.ParentDirIndexField;
            }
            set
            {
                this.ParentDirIndexField = value;
                // As with the other flagged setters, assigning null still raises the flag.
                this.ParentDirIndexSpecified = true;
            }
        }

        [XmlElement("parent-inode-number")]
        public decimal? ParentInodeNumber
        {
            get
            {
                return this.ParentInodeNumberField;
            }
            set
            {
                this.ParentInodeNumberField = value;
                this.ParentInodeNumberSpecified = true;
            }
        }

        [XmlElement("snapshot-id")]
        public int? SnapshotId
        {
            get
            {
                return this.SnapshotIdField;
            }
            set
            {
                // Example: setting SnapshotId = 5 and Volume = "v" writes the snapshot-id and
                // volume elements and nothing else.
                this.SnapshotIdField = value;
                this.SnapshotIdSpecified = true;
            }
        }

        [XmlElement("snapshot-name")]
        public string SnapshotName
        {
            get
            {
                return this.SnapshotNameField;
            }
            set
            {
                this.SnapshotNameField = value;
            }
        }

        [XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }
    }
}
