/*
 * Holds the state of one LUN import as a record that XmlSerializer maps to and from a
 * lun-import-info element. Identity and status fields, such as path, vserver, nodes, foreign disk,
 * failure reason and QoS group, are strings written only when non-null. The block counts and
 * PercentComplete are nullable, each with a public Specified field that gates its element and is
 * set by the property setter. CurrentThroughput, EstimatedRemainingDuration and MaxThroughputLimit
 * are plain value types with no such flag. They are always written, and they read back as zero
 * when their element is missing.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Information about a LUN import.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("lun-import-info")]
    public partial class LunImportInfo : GaldaLor.NaSerializable {
        private string AdministrativeStatusField;
        /// <summary>
        /// Block counts use nullable decimal, so counts beyond the range of long still fit. Null
        /// with ComparedBlocksSpecified false means no count is sent, or none was read.
        /// </summary>
        private global::System.Nullable<decimal> ComparedBlocksField;
        /// <summary>
        /// XmlSerializer sets this to true when it reads a compared-blocks element, so after
        /// deserialization it tells an absent count from a reported one.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ComparedBlocksSpecified;
        /// <summary>
        /// No Specified pair and not nullable: a new object writes current-throughput as 0, and a
        /// reply lacking the element also leaves 0, which looks the same as a reported 0.
        /// </summary>
        private decimal CurrentThroughputField;
        /// <summary>
        /// Same as CurrentThroughput: the long defaults to 0, so an absent duration and a zero
        /// duration cannot be told apart.
        /// </summary>
        private long EstimatedRemainingDurationField;
        private string FailureReasonField;
        private string ForeignDiskField;
        private string ImportCurrentNodeField;
        private string ImportHomeNodeField;
        private global::System.Nullable<decimal> ImportedBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ImportedBlocksSpecified;
        /// <summary>
        /// Also always serialized; set it before sending if 0 is not the intended value.
        /// </summary>
        private decimal MaxThroughputLimitField;
        private string OperationInProgressField;
        private string OperationalStatusField;
        private string PathField;
        /// <summary>
        /// The class does no range check, so a value such as 150 is stored and written unchanged.
        /// </summary>
        private global::System.Nullable<long> PercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;
        private string QosPolicyGroupField;
        private global::System.Nullable<decimal> TotalBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalBlocksSpecified;
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("administrative-status")]
        public string AdministrativeStatus {
            get {
                return this.AdministrativeStatusField;
            }
            set {
                this.AdministrativeStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("compared-blocks")]
        public System.Nullable<decimal> ComparedBlocks {
            get {
                return this.ComparedBlocksField;
            }
            set {
                this.ComparedBlocksField = value;
                // Assigning ComparedBlocks, even to null, turns on the flag; clear
                // ComparedBlocksSpecified directly to stop the element from being written.
                this.ComparedBlocksSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("current-throughput")]
        public decimal CurrentThroughput {
            get {
                return this.CurrentThroughputField;
            }
            set {
                this.CurrentThroughputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("estimated-remaining-duration")]
        public long EstimatedRemainingDuration {
            get {
                return this.EstimatedRemainingDurationField;
            }
            set {
                this.EstimatedRemainingDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("failure-reason")]
        public string FailureReason {
            get {
                return this.FailureReasonField;
            }
            set {
                this.FailureReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("foreign-disk")]
        public string ForeignDisk {
            get {
                return this.ForeignDiskField;
            }
            set {
                this.ForeignDiskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("import-current-node")]
        public string ImportCurrentNode {
            get {
                return this.ImportCurrentNodeField;
            }
            set {
                this.ImportCurrentNodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("import-home-node")]
        public string ImportHomeNode {
            get {
                return this.ImportHomeNodeField;
            }
            set {
                this.ImportHomeNodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("imported-blocks")]
        public System.Nullable<decimal> ImportedBlocks {
            get {
                return this.ImportedBlocksField;
            }
            set {
                this.ImportedBlocksField = value;
                this.ImportedBlocksSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-throughput-limit")]
        public decimal MaxThroughputLimit {
            get {
                return this.MaxThroughputLimitField;
            }
            set {
                this.MaxThroughputLimitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("operation-in-progress")]
        public string OperationInProgress {
            get {
                return this.OperationInProgressField;
            }
            set {
                this.OperationInProgressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("operational-status")]
        public string OperationalStatus {
            get {
                return this.OperationalStatusField;
            }
            set {
                this.OperationalStatusField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("percent-complete")]
        public System.Nullable<long> PercentComplete {
            get {
                return this.PercentCompleteField;
            }
            set {
                this.PercentCompleteField = value;
                // PercentComplete = 40 sets the value to 40 and PercentCompleteSpecified to true,
                // producing a percent-complete element holding 40.
                this.PercentCompleteSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("qos-policy-group")]
        public string QosPolicyGroup {
            get {
                return this.QosPolicyGroupField;
            }
            set {
                this.QosPolicyGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total-blocks")]
        public System.Nullable<decimal> TotalBlocks {
            get {
                return this.TotalBlocksField;
            }
            set {
                this.TotalBlocksField = value;
                // TotalBlocks follows the same rule. ImportedBlocks, ComparedBlocks, TotalBlocks
                // and PercentComplete are stored separately, and nothing here derives one from
                // another.
                this.TotalBlocksSpecified = true;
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
