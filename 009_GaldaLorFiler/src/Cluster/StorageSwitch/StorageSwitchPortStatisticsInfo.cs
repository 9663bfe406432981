/*
 * Carries traffic and error counters for one storage switch port, identified by Name, as the
 * storage-switch-port-statistics-info XML element. Every counter is a nullable long with a
 * matching XmlIgnore Specified flag, which its property setter raises. XmlSerializer reads that
 * flag to decide whether the element appears, so unreported counters stay absent rather than
 * showing as zero.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Information about a storage switch port's
    ///             statistics.
    /// </summary>
    [XmlRoot("storage-switch-port-statistics-info")]
    public partial class StorageSwitchPortStatisticsInfo : NaSerializable {
        /// <summary>
        /// Counters are raw totals, and no rate or ratio is computed here. Any derived figure is
        /// the caller's arithmetic; for example, 5 frame errors against 1,000,000 received frames
        /// is 0.0005 percent.
        /// </summary>
        private long? FrameErrorCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FrameErrorCountSpecified;
        /// <summary>
        /// Name has no Specified flag because it is a string, and a null value is enough for the
        /// serializer to omit it.
        /// </summary>
        private string NameField;
        private long? RxFramesCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RxFramesCountSpecified;
        /// <summary>
        /// Octet counts are longs, so byte totals beyond the 32-bit range fit without overflow.
        /// </summary>
        private long? RxOctetsCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RxOctetsCountSpecified;
        private long? TxFramesCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TxFramesCountSpecified;
        private long? TxOctetsCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TxOctetsCountSpecified;
        /// <summary>
        /// Number of frame errors
        /// </summary>
        [XmlElement("frame-error-count")]
        public long? FrameErrorCount {
            get {
                return this.FrameErrorCountField;
            }
            set {
                // Because the setter raises the flag, assigning zero still marks the counter as
                // reported and a zero is serialized. A counter that is never assigned stays
                // unwritten.
                this.FrameErrorCountField = value;
                this.FrameErrorCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of the switch port
        /// </summary>
        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <summary>
        /// Number of received frames
        /// </summary>
        [XmlElement("rx-frames-count")]
        public long? RxFramesCount {
            get {
                return this.RxFramesCountField;
            }
            set {
                this.RxFramesCountField = value;
                this.RxFramesCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of received octets
        /// </summary>
        [XmlElement("rx-octets-count")]
        public long? RxOctetsCount {
            get {
                return this.RxOctetsCountField;
            }
            set {
                this.RxOctetsCountField = value;
                this.RxOctetsCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of transmitted frames
        /// </summary>
        [XmlElement("tx-frames-count")]
        public long? TxFramesCount {
            get {
                return this.TxFramesCountField;
            }
            set {
                this.TxFramesCountField = value;
                this.TxFramesCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of transmitted octets
        /// </summary>
        [XmlElement("tx-octets-count")]
        public long? TxOctetsCount {
            get {
                return this.TxOctetsCountField;
            }
            set {
                this.TxOctetsCountField = value;
                this.TxOctetsCountSpecified = true;
            }
        }
    }
}
