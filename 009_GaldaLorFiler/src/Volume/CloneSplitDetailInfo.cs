using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
    /// <summary>
    /// Clone split progress detail information
    /// </summary>
    [Serializable()]
    [XmlRoot("clone-split-detail-info")]
    public class CloneSplitDetailInfo: NaSerializable {
        
        /// <summary>
        /// Total number of blocks scanned.
        /// </summary>
        [XmlElement("blocks-scanned")]
        public global::System.Nullable<long> BlocksScanned { get; set; }
        
        /// <summary>
        /// Total number of blocks updated.
        /// </summary>
        [XmlElement("blocks-updated")]
        public global::System.Nullable<long> BlocksUpdated { get; set; }
        
        /// <summary>
        /// 
        /// Completed percentage of inodes.
        /// </summary>
        [XmlElement("inode-percentage-complete")]
        public global::System.Nullable<long> InodePercentageComplete { get; set; }
        
        /// <summary>
        /// 
        /// Number of inodes processed.
        /// </summary>
        [XmlElement("inodes-processed")]
        public global::System.Nullable<long> InodesProcessed { get; set; }
        
        /// <summary>
        /// 
        /// Total number of inodes to be cloned.
        /// </summary>
        [XmlElement("inodes-total")]
        public global::System.Nullable<long> InodesTotal { get; set; }
        
        /// <summary>
        /// 
        /// Name of the volume being cloned
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        
    }
}
