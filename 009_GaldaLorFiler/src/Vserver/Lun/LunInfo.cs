/*
 * Maps one lun-info XML element to an object that can be read from a filer reply or serialized
 * back. String members and two nullable members, Online and Staging, are plain auto-properties.
 * Fifteen nullable numeric and flag members sit on private backing fields paired with public
 * Specified flags. Each such setter stores the value and raises its flag, so XmlSerializer writes
 * only the flagged elements that were assigned in code or read from input.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Lun {
    [XmlRoot("lun-info")]
    public partial class LunInfo : NaSerializable {
        /// <summary>
        /// Backing store for BlockSize; it holds the value only, while the matching
        /// BlockSizeSpecified flag below tracks whether it was ever assigned.
        /// </summary>
        private Nullable<int> BlockSizeField;
        /// <summary>
        /// XmlSerializer finds this public bool by its name pattern, member name plus Specified,
        /// and uses it to decide whether block-size is written. XmlIgnore stops the flag itself
        /// from becoming an element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockSizeSpecified;
        /// <summary>
        /// Every remaining private field and public flag pair below follows the BlockSize scheme,
        /// one pair per property that has a custom setter.
        /// </summary>
        private Nullable<int> CreationTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationTimestampSpecified;
        private Nullable<int> DeviceIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeviceIdSpecified;
        private Nullable<bool> IsCloneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCloneSpecified;
        private Nullable<bool> IsCloneAutodeleteEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCloneAutodeleteEnabledSpecified;
        private Nullable<bool> IsInconsistentImportField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInconsistentImportSpecified;
        private Nullable<bool> IsRestoreInaccessibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRestoreInaccessibleSpecified;
        private Nullable<bool> IsSpaceAllocEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceAllocEnabledSpecified;
        private Nullable<bool> IsSpaceReservationEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceReservationEnabledSpecified;
        private Nullable<bool> MappedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MappedSpecified;
        /// <summary>
        /// Decimal holds whole numbers far past the long range, so very large prefix-size, size,
        /// size-used and suffix-size values parse without overflow.
        /// </summary>
        private Nullable<decimal> PrefixSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixSizeSpecified;
        private Nullable<bool> ReadOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadOnlySpecified;
        private Nullable<decimal> SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private Nullable<decimal> SizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedSpecified;
        private Nullable<decimal> SuffixSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuffixSizeSpecified;
        /// <summary>
        /// Alignment and the other string members have no Specified flag. The serializer omits them
        /// while they are null and writes them for any string, even an empty one.
        /// </summary>
        [XmlElement("alignment")]
        public string Alignment {
            get;
            set;
        }

        [XmlElement("backing-snapshot")]
        public string BackingSnapshot {
            get;
            set;
        }

        [XmlElement("block-size")]
        public Nullable<int> BlockSize {
            // The getter returns the backing field unchanged; reading never touches
            // BlockSizeSpecified.
            get {
                return BlockSizeField;
            }
            // Assigning marks the element as specified even when the value is null, so once any
            // setter runs the flag stays true. Clearing it means setting BlockSizeSpecified to
            // false directly.
            set {
                BlockSizeField = value;
                BlockSizeSpecified = true;
            }
        }

        [XmlElement("class")]
        public string Class {
            get;
            set;
        }

        [XmlElement("clone-backing-snapshot")]
        public string CloneBackingSnapshot {
            get;
            set;
        }

        [XmlElement("comment")]
        public string Comment {
            get;
            set;
        }

        /// <summary>
        /// CreationTimestamp is a nullable int, so the received value must fit the Int32 range or
        /// deserialization of this element fails.
        /// </summary>
        [XmlElement("creation-timestamp")]
        public Nullable<int> CreationTimestamp {
            get {
                return CreationTimestampField;
            }
            set {
                CreationTimestampField = value;
                CreationTimestampSpecified = true;
            }
        }

        [XmlElement("device-binary-id")]
        public string DeviceBinaryId {
            get;
            set;
        }

        /// <summary>
        /// Like BlockSize, device-id is written back only after DeviceId has been assigned in code
        /// or read from input.
        /// </summary>
        [XmlElement("device-id")]
        public Nullable<int> DeviceId {
            get {
                return DeviceIdField;
            }
            set {
                DeviceIdField = value;
                DeviceIdSpecified = true;
            }
        }

        [XmlElement("device-text-id")]
        public string DeviceTextId {
            get;
            set;
        }

        /// <summary>
        /// The is-* flags below are tri-state: null means no value was given, while true and false
        /// are both real values. Assigning any of the three sets the matching Specified flag.
        /// </summary>
        [XmlElement("is-clone")]
        public Nullable<bool> IsClone {
            get {
                return IsCloneField;
            }
            set {
                IsCloneField = value;
                IsCloneSpecified = true;
            }
        }

        [XmlElement("is-clone-autodelete-enabled")]
        public Nullable<bool> IsCloneAutodeleteEnabled {
            get {
                return IsCloneAutodeleteEnabledField;
            }
            set {
                IsCloneAutodeleteEnabledField = value;
                IsCloneAutodeleteEnabledSpecified = true;
            }
        }

        [XmlElement("is-inconsistent-import")]
        public Nullable<bool> IsInconsistentImport {
            get {
                return IsInconsistentImportField;
            }
            set {
                IsInconsistentImportField = value;
                IsInconsistentImportSpecified = true;
            }
        }

        [XmlElement("is-restore-inaccessible")]
        public Nullable<bool> IsRestoreInaccessible {
            get {
                return IsRestoreInaccessibleField;
            }
            set {
                IsRestoreInaccessibleField = value;
                IsRestoreInaccessibleSpecified = true;
            }
        }

        [XmlElement("is-space-alloc-enabled")]
        public Nullable<bool> IsSpaceAllocEnabled {
            get {
                return IsSpaceAllocEnabledField;
            }
            set {
                IsSpaceAllocEnabledField = value;
                IsSpaceAllocEnabledSpecified = true;
            }
        }

        [XmlElement("is-space-reservation-enabled")]
        public Nullable<bool> IsSpaceReservationEnabled {
            get {
                return IsSpaceReservationEnabledField;
            }
            set {
                IsSpaceReservationEnabledField = value;
                IsSpaceReservationEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Mapped follows the same tri-state rule as the is-* properties above.
        /// </summary>
        [XmlElement("mapped")]
        public Nullable<bool> Mapped {
            get {
                return MappedField;
            }
            set {
                MappedField = value;
                MappedSpecified = true;
            }
        }

        [XmlElement("multiprotocol-type")]
        public string MultiprotocolType {
            get;
            set;
        }

        [XmlElement("node")]
        public string Node {
            get;
            set;
        }

        /// <summary>
        /// Online has no Specified flag. Unlike the neighboring nullable flags, its emission is
        /// decided by the serializer's default handling of a nullable bool, not by whether it was
        /// assigned.
        /// </summary>
        [XmlElement("online")]
        public Nullable<bool> Online {
            get;
            set;
        }

        [XmlElement("path")]
        public string Path {
            get;
            set;
        }

        [XmlElement("prefix-size")]
        public Nullable<decimal> PrefixSize {
            get {
                return PrefixSizeField;
            }
            set {
                PrefixSizeField = value;
                PrefixSizeSpecified = true;
            }
        }

        [XmlElement("qos-policy-group")]
        public string QosPolicyGroup {
            get;
            set;
        }

        [XmlElement("qtree")]
        public string Qtree {
            get;
            set;
        }

        [XmlElement("read-only")]
        public Nullable<bool> ReadOnly {
            get {
                return ReadOnlyField;
            }
            set {
                ReadOnlyField = value;
                ReadOnlySpecified = true;
            }
        }

        [XmlElement("serial-7-mode")]
        public string Serial7Mode {
            get;
            set;
        }

        [XmlElement("serial-number")]
        public string SerialNumber {
            get;
            set;
        }

        [XmlElement("share-state")]
        public string ShareState {
            get;
            set;
        }

        /// <summary>
        /// Size and SizeUsed are independent. Nothing here checks that SizeUsed stays at or below
        /// Size, so any pair of values is stored as given.
        /// </summary>
        [XmlElement("size")]
        public Nullable<decimal> Size {
            get {
                return SizeField;
            }
            set {
                SizeField = value;
                SizeSpecified = true;
            }
        }

        [XmlElement("size-used")]
        public Nullable<decimal> SizeUsed {
            get {
                return SizeUsedField;
            }
            set {
                SizeUsedField = value;
                SizeUsedSpecified = true;
            }
        }

        /// <summary>
        /// Staging, like Online, is a plain nullable auto-property with no Specified companion.
        /// </summary>
        [XmlElement("staging")]
        public Nullable<bool> Staging {
            get;
            set;
        }

        [XmlElement("state")]
        public string State {
            get;
            set;
        }

        /// <summary>
        /// All fifteen flagged properties share this setter shape. Each needs both its private
        /// field and its public Specified flag declared at the top of the class.
        /// </summary>
        [XmlElement("suffix-size")]
        public Nullable<decimal> SuffixSize {
            get {
                return SuffixSizeField;
            }
            set {
                SuffixSizeField = value;
                SuffixSizeSpecified = true;
            }
        }

        /// <summary>
        /// The remaining identity strings, uuid, volume and vserver, are stored as received, with
        /// no parsing or format checks.
        /// </summary>
        [XmlElement("uuid")]
        public string Uuid {
            get;
            set;
        }

        [XmlElement("volume")]
        public string Volume {
            get;
            set;
        }

        [XmlElement("vserver")]
        public string Vserver {
            get;
            set;
        }

    }
}
