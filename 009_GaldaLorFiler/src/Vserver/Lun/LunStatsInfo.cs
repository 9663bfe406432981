namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    /// <summary>
    /// The statistics for a LUN
    /// </summary>
    [XmlRoot("lun-stats-info")]
    public partial class LunStatsInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlockSizeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadBlocksSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WriteBlocksSpecified;
        /// <summary>
        /// This one type fills three roles: a returned record, the query template, and the
        /// desired-attributes mask in LunStatsGetIter.
        /// </summary>
        private System.Nullable<long> BlockSizeField;
        
        /// <summary>
        /// Counters use decimal so that values above long.MaxValue, up to the full unsigned 64-bit
        /// range, fit without overflow.
        /// </summary>
        private System.Nullable<decimal> OtherOpsField;
        
        private string PathField;
        
        private System.Nullable<decimal> ReadBlocksField;
        
        private System.Nullable<decimal> ReadOpsField;
        
        private System.Nullable<decimal> ScsiErrorsField;
        
        private string VserverField;
        
        private System.Nullable<decimal> WriteBlocksField;
        
        private System.Nullable<decimal> WriteOpsField;
        
        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public LunStatsInfo() {
        }
        
        /// <summary>
        /// Returns the block size of the LUN in bytes.
        /// </summary>
        [XmlElement("block-size")]
        public System.Nullable<long> BlockSize {
            get {
                return this.BlockSizeField;
            }
            set {
                this.BlockSizeField = value;
                // Only BlockSize, ReadBlocks and WriteBlocks set a Specified flag when assigned.
                // XmlSerializer uses those flags to decide whether to write these elements.
                this.BlockSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Returns the number of other operations for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("other-ops")]
        public System.Nullable<decimal> OtherOps {
            get {
                return this.OtherOpsField;
            }
            set {
                // These counters run cumulatively from LUN creation, so a rate needs two samples.
                // For example, 1000 ops and then 1600 ops taken ten seconds apart give 60 ops per
                // second.
                this.OtherOpsField = value;
            }
        }
        
        /// <summary>
        /// Returns the path of the LUN.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Returns the number of blocks read for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("read-blocks")]
        public System.Nullable<decimal> ReadBlocks {
            get {
                return this.ReadBlocksField;
            }
            set {
                this.ReadBlocksField = value;
                // With a BlockSize of 512, a ReadBlocks value of 2048 means 2048 × 512 = 1,048,576
                // bytes read since creation.
                this.ReadBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Returns the number of read operations for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("read-ops")]
        public System.Nullable<decimal> ReadOps {
            get {
                return this.ReadOpsField;
            }
            set {
                this.ReadOpsField = value;
            }
        }
        
        /// <summary>
        /// Returns the number of SCSI errors for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("scsi-errors")]
        public System.Nullable<decimal> ScsiErrors {
            get {
                return this.ScsiErrorsField;
            }
            set {
                this.ScsiErrorsField = value;
            }
        }
        
        /// <summary>
        /// Returns the Vserver of the LUN.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
        
        /// <summary>
        /// Returns the number of blocks written for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("write-blocks")]
        public System.Nullable<decimal> WriteBlocks {
            get {
                return this.WriteBlocksField;
            }
            set {
                this.WriteBlocksField = value;
                this.WriteBlocksSpecified = true;
            }
        }
        
        /// <summary>
        /// Returns the number of write operations for this LUN since creation. This counter maintains cumulative counts over the life of the LUN.
        /// </summary>
        [XmlElement("write-ops")]
        public System.Nullable<decimal> WriteOps {
            get {
                return this.WriteOpsField;
            }
            set {
                this.WriteOpsField = value;
            }
        }
    }
}
