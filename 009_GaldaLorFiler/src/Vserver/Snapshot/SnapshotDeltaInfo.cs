using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-delta-info")]
    public partial class SnapshotDeltaInfo : NaApi<SnapshotDeltaInfoResult>
    {
        private string Snapshot1Field;
        private string Snapshot2Field;
        private string VolumeField;
        /// <summary>
        /// Name of the 1st snapshot from oldest. Should not
        /// </summary>
        [XmlElement("snapshot1")]
        
        
        public string Snapshot1 {
            // Snapshot1 and Snapshot2 are sent as given. This class does not check which one is
            // older or that they differ.
            get {
                return this.Snapshot1Field;
            }
            set {
                this.Snapshot1Field = value;
            }
        }
        
        /// <summary>
        /// Name of the 2nd snapshot from oldest. Should not
        /// </summary>
        [XmlElement("snapshot2")]
        
        
        public string Snapshot2 {
            get {
                return this.Snapshot2Field;
            }
            set {
                this.Snapshot2Field = value;
            }
        }
        
        /// <summary>
        /// The name of the volume in the 'snapshot1' to com
        /// </summary>
        [XmlElement("volume")]
        
        
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    [XmlRoot("results")]
    
    
    public partial class SnapshotDeltaInfoResult : ApiResult
    {
        private global::System.Nullable<long> ConsumedSizeField;
        private global::System.Nullable<long> ElapsedTimeField;
        /// <summary>
        /// Accumulation of intermediary changes that consum
        /// </summary>
        [XmlElement("consumed-size")]
        
        
        public global::System.Nullable<long> ConsumedSize {
            // Result members set no Specified flag. A null ConsumedSize means the reply had no
            // consumed-size element, not a size of zero.
            get {
                return this.ConsumedSizeField;
            }
            set {
                this.ConsumedSizeField = value;
            }
        }
        
        /// <summary>
        /// Time to complete the snapshot-delta-info operati
        /// </summary>
        [XmlElement("elapsed-time")]
        
        
        public global::System.Nullable<long> ElapsedTime {
            // No unit is attached to ElapsedTime in this type, so callers must know it from the
            // API contract.
            get {
                return this.ElapsedTimeField;
            }
            set {
                this.ElapsedTimeField = value;
            }
        }
    }
}
