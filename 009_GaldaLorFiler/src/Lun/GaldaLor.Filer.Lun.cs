/*
 * Models per-path counters, a persistent reservation query, and a record that pairs an initiator
 * group name with its os type. LunStatsInfo holds a block size, a path and several counters. Four
 * of its members carry public Specified flags that XmlSerializer consults, and their setters raise
 * those flags. LunGetPersistentReservationInfo sends a path, and its result unwraps an array of
 * PersistentReservationInfo items.
 */
namespace GaldaLor.Filer.Lun {
    [global::System.Xml.Serialization.XmlRootAttribute("lun-stats-info")]
    public partial class LunStatsInfo : global::GaldaLor.NaSerializable {
        private global::System.Nullable<long> BlockSizeField;
        /// <summary>
        /// Left false until BlockSize is assigned, so a newly built record written out omits
        /// "block-size".
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockSizeSpecified;
        /// <summary>
        /// Held as a decimal like the counters; the code gives it no unit and does no conversion.
        /// </summary>
        private global::System.Nullable<decimal> LastZeroedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastZeroedSpecified;
        /// <summary>
        /// Counters are decimal rather than long, so a reply value such as 18446744073709551615,
        /// above long's maximum of 9223372036854775807, still parses without overflow.
        /// </summary>
        private global::System.Nullable<decimal> OtherOpsField;
        private string PathField;
        private global::System.Nullable<decimal> ReadBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadBlocksSpecified;
        private global::System.Nullable<decimal> ReadOpsField;
        private global::System.Nullable<decimal> WriteBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteBlocksSpecified;
        private global::System.Nullable<decimal> WriteOpsField;
        [global::System.Xml.Serialization.XmlElementAttribute("block-size")]
        public global::System.Nullable<long> BlockSize {
            get {
                return this.BlockSizeField;
            }
            // Any assignment, including null or 0, sets BlockSizeSpecified. The setter never
            // clears the flag, so write false to it to drop the element again.
            set {
                this.BlockSizeField = value;
                this.BlockSizeSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("last-zeroed")]
        public global::System.Nullable<decimal> LastZeroed {
            get {
                return this.LastZeroedField;
            }
            set {
                this.LastZeroedField = value;
                this.LastZeroedSpecified = true;
            }
        }

        /// <summary>
        /// OtherOps, ReadOps and WriteOps have no Specified flag, unlike ReadBlocks and
        /// WriteBlocks, so they are not gated on output.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("other-ops")]
        public global::System.Nullable<decimal> OtherOps {
            get {
                return this.OtherOpsField;
            }
            set {
                this.OtherOpsField = value;
            }
        }

        /// <summary>
        /// The path is the record's only text field and is passed through as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("read-blocks")]
        public global::System.Nullable<decimal> ReadBlocks {
            get {
                return this.ReadBlocksField;
            }
            set {
                // ReadBlocksSpecified turns on here, so even a reading of 0 blocks is written out
                // as <read-blocks>0</read-blocks>.
                this.ReadBlocksField = value;
                this.ReadBlocksSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("read-ops")]
        public global::System.Nullable<decimal> ReadOps {
            get {
                return this.ReadOpsField;
            }
            set {
                this.ReadOpsField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("write-blocks")]
        public global::System.Nullable<decimal> WriteBlocks {
            get {
                return this.WriteBlocksField;
            }
            set {
                this.WriteBlocksField = value;
                this.WriteBlocksSpecified = true;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("write-ops")]
        public global::System.Nullable<decimal> WriteOps {
            get {
                return this.WriteOpsField;
            }
            set {
                this.WriteOpsField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("lun-get-persistent-reservation-info")]
    public partial class LunGetPersistentReservationInfo : global::GaldaLor.NaApi<LunGetPersistentReservationInfoResult> {
        /// <summary>
        /// This is the only request input; a null path writes no "path" element.
        /// </summary>
        private string PathField;
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LunGetPersistentReservationInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply lacks the "persistent-reservation" wrapper, and an empty array when
        /// the wrapper holds no "persistent-reservation-info" items.
        /// </summary>
        private PersistentReservationInfo[] PersistentReservationField;
        [global::System.Xml.Serialization.XmlArrayAttribute("persistent-reservation")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("persistent-reservation-info")]
        public PersistentReservationInfo[] PersistentReservation {
            get {
                return this.PersistentReservationField;
            }
            set {
                this.PersistentReservationField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("invalid-ostype-cfmode-setting-info")]
    public partial class InvalidOstypeCfmodeSettingInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Both strings map one to one to the element names in their attributes; a missing element
        /// leaves its property null.
        /// </summary>
        private string InitiatorGroupNameField;
        private string InitiatorGroupOsTypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-os-type")]
        public string InitiatorGroupOsType {
            get {
                return this.InitiatorGroupOsTypeField;
            }
            set {
                this.InitiatorGroupOsTypeField = value;
            }
        }
    }
}
