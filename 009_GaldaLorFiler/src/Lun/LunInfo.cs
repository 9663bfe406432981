/*
 * Describes one LUN as reported in a <lun-info> element: nineteen values covering identity (path,
 * serial number, uuid, device id), sizes, state flags and snapshot links. Nine value-typed members
 * follow the Specified pattern: the setter sets an XmlIgnore'd companion to true, and
 * XmlSerializer writes the element only while that companion is true. Online and Staging are
 * value-typed but have no companion. Strings carry no companion either and are written whenever
 * non-null. Reading a reply back sets every companion whose element was present, so the companions
 * also show which values the reply actually contained.
 */
using System;
using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.Lun {
    using System = global::System;
    /// <remarks/>
    [XmlRoot("lun-info")]
    public partial class LunInfo : NaSerializable {
        /// <summary>
        /// The backing fields are grouped up front, ordered like their property names. Only the
        /// public properties take part in XML mapping; XmlSerializer ignores private fields.
        /// </summary>
        private string AlignmentField;
        private string BackingSnapshotField;
        /// <summary>
        /// Block size is an int while the byte sizes are decimal, so a &lt;block-size&gt; value
        /// above 2,147,483,647 fails to deserialize.
        /// </summary>
        private global::System.Nullable<int> BlockSizeField;
        private string CloneBackingSnapshotField;
        private global::System.Nullable<int> DeviceIdField;
        private global::System.Nullable<bool> IsSpaceReservationEnabledField;
        private global::System.Nullable<bool> MappedField;
        private string MultiprotocolTypeField;
        private global::System.Nullable<bool> OnlineField;
        private string PathField;
        private global::System.Nullable<decimal> PrefixSizeField;
        private global::System.Nullable<bool> ReadOnlyField;
        private string SerialNumberField;
        private string ShareStateField;
        /// <summary>
        /// Size, SizeUsed, PrefixSize and SuffixSize are decimals that hold whole byte counts past
        /// long's range. For example, a 1 TiB LUN reads as 1099511627776.
        /// </summary>
        private global::System.Nullable<decimal> SizeField;
        private global::System.Nullable<decimal> SizeUsedField;
        private global::System.Nullable<bool> StagingField;
        private global::System.Nullable<decimal> SuffixSizeField;
        private string UuidField;
        
        /// <remarks/>
        [XmlElement("alignment")]
        public string Alignment {
            get {
                return this.AlignmentField;
            }
            set {
                this.AlignmentField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("backing-snapshot")]
        public string BackingSnapshot {
            get {
                return this.BackingSnapshotField;
            }
            set {
                this.BackingSnapshotField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("block-size")]
        public System.Nullable<int> BlockSize {
            // The getter never consults BlockSizeSpecified, so it returns null for a missing value
            // even when the flag is true.
            get {
                return this.BlockSizeField;
            }
            set {
                this.BlockSizeField = value;
                // Setting the flag here means assigning null still marks <block-size> for output;
                // clear BlockSizeSpecified afterwards to keep it out.
                this.BlockSizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool BlockSizeSpecified {
            // Starts false, so a freshly built LunInfo writes no <block-size>. XmlSerializer sets
            // it to true when it reads the element.
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("clone-backing-snapshot")]
        public string CloneBackingSnapshot {
            get {
                return this.CloneBackingSnapshotField;
            }
            set {
                this.CloneBackingSnapshotField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("device-id")]
        public System.Nullable<int> DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
                // Assigning 0 still sets DeviceIdSpecified, so zero is sent as a real value rather
                // than being treated as missing.
                this.DeviceIdSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool DeviceIdSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("is-space-reservation-enabled")]
        public System.Nullable<bool> IsSpaceReservationEnabled {
            get {
                return this.IsSpaceReservationEnabledField;
            }
            set {
                this.IsSpaceReservationEnabledField = value;
                // Once a reply has been read, IsSpaceReservationEnabledSpecified being false shows
                // that the element was absent, a different case from a reported false.
                this.IsSpaceReservationEnabledSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool IsSpaceReservationEnabledSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("mapped")]
        public System.Nullable<bool> Mapped {
            get {
                return this.MappedField;
            }
            set {
                this.MappedField = value;
                // To keep <mapped> out of the output after an assignment, reset MappedSpecified to
                // false.
                this.MappedSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool MappedSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("multiprotocol-type")]
        public string MultiprotocolType {
            get {
                return this.MultiprotocolTypeField;
            }
            set {
                this.MultiprotocolTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("online")]
        public System.Nullable<bool> Online {
            // Online has no companion flag, so its output depends only on the nullable value
            // itself, and there is no separate switch to suppress it.
            get {
                return this.OnlineField;
            }
            set {
                this.OnlineField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("path")]
        public string Path {
            // Path has no companion; a null path leaves <path> out.
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("prefix-size")]
        public System.Nullable<decimal> PrefixSize {
            get {
                return this.PrefixSizeField;
            }
            set {
                this.PrefixSizeField = value;
                // Prefix and suffix sizes each have their own flag, so either one can be sent
                // without the other.
                this.PrefixSizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool PrefixSizeSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("read-only")]
        public System.Nullable<bool> ReadOnly {
            get {
                return this.ReadOnlyField;
            }
            set {
                this.ReadOnlyField = value;
                // ReadOnly follows the same pattern. Its flag, not the value, decides whether
                // <read-only> is written.
                this.ReadOnlySpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool ReadOnlySpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("share-state")]
        public string ShareState {
            get {
                return this.ShareStateField;
            }
            set {
                this.ShareStateField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("size")]
        public System.Nullable<decimal> Size {
            get {
                return this.SizeField;
            }
            set {
                // Size and SizeUsed are set independently, and nothing here requires SizeUsed to
                // be no larger than Size.
                this.SizeField = value;
                this.SizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SizeSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("size-used")]
        public System.Nullable<decimal> SizeUsed {
            get {
                return this.SizeUsedField;
            }
            set {
                this.SizeUsedField = value;
                // After deserialization, SizeUsedSpecified is true only if <size-used> was present
                // in the reply.
                this.SizeUsedSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SizeUsedSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("staging")]
        public System.Nullable<bool> Staging {
            // Like Online, Staging has no companion flag and is mapped purely by its nullable
            // value.
            get {
                return this.StagingField;
            }
            set {
                this.StagingField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("suffix-size")]
        public System.Nullable<decimal> SuffixSize {
            get {
                return this.SuffixSizeField;
            }
            set {
                this.SuffixSizeField = value;
                // SuffixSizeSpecified is raised by this setter and by deserialization alike.
                this.SuffixSizeSpecified = true;
            }
        }

        /// <remarks/>
        [XmlIgnore()]
        public bool SuffixSizeSpecified {
            get;
            set;
        }

        /// <remarks/>
        [XmlElement("uuid")]
        public string Uuid {
            // Uuid, like SerialNumber, is kept as a raw string; no format is checked.
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
    }
}
