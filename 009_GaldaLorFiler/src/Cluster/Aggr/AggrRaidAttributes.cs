/*
 * Holds the RAID-level description of an aggregate, read from or written to an
 * aggr-raid-attributes element. States and types are strings, counts are long? (with one int?),
 * flags are bool?, and the plexes are an array of records. Each value-typed property has a public,
 * XmlIgnore'd bool named after it plus Specified. The XML serializer checks that flag before
 * writing the element and sets it when it reads one, and the setters here raise it on every
 * assignment. String properties and the plex array have no such flag, so only a null value keeps
 * them out of the output.
 */
namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Summary for AggrRaidAttributes
    ///
    /// NOTE: This class is not documented
    /// </summary>
    [XmlRoot("aggr-raid-attributes")]
    public partial class AggrRaidAttributes : NaSerializable
    {
        /// <summary>
        /// The string fields carry whatever text the element holds; nothing in this class checks
        /// them against a fixed set of values.
        /// </summary>
        private string AggregateTypeField;
        /// <summary>
        /// CacheRaidGroupSize is the only int? in this class; DiskCount, PlexCount and RaidSize are
        /// long?.
        /// </summary>
        private int? CacheRaidGroupSizeField;
        /// <summary>
        /// XmlIgnore stops this flag from being written as an element of its own; the serializer
        /// only reads and sets it to decide about cache-raid-group-size. It starts false, so a new
        /// instance leaves that element out until the setter below runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheRaidGroupSizeSpecified;
        private string ChecksumStatusField;
        private string ChecksumStyleField;
        private long? DiskCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
        private string EncryptionKeyIdField;
        private string HaPolicyField;
        private bool? HasLocalRootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HasLocalRootSpecified;
        private bool? HasPartnerRootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HasPartnerRootSpecified;
        private bool? IsChecksumEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsChecksumEnabledSpecified;
        private bool? IsEncryptedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEncryptedSpecified;
        private bool? IsHybridField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHybridSpecified;
        private bool? IsHybridEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHybridEnabledSpecified;
        private bool? IsInconsistentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInconsistentSpecified;
        private bool? IsMirroredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMirroredSpecified;
        private bool? IsRootAggregateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRootAggregateSpecified;
        private string MirrorStatusField;
        private string MountStateField;
        /// <summary>
        /// PlexCount is stored on its own; it is not derived from Plexes.Length or checked against
        /// it, so the two can hold different numbers.
        /// </summary>
        private long? PlexCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexCountSpecified;
        /// <summary>
        /// Plexes has no Specified flag. A null array is left out, and a plexes wrapper that is
        /// present but empty reads back as a zero-length array, not null.
        /// </summary>
        private PlexAttributes[] PlexesField;
        private string RaidLostWriteStateField;
        private long? RaidSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RaidSizeSpecified;
        private string RaidStatusField;
        private string RaidTypeField;
        private string StateField;
        private bool? UsesSharedDisksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsesSharedDisksSpecified;
        /// <summary>
        /// The AggregateType property
        /// </summary>
        [XmlElement("aggregate-type")]
        public string AggregateType
        {
            get { return this.AggregateTypeField; }
            set { this.AggregateTypeField = value; }
        }

        /// <summary>
        /// The CacheRaidGroupSize property
        /// </summary>
        [XmlElement("cache-raid-group-size")]
        public int? CacheRaidGroupSize
        {
            get { return this.CacheRaidGroupSizeField; }
            set
            {
                this.CacheRaidGroupSizeField = value;
                // The value and the flag are set together, so any assignment keeps the element in
                // the output, null included. Nothing in this class lowers the flag again; to drop
                // the element, a caller must write false to the public field.
                this.CacheRaidGroupSizeSpecified = true;
            }
        }

        /// <summary>
        /// The ChecksumStatus property
        /// </summary>
        [XmlElement("checksum-status")]
        public string ChecksumStatus
        {
            get { return this.ChecksumStatusField; }
            set { this.ChecksumStatusField = value; }
        }

        /// <summary>
        /// The ChecksumStyle property
        /// </summary>
        [XmlElement("checksum-style")]
        public string ChecksumStyle
        {
            get { return this.ChecksumStyleField; }
            set { this.ChecksumStyleField = value; }
        }

        /// <summary>
        /// The DiskCount property
        /// </summary>
        [XmlElement("disk-count")]
        public long? DiskCount
        {
            get { return this.DiskCountField; }
            set
            {
                this.DiskCountField = value;
                // Same pattern as CacheRaidGroupSize. For example, DiskCount = 12 writes
                // <disk-count>12</disk-count>, while an instance whose DiskCount was never set
                // writes no disk-count element.
                this.DiskCountSpecified = true;
            }
        }

        /// <summary>
        /// The EncryptionKeyId property
        /// </summary>
        [XmlElement("encryption-key-id")]
        public string EncryptionKeyId
        {
            get { return this.EncryptionKeyIdField; }
            set { this.EncryptionKeyIdField = value; }
        }

        /// <summary>
        /// The HaPolicy property
        /// </summary>
        [XmlElement("ha-policy")]
        public string HaPolicy
        {
            get { return this.HaPolicyField; }
            set { this.HaPolicyField = value; }
        }

        /// <summary>
        /// The HasLocalRoot property
        /// </summary>
        [XmlElement("has-local-root")]
        public bool? HasLocalRoot
        {
            get { return this.HasLocalRootField; }
            set
            {
                this.HasLocalRootField = value;
                // Assigning false still raises the flag, so an explicit false is written as
                // <has-local-root>false</has-local-root>. Only a property that was never touched
                // is missing from the output.
                this.HasLocalRootSpecified = true;
            }
        }

        /// <summary>
        /// The HasPartnerRoot property
        /// </summary>
        [XmlElement("has-partner-root")]
        public bool? HasPartnerRoot
        {
            get { return this.HasPartnerRootField; }
            set
            {
                this.HasPartnerRootField = value;
                // HasPartnerRoot has its own flag, separate from HasLocalRoot, so either one can
                // be sent without the other.
                this.HasPartnerRootSpecified = true;
            }
        }

        /// <summary>
        /// The IsChecksumEnabled property
        /// </summary>
        [XmlElement("is-checksum-enabled")]
        public bool? IsChecksumEnabled
        {
            get { return this.IsChecksumEnabledField; }
            set
            {
                this.IsChecksumEnabledField = value;
                // This flag and the ChecksumStatus and ChecksumStyle strings are separate fields;
                // nothing here cross-checks them.
                this.IsChecksumEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The IsEncrypted property
        /// </summary>
        [XmlElement("is-encrypted")]
        public bool? IsEncrypted
        {
            get { return this.IsEncryptedField; }
            set
            {
                this.IsEncryptedField = value;
                // IsEncrypted is not tied to EncryptionKeyId; either can be set or left null
                // whatever the other holds.
                this.IsEncryptedSpecified = true;
            }
        }

        /// <summary>
        /// The IsHybrid property
        /// </summary>
        [XmlElement("is-hybrid")]
        public bool? IsHybrid
        {
            get { return this.IsHybridField; }
            set
            {
                this.IsHybridField = value;
                // IsHybrid and IsHybridEnabled are two independent flags, each with its own
                // Specified field; setting one leaves the other untouched.
                this.IsHybridSpecified = true;
            }
        }

        /// <summary>
        /// The IsHybridEnabled property
        /// </summary>
        [XmlElement("is-hybrid-enabled")]
        public bool? IsHybridEnabled
        {
            get { return this.IsHybridEnabledField; }
            set
            {
                this.IsHybridEnabledField = value;
                this.IsHybridEnabledSpecified = true;
            }
        }

        /// <summary>
        /// The IsInconsistent property
        /// </summary>
        [XmlElement("is-inconsistent")]
        public bool? IsInconsistent
        {
            get { return this.IsInconsistentField; }
            set
            {
                this.IsInconsistentField = value;
                this.IsInconsistentSpecified = true;
            }
        }

        /// <summary>
        /// The IsMirrored property
        /// </summary>
        [XmlElement("is-mirrored")]
        public bool? IsMirrored
        {
            get { return this.IsMirroredField; }
            set
            {
                this.IsMirroredField = value;
                // IsMirrored is kept apart from the MirrorStatus string; neither is derived from
                // the other.
                this.IsMirroredSpecified = true;
            }
        }

        /// <summary>
        /// The IsRootAggregate property
        /// </summary>
        [XmlElement("is-root-aggregate")]
        public bool? IsRootAggregate
        {
            get { return this.IsRootAggregateField; }
            set
            {
                this.IsRootAggregateField = value;
                // Like the other bool? members, an unassigned IsRootAggregate stays null with its
                // flag false, and no element is written.
                this.IsRootAggregateSpecified = true;
            }
        }

        /// <summary>
        /// The MirrorStatus property
        /// </summary>
        [XmlElement("mirror-status")]
        public string MirrorStatus
        {
            get { return this.MirrorStatusField; }
            set { this.MirrorStatusField = value; }
        }

        /// <summary>
        /// The MountState property
        /// </summary>
        [XmlElement("mount-state")]
        public string MountState
        {
            get { return this.MountStateField; }
            set { this.MountStateField = value; }
        }

        /// <summary>
        /// The PlexCount property
        /// </summary>
        [XmlElement("plex-count")]
        public long? PlexCount
        {
            get { return this.PlexCountField; }
            set
            {
                this.PlexCountField = value;
                // Setting PlexCount does not resize or touch Plexes.
                this.PlexCountSpecified = true;
            }
        }

        /// <summary>
        /// The Plexes property
        /// </summary>
        [XmlArray("plexes")]
        [XmlArrayItem("plex-attributes")]
        public PlexAttributes[] Plexes
        {
            // The getter returns the stored array itself, so changes a caller makes to its
            // elements show up in this object.
            get { return this.PlexesField; }
            set { this.PlexesField = value; }
        }

        /// <summary>
        /// The RaidLostWriteState property
        /// </summary>
        [XmlElement("raid-lost-write-state")]
        public string RaidLostWriteState
        {
            get { return this.RaidLostWriteStateField; }
            set { this.RaidLostWriteStateField = value; }
        }

        /// <summary>
        /// The RaidSize property
        /// </summary>
        [XmlElement("raid-size")]
        public long? RaidSize
        {
            get { return this.RaidSizeField; }
            set
            {
                this.RaidSizeField = value;
                // RaidSize follows the same rule: a value assigned through this setter is always
                // written, and one never assigned never is.
                this.RaidSizeSpecified = true;
            }
        }

        /// <summary>
        /// The RaidStatus property
        /// </summary>
        [XmlElement("raid-status")]
        public string RaidStatus
        {
            // RaidStatus, RaidType and State are three unrelated strings; the class computes none
            // of them from the others.
            get { return this.RaidStatusField; }
            set { this.RaidStatusField = value; }
        }

        /// <summary>
        /// The RaidType property
        /// </summary>
        [XmlElement("raid-type")]
        public string RaidType
        {
            get { return this.RaidTypeField; }
            set { this.RaidTypeField = value; }
        }

        /// <summary>
        /// The State property
        /// </summary>
        [XmlElement("state")]
        public string State
        {
            get { return this.StateField; }
            set { this.StateField = value; }
        }

        /// <summary>
        /// The UsesSharedDisks property
        /// </summary>
        [XmlElement("uses-shared-disks")]
        public bool? UsesSharedDisks
        {
            get { return this.UsesSharedDisksField; }
            set
            {
                this.UsesSharedDisksField = value;
                // Last flagged member. Reading the property before assignment returns null whether
                // the flag is true or false, so check UsesSharedDisksSpecified to tell "never set"
                // from "set to null".
                this.UsesSharedDisksSpecified = true;
            }
        }
    }
}
