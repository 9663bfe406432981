/*
 * Maps a volume-clone-info element to an object for XmlSerializer, one property per child element.
 * Names such as aggregate, volume, vserver and parent-volume are strings; counts and sizes such as
 * blocks-scanned, inodes-total, size and used are nullable decimals; split-estimate is a nullable
 * long; and there are two nullable flags. Every nullable value-type property is paired with a
 * public XxxSpecified field that its setter sets to true and that the serializer reads to decide
 * whether to write the element. String properties have no such flag and rely on null to mean
 * absent.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-clone-info")]
    public partial class VolumeCloneInfo : NaSerializable {
        private string AggregateField;
        /// <summary>
        /// Decimal rather than long, so counts up to about 7.9e28 fit exactly; a reply value of
        /// 18446744073709551616, beyond long's range, still parses.
        /// </summary>
        private decimal? BlocksScannedField;
        /// <summary>
        /// Starts false, so a freshly built object writes no blocks-scanned element; reading one
        /// from XML sets it, both through the serializer and through the setter below.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksScannedSpecified;
        private decimal? BlocksUpdatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksUpdatedSpecified;
        private decimal? DsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        /// <summary>
        /// Also a decimal, so a percentage with a fractional part such as 42.5 keeps its digits;
        /// the type sets no 0 to 100 range.
        /// </summary>
        private decimal? InodePercentageCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodePercentageCompleteSpecified;
        private decimal? InodesProcessedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesProcessedSpecified;
        private decimal? InodesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesTotalSpecified;
        /// <summary>
        /// Three states: null when never set or absent, otherwise true or false;
        /// JunctionActiveSpecified separately tracks whether it should be written.
        /// </summary>
        private bool? JunctionActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JunctionActiveSpecified;
        private string JunctionPathField;
        private decimal? MsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MsidSpecified;
        /// <summary>
        /// Parent links are held only as name strings, not as references to other objects, and
        /// nothing checks that they name anything.
        /// </summary>
        private string ParentSnapshotField;
        private string ParentVolumeField;
        private string QosPolicyGroupNameField;
        private decimal? SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private bool? SpaceGuaranteeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceGuaranteeEnabledSpecified;
        /// <summary>
        /// Kept separately from SpaceGuaranteeEnabled; the two are bound to different elements, and
        /// nothing here keeps them consistent.
        /// </summary>
        private string SpaceReserveField;
        /// <summary>
        /// The one count in this type held as long rather than decimal, so a split-estimate above
        /// 9223372036854775807 fails to deserialize instead of being kept.
        /// </summary>
        private long? SplitEstimateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SplitEstimateSpecified;
        /// <summary>
        /// Free-form string; any text in the state element is accepted as is, since no enum is
        /// declared for it.
        /// </summary>
        private string StateField;
        /// <summary>
        /// Used and Size are independent fields; nothing here keeps Used at or below Size or
        /// derives one from the other.
        /// </summary>
        private decimal? UsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedSpecified;
        private string VolumeField;
        private string VolumeTypeField;
        private string VserverField;
        [XmlElement("aggregate")]
        public string Aggregate {
            get {
                return AggregateField;
            }
            set {
                AggregateField = value;
            }
        }
        [XmlElement("blocks-scanned")]
        public decimal? BlocksScanned {
            get {
                return BlocksScannedField;
            }
            set {
                BlocksScannedField = value;
                // Set after the value, so any assignment, including null, marks the element as
                // present; to drop it again a caller must reset BlocksScannedSpecified to false.
                BlocksScannedSpecified = true;
            }
        }
        [XmlElement("blocks-updated")]
        public decimal? BlocksUpdated {
            get {
                return BlocksUpdatedField;
            }
            set {
                BlocksUpdatedField = value;
                BlocksUpdatedSpecified = true;
            }
        }
        [XmlElement("dsid")]
        public decimal? Dsid {
            get {
                return DsidField;
            }
            set {
                DsidField = value;
                DsidSpecified = true;
            }
        }
        [XmlElement("inode-percentage-complete")]
        public decimal? InodePercentageComplete {
            get {
                return InodePercentageCompleteField;
            }
            set {
                InodePercentageCompleteField = value;
                InodePercentageCompleteSpecified = true;
            }
        }
        [XmlElement("inodes-processed")]
        public decimal? InodesProcessed {
            get {
                return InodesProcessedField;
            }
            set {
                InodesProcessedField = value;
                InodesProcessedSpecified = true;
            }
        }
        [XmlElement("inodes-total")]
        public decimal? InodesTotal {
            get {
                return InodesTotalField;
            }
            set {
                InodesTotalField = value;
                InodesTotalSpecified = true;
            }
        }
        [XmlElement("junction-active")]
        public bool? JunctionActive {
            get {
                return JunctionActiveField;
            }
            set {
                JunctionActiveField = value;
                JunctionActiveSpecified = true;
            }
        }
        [XmlElement("junction-path")]
        public string JunctionPath {
            get {
                return JunctionPathField;
            }
            set {
                JunctionPathField = value;
            }
        }
        /// <summary>
        /// Like Dsid, this identifier is a decimal, so two values compare by numeric value: 5 and
        /// 5.00 are equal.
        /// </summary>
        [XmlElement("msid")]
        public decimal? Msid {
            get {
                return MsidField;
            }
            set {
                MsidField = value;
                MsidSpecified = true;
            }
        }
        [XmlElement("parent-snapshot")]
        public string ParentSnapshot {
            get {
                return ParentSnapshotField;
            }
            set {
                ParentSnapshotField = value;
            }
        }
        [XmlElement("parent-volume")]
        public string ParentVolume {
            get {
                return ParentVolumeField;
            }
            set {
                ParentVolumeField = value;
            }
        }
        [XmlElement("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return QosPolicyGroupNameField;
            }
            set {
                QosPolicyGroupNameField = value;
            }
        }
        /// <summary>
        /// A size of 0 is a real value distinct from null: assigning 0 sets SizeSpecified and
        /// writes a size element of 0.
        /// </summary>
        [XmlElement("size")]
        public decimal? Size {
            get {
                return SizeField;
            }
            set {
                SizeField = value;
                SizeSpecified = true;
            }
        }
        [XmlElement("space-guarantee-enabled")]
        public bool? SpaceGuaranteeEnabled {
            get {
                return SpaceGuaranteeEnabledField;
            }
            set {
                SpaceGuaranteeEnabledField = value;
                SpaceGuaranteeEnabledSpecified = true;
            }
        }
        [XmlElement("space-reserve")]
        public string SpaceReserve {
            get {
                return SpaceReserveField;
            }
            set {
                SpaceReserveField = value;
            }
        }
        [XmlElement("split-estimate")]
        public long? SplitEstimate {
            get {
                return SplitEstimateField;
            }
            set {
                SplitEstimateField = value;
                SplitEstimateSpecified = true;
            }
        }
        [XmlElement("state")]
        public string State {
            get {
                return StateField;
            }
            set {
                StateField = value;
            }
        }
        [XmlElement("used")]
        public decimal? Used {
            get {
                return UsedField;
            }
            set {
                UsedField = value;
                UsedSpecified = true;
            }
        }
        [XmlElement("volume")]
        public string Volume {
            get {
                return VolumeField;
            }
            set {
                VolumeField = value;
            }
        }
        [XmlElement("volume-type")]
        public string VolumeType {
            get {
                return VolumeTypeField;
            }
            set {
                VolumeTypeField = value;
            }
        }
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
