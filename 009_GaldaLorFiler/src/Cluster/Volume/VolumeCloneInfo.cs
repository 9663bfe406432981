/*
 * Maps one clone record to and from the volume-clone-info element, with one property per child
 * element. Strings are written only when non-null. Each nullable numeric or boolean member is
 * paired with an XmlIgnore flag named after it with a Specified suffix. XmlSerializer writes that
 * element only while the flag is true, and each setter raises its flag on assignment. A freshly
 * built instance therefore serializes none of these members, and a member set once stays in the
 * output until its flag is cleared by hand.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-clone-info")]
    public partial class VolumeCloneInfo : NaSerializable {
        private string AggregateField;
        /// <summary>
        /// Counters and sizes use decimal?, whose range reaches past that of long, so very large
        /// counts parse without overflow. XmlSerializer writes them as plain invariant text, for
        /// example 1073741824, with no culture grouping.
        /// </summary>
        private decimal? BlocksScannedField;
        /// <summary>
        /// Each Specified flag starts false. XmlSerializer assigns through the property, so reading
        /// an element also runs the setter and raises the flag. After a read, the flag therefore
        /// shows whether the reply carried that value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksScannedSpecified;
        private decimal? BlocksUpdatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksUpdatedSpecified;
        private decimal? DsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        /// <summary>
        /// inode-percentage-complete is held as decimal?, so a fractional value such as 42.5
        /// survives a round trip without rounding.
        /// </summary>
        private decimal? InodePercentageCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodePercentageCompleteSpecified;
        private decimal? InodesProcessedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesProcessedSpecified;
        private decimal? InodesTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesTotalSpecified;
        /// <summary>
        /// A bool? with its own flag, so "false" and "not specified" stay distinct states, unlike a
        /// plain bool, which would always be written.
        /// </summary>
        private bool? JunctionActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JunctionActiveSpecified;
        private string JunctionPathField;
        private decimal? MsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MsidSpecified;
        /// <summary>
        /// ParentSnapshot and ParentVolume are plain strings with no flag; a null value simply
        /// leaves the element out.
        /// </summary>
        private string ParentSnapshotField;
        private string ParentVolumeField;
        private string QosPolicyGroupNameField;
        private decimal? SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        private bool? SpaceGuaranteeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceGuaranteeEnabledSpecified;
        private string SpaceReserveField;
        /// <summary>
        /// split-estimate is the only counter typed as long?; text above 9223372036854775807 fails
        /// to parse instead of being clamped.
        /// </summary>
        private long? SplitEstimateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SplitEstimateSpecified;
        private string StateField;
        private decimal? UsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedSpecified;
        /// <summary>
        /// Volume, VolumeType and Vserver are plain strings, and absent elements leave them null on
        /// read, so check them before use.
        /// </summary>
        private string VolumeField;
        private string VolumeTypeField;
        private string VserverField;
        [XmlElement("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        [XmlElement("blocks-scanned")]
        public decimal? BlocksScanned {
            get {
                return this.BlocksScannedField;
            }
            set {
                this.BlocksScannedField = value;
                // Because the flag is raised inside the setter, any assignment opts the element
                // into output, null included. Setting BlocksScanned = null leaves
                // BlocksScannedSpecified true.
                this.BlocksScannedSpecified = true;
            }
        }
        
        [XmlElement("blocks-updated")]
        public decimal? BlocksUpdated {
            get {
                return this.BlocksUpdatedField;
            }
            set {
                this.BlocksUpdatedField = value;
                this.BlocksUpdatedSpecified = true;
            }
        }
        
        [XmlElement("dsid")]
        public decimal? Dsid {
            get {
                return this.DsidField;
            }
            set {
                this.DsidField = value;
                this.DsidSpecified = true;
            }
        }
        
        [XmlElement("inode-percentage-complete")]
        public decimal? InodePercentageComplete {
            get {
                return this.InodePercentageCompleteField;
            }
            set {
                this.InodePercentageCompleteField = value;
                this.InodePercentageCompleteSpecified = true;
            }
        }
        
        [XmlElement("inodes-processed")]
        public decimal? InodesProcessed {
            get {
                return this.InodesProcessedField;
            }
            set {
                this.InodesProcessedField = value;
                this.InodesProcessedSpecified = true;
            }
        }
        
        [XmlElement("inodes-total")]
        public decimal? InodesTotal {
            get {
                return this.InodesTotalField;
            }
            set {
                this.InodesTotalField = value;
                this.InodesTotalSpecified = true;
            }
        }
        
        [XmlElement("junction-active")]
        public bool? JunctionActive {
            get {
                return this.JunctionActiveField;
            }
            set {
                this.JunctionActiveField = value;
                // JunctionActive = false still writes junction-active with false, because the flag
                // controls output, not the value.
                this.JunctionActiveSpecified = true;
            }
        }
        
        [XmlElement("junction-path")]
        public string JunctionPath {
            get {
                return this.JunctionPathField;
            }
            set {
                this.JunctionPathField = value;
            }
        }
        
        [XmlElement("msid")]
        public decimal? Msid {
            get {
                return this.MsidField;
            }
            set {
                this.MsidField = value;
                this.MsidSpecified = true;
            }
        }
        
        [XmlElement("parent-snapshot")]
        public string ParentSnapshot {
            get {
                return this.ParentSnapshotField;
            }
            set {
                this.ParentSnapshotField = value;
            }
        }
        
        [XmlElement("parent-volume")]
        public string ParentVolume {
            get {
                return this.ParentVolumeField;
            }
            set {
                this.ParentVolumeField = value;
            }
        }
        
        [XmlElement("qos-policy-group-name")]
        public string QosPolicyGroupName {
            get {
                return this.QosPolicyGroupNameField;
            }
            set {
                this.QosPolicyGroupNameField = value;
            }
        }
        
        [XmlElement("size")]
        public decimal? Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                // Size is decimal? like the other counters, so a value such as 10737418240 is
                // carried exactly.
                this.SizeSpecified = true;
            }
        }
        
        [XmlElement("space-guarantee-enabled")]
        public bool? SpaceGuaranteeEnabled {
            get {
                return this.SpaceGuaranteeEnabledField;
            }
            set {
                this.SpaceGuaranteeEnabledField = value;
                this.SpaceGuaranteeEnabledSpecified = true;
            }
        }
        
        [XmlElement("space-reserve")]
        public string SpaceReserve {
            get {
                return this.SpaceReserveField;
            }
            set {
                this.SpaceReserveField = value;
            }
        }
        
        [XmlElement("split-estimate")]
        public long? SplitEstimate {
            get {
                return this.SplitEstimateField;
            }
            set {
                this.SplitEstimateField = value;
                this.SplitEstimateSpecified = true;
            }
        }
        
        [XmlElement("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [XmlElement("used")]
        public decimal? Used {
            get {
                return this.UsedField;
            }
            set {
                this.UsedField = value;
                // As with the other flagged members, clearing UsedSpecified after assignment is
                // the only way to keep used out of the XML once it has been set.
                this.UsedSpecified = true;
            }
        }
        
        [XmlElement("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
        
        [XmlElement("volume-type")]
        public string VolumeType {
            get {
                return this.VolumeTypeField;
            }
            set {
                this.VolumeTypeField = value;
            }
        }
        
        [XmlElement("vserver")]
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
