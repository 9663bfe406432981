/*
 * Describes one file's attributes as an XML element named file-info: timestamps, identifiers,
 * sizes, type, ownership and permission text. XmlSerializer attributes map each member to a
 * hyphenated child element. The class derives from NaSerializable and holds only data, so a caller
 * fills or reads it and the serializer does all the conversion. Some members carry a companion
 * ...Specified flag and others do not; the flagged ones are written only after they have been
 * assigned.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.File {
    [XmlRoot("file-info")]
    public class FileInfo: NaSerializable {
        [XmlElement("accessed-timestamp")]
        public Nullable<Int64> AccessedTimestamp { get; set; }

        [XmlElement("acl-type")]
        public string AclType { get; set; }

        /// <summary>
        /// Backing field for BytesUsed, which is paired with the public field BytesUsedSpecified:
        /// XmlSerializer writes bytes-used only while that field is true. The setter turns it on
        /// for any assignment, null included, so simply assigning the property adds the element to
        /// the output. A freshly built instance leaves the flag false and omits the element.
        /// </summary>
        private Nullable<Decimal> _bytesUsed;
        [XmlElement("bytes-used")]
        public Nullable<Decimal> BytesUsed { get { return _bytesUsed; } set { _bytesUsed = value; BytesUsedSpecified = true; } } public bool BytesUsedSpecified = false;

        [XmlElement("changed-timestamp")]
        public Nullable<Int64> ChangedTimestamp { get; set; }

        [XmlElement("creation-timestamp")]
        public Nullable<Int64> CreationTimestamp { get; set; }

        private Nullable<Decimal> _dsid;
        [XmlElement("dsid")]
        public Nullable<Decimal> Dsid { get { return _dsid; } set { _dsid = value; DsidSpecified = true; } } public bool DsidSpecified = false;

        /// <summary>
        /// FileSize is a nullable Decimal with no Specified flag, unlike BytesUsed, so it does not
        /// take part in the assignment-driven opt-in above.
        /// </summary>
        [XmlElement("file-size")]
        public Nullable<Decimal> FileSize { get; set; }

        [XmlElement("file-type")]
        public string FileType { get; set; }

        [XmlElement("group-id")]
        public Nullable<Int64> GroupId { get; set; }

        [XmlElement("hard-links-count")]
        public Nullable<Int64> HardLinksCount { get; set; }

        private Nullable<Int64> _inodeGenNumber;
        [XmlElement("inode-gen-number")]
        public Nullable<Int64> InodeGenNumber { get { return _inodeGenNumber; } set { _inodeGenNumber = value; InodeGenNumberSpecified = true; } } public bool InodeGenNumberSpecified = false;

        [XmlElement("inode-number")]
        public Nullable<Int64> InodeNumber { get; set; }

        private Nullable<bool> _isEmpty;
        [XmlElement("is-empty")]
        public Nullable<bool> IsEmpty { get { return _isEmpty; } set { _isEmpty = value; IsEmptySpecified = true; } } public bool IsEmptySpecified = false;

        private Nullable<bool> _isJunction;
        [XmlElement("is-junction")]
        public Nullable<bool> IsJunction { get { return _isJunction; } set { _isJunction = value; IsJunctionSpecified = true; } } public bool IsJunctionSpecified = false;

        private Nullable<bool> _isVmAligned;
        [XmlElement("is-vm-aligned")]
        public Nullable<bool> IsVmAligned { get { return _isVmAligned; } set { _isVmAligned = value; IsVmAlignedSpecified = true; } } public bool IsVmAlignedSpecified = false;

        [XmlElement("modified-timestamp")]
        public Nullable<Int64> ModifiedTimestamp { get; set; }

        private Nullable<Decimal> _msid;
        [XmlElement("msid")]
        public Nullable<Decimal> Msid { get { return _msid; } set { _msid = value; MsidSpecified = true; } } public bool MsidSpecified = false;

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("owner-id")]
        public Nullable<Int64> OwnerId { get; set; }

        [XmlElement("perm")]
        public string Perm { get; set; }
    }
}
