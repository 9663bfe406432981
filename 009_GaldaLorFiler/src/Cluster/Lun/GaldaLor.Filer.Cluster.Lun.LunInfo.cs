/*
 * Holds one lun-info record as XmlSerializer maps it, covering identity (path, uuid, serial
 * numbers, device ids), placement (vserver, volume, qtree, node), size values, state strings and a
 * set of booleans. Fifteen value-typed members follow the nullable-plus-Specified pattern: the
 * setter raises the flag, and the serializer writes the element only while the flag is raised.
 * Online and Staging are the two nullable members without a flag, and strings carry no flags and
 * drop out when null. Nothing is computed between members, so sizes, states and booleans are never
 * checked against each other here.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("lun-info")]
    public partial class LunInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Alignment is text, not an enum, so any value the reply sends is kept as is and an
        /// unknown value never fails deserialization.
        /// </summary>
        private string AlignmentField;
        private string BackingSnapshotField;
        /// <summary>
        /// Block size is a flagged int?. Reading a reply without block-size leaves it null and
        /// BlockSizeSpecified false, so check the flag or HasValue before using it in arithmetic.
        /// </summary>
        private global::System.Nullable<int> BlockSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockSizeSpecified;
        /// <summary>
        /// The Class property maps to a plain class string element. The member name is legal in C#
        /// because only the lowercase keyword is reserved.
        /// </summary>
        private string ClassField;
        private string CloneBackingSnapshotField;
        private string CommentField;
        /// <summary>
        /// The creation timestamp is an int? stored as received; no conversion to a date happens
        /// here.
        /// </summary>
        private global::System.Nullable<int> CreationTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationTimestampSpecified;
        /// <summary>
        /// There are three device-id members: device-binary-id and device-text-id as strings, and
        /// device-id as a flagged int?. They are stored independently, and nothing keeps them in
        /// step.
        /// </summary>
        private string DeviceBinaryIdField;
        private global::System.Nullable<int> DeviceIdField;
        /// <summary>
        /// DeviceIdSpecified becomes true when DeviceId is assigned; a reply without device-id
        /// leaves it false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeviceIdSpecified;
        private string DeviceTextIdField;
        /// <summary>
        /// Each of the six is-* booleans below has its own Specified flag, so an instance can carry
        /// one of them without sending the rest.
        /// </summary>
        private global::System.Nullable<bool> IsCloneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCloneSpecified;
        private global::System.Nullable<bool> IsCloneAutodeleteEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCloneAutodeleteEnabledSpecified;
        private global::System.Nullable<bool> IsInconsistentImportField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInconsistentImportSpecified;
        private global::System.Nullable<bool> IsRestoreInaccessibleField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRestoreInaccessibleSpecified;
        private global::System.Nullable<bool> IsSpaceAllocEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceAllocEnabledSpecified;
        private global::System.Nullable<bool> IsSpaceReservationEnabledField;
        /// <summary>
        /// Each is-* flag follows only its own setter. Assigning IsSpaceAllocEnabled leaves
        /// IsSpaceReservationEnabledSpecified untouched, and the reverse is also true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSpaceReservationEnabledSpecified;
        /// <summary>
        /// Mapped follows the same flag pattern as the is-* members even though its name lacks the
        /// prefix.
        /// </summary>
        private global::System.Nullable<bool> MappedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MappedSpecified;
        private string MultiprotocolTypeField;
        private string NodeField;
        /// <summary>
        /// Online has no Specified flag, unlike the flagged nullables around it. Assigning it never
        /// touches a flag, and only its value is recorded.
        /// </summary>
        private global::System.Nullable<bool> OnlineField;
        private string PathField;
        /// <summary>
        /// Prefix size, suffix size, size and size-used are decimals, so values beyond the long
        /// range still fit; each is flagged separately.
        /// </summary>
        private global::System.Nullable<decimal> PrefixSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixSizeSpecified;
        private string QosPolicyGroupField;
        private string QtreeField;
        /// <summary>
        /// ReadOnly maps to read-only with a flag. The property name does not clash with the C#
        /// readonly keyword, which differs in case.
        /// </summary>
        private global::System.Nullable<bool> ReadOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadOnlySpecified;
        /// <summary>
        /// Serial7Mode maps to serial-7-mode and is a separate string from SerialNumber; neither is
        /// derived from the other.
        /// </summary>
        private string Serial7ModeField;
        private string SerialNumberField;
        private string ShareStateField;
        /// <summary>
        /// Size and SizeUsed are independent decimals; nothing checks that the used value stays at
        /// or below the size.
        /// </summary>
        private global::System.Nullable<decimal> SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private global::System.Nullable<decimal> SizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedSpecified;
        /// <summary>
        /// Staging, like Online, is a nullable bool without a Specified flag. It reads as null when
        /// the reply omits staging, and assigning it raises no flag.
        /// </summary>
        private global::System.Nullable<bool> StagingField;
        /// <summary>
        /// State and ShareState are strings, so any state name is accepted and none is validated
        /// here.
        /// </summary>
        private string StateField;
        private global::System.Nullable<decimal> SuffixSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuffixSizeSpecified;
        /// <summary>
        /// Uuid is kept as a string, not a Guid, so its format is never parsed or checked.
        /// </summary>
        private string UuidField;
        private string VolumeField;
        /// <summary>
        /// Vserver, Volume, Qtree and Path are all separate strings. The path is not built from the
        /// others, so they can disagree.
        /// </summary>
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("alignment")]
        public string Alignment {
            get {
                return this.AlignmentField;
            }
            set {
                this.AlignmentField = value;
            }
        }
        
        /// <summary>
        /// BackingSnapshot and CloneBackingSnapshot are separate strings; setting one leaves the
        /// other unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("backing-snapshot")]
        public string BackingSnapshot {
            get {
                return this.BackingSnapshotField;
            }
            set {
                this.BackingSnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("block-size")]
        public System.Nullable<int> BlockSize {
            get {
                return this.BlockSizeField;
            }
            set {
                this.BlockSizeField = value;
                // Setting the flag here is what makes block-size reach the XML. Assigning null
                // still raises it, and only resetting BlockSizeSpecified to false removes the
                // element.
                this.BlockSizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("class")]
        public string Class {
            get {
                return this.ClassField;
            }
            set {
                this.ClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("clone-backing-snapshot")]
        public string CloneBackingSnapshot {
            get {
                return this.CloneBackingSnapshotField;
            }
            set {
                this.CloneBackingSnapshotField = value;
            }
        }
        
        /// <summary>
        /// Comment is free text; null omits the comment element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("creation-timestamp")]
        public System.Nullable<int> CreationTimestamp {
            get {
                return this.CreationTimestampField;
            }
            set {
                this.CreationTimestampField = value;
                // Because CreationTimestampSpecified is raised here, a record deserialized with
                // creation-timestamp reports true. A hand-built record reports true as soon as the
                // timestamp is assigned.
                this.CreationTimestampSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device-binary-id")]
        public string DeviceBinaryId {
            get {
                return this.DeviceBinaryIdField;
            }
            set {
                this.DeviceBinaryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device-id")]
        public System.Nullable<int> DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
                this.DeviceIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device-text-id")]
        public string DeviceTextId {
            get {
                return this.DeviceTextIdField;
            }
            set {
                this.DeviceTextIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-clone")]
        public System.Nullable<bool> IsClone {
            get {
                return this.IsCloneField;
            }
            set {
                this.IsCloneField = value;
                // Example: a fresh instance with IsClone assigned false writes is-clone as false.
                // An instance where IsClone was never set writes no is-clone element at all.
                this.IsCloneSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-clone-autodelete-enabled")]
        public System.Nullable<bool> IsCloneAutodeleteEnabled {
            get {
                return this.IsCloneAutodeleteEnabledField;
            }
            set {
                this.IsCloneAutodeleteEnabledField = value;
                this.IsCloneAutodeleteEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-inconsistent-import")]
        public System.Nullable<bool> IsInconsistentImport {
            get {
                return this.IsInconsistentImportField;
            }
            set {
                this.IsInconsistentImportField = value;
                // IsInconsistentImport's flag is raised here together with the value, matching the
                // other is-* setters.
                this.IsInconsistentImportSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-restore-inaccessible")]
        public System.Nullable<bool> IsRestoreInaccessible {
            get {
                return this.IsRestoreInaccessibleField;
            }
            set {
                this.IsRestoreInaccessibleField = value;
                this.IsRestoreInaccessibleSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-space-alloc-enabled")]
        public System.Nullable<bool> IsSpaceAllocEnabled {
            get {
                return this.IsSpaceAllocEnabledField;
            }
            set {
                this.IsSpaceAllocEnabledField = value;
                this.IsSpaceAllocEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-space-reservation-enabled")]
        public System.Nullable<bool> IsSpaceReservationEnabled {
            get {
                return this.IsSpaceReservationEnabledField;
            }
            set {
                this.IsSpaceReservationEnabledField = value;
                this.IsSpaceReservationEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mapped")]
        public System.Nullable<bool> Mapped {
            get {
                return this.MappedField;
            }
            set {
                this.MappedField = value;
                this.MappedSpecified = true;
            }
        }
        
        /// <summary>
        /// MultiprotocolType is a string, so any value the reply sends is kept without validation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("multiprotocol-type")]
        public string MultiprotocolType {
            get {
                return this.MultiprotocolTypeField;
            }
            set {
                this.MultiprotocolTypeField = value;
            }
        }
        
        /// <summary>
        /// Node is a plain string with no flag; a null node is left out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("online")]
        public System.Nullable<bool> Online {
            get {
                return this.OnlineField;
            }
            set {
                // No flag is raised here, and that is the only difference from flagged setters
                // such as Mapped's.
                this.OnlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("prefix-size")]
        public System.Nullable<decimal> PrefixSize {
            get {
                return this.PrefixSizeField;
            }
            set {
                this.PrefixSizeField = value;
                this.PrefixSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// QosPolicyGroup is a bare name string; null omits qos-policy-group.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("qos-policy-group")]
        public string QosPolicyGroup {
            get {
                return this.QosPolicyGroupField;
            }
            set {
                this.QosPolicyGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return this.QtreeField;
            }
            set {
                this.QtreeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("read-only")]
        public System.Nullable<bool> ReadOnly {
            get {
                return this.ReadOnlyField;
            }
            set {
                this.ReadOnlyField = value;
                this.ReadOnlySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-7-mode")]
        public string Serial7Mode {
            get {
                return this.Serial7ModeField;
            }
            set {
                this.Serial7ModeField = value;
            }
        }
        
        /// <summary>
        /// SerialNumber is read as text, so its exact characters are preserved.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("share-state")]
        public string ShareState {
            get {
                return this.ShareStateField;
            }
            set {
                this.ShareStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("size")]
        public System.Nullable<decimal> Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                // Example: with Size = 1000 and SizeUsed left unset, size is written as 1000 and
                // size-used is omitted, since only SizeSpecified was raised.
                this.SizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("size-used")]
        public System.Nullable<decimal> SizeUsed {
            get {
                return this.SizeUsedField;
            }
            set {
                this.SizeUsedField = value;
                this.SizeUsedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("staging")]
        public System.Nullable<bool> Staging {
            get {
                return this.StagingField;
            }
            set {
                // Assigning Staging stores the value only; there is no companion flag to raise.
                this.StagingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suffix-size")]
        public System.Nullable<decimal> SuffixSize {
            get {
                return this.SuffixSizeField;
            }
            set {
                this.SuffixSizeField = value;
                // SuffixSize follows the same rule as PrefixSize: once assigned it is specified,
                // even if the value is null.
                this.SuffixSizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
