using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Volume {
    using System = global::System;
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
        public System.Nullable<long> BlocksScanned { get; set; }
        
        /// <summary>
        /// Total number of blocks updated.
        /// </summary>
        [XmlElement("blocks-updated")]
        public System.Nullable<long> BlocksUpdated { get; set; }
        
        /// <summary>
        /// 
        /// Completed percentage of inodes.
        /// </summary>
        [XmlElement("inode-percentage-complete")]
        public System.Nullable<long> InodePercentageComplete { get; set; }
        
        /// <summary>
        /// 
        /// Number of inodes processed.
        /// </summary>
        [XmlElement("inodes-processed")]
        public System.Nullable<long> InodesProcessed { get; set; }
        
        /// <summary>
        /// 
        /// Total number of inodes to be cloned.
        /// </summary>
        [XmlElement("inodes-total")]
        public System.Nullable<long> InodesTotal { get; set; }
        
        /// <summary>
        /// 
        /// Name of the volume being cloned
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        
    }
}
