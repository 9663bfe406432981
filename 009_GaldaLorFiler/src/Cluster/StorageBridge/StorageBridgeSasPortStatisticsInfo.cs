namespace GaldaLor.Filer.Cluster.StorageBridge {
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("storage-bridge-sas-port-statistics-info")]
    public partial class StorageBridgeSasPortStatisticsInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<long> PhyDisparityCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyDisparityCountSpecified;
        private global::System.Nullable<long> PhyIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyIndexSpecified;
        private global::System.Nullable<long> PhyInvalidCrcCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyInvalidCrcCountSpecified;
        private global::System.Nullable<long> PhyInvalidDwordCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyInvalidDwordCountSpecified;
        private global::System.Nullable<long> PhyLinkChangedCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyLinkChangedCountSpecified;
        private global::System.Nullable<long> PhyResetCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyResetCountSpecified;
        private global::System.Nullable<long> PhySyncLossesCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhySyncLossesCountSpecified;
        
        /// <summary>
        /// Each counter here is a nullable long. Null means the reply left the counter out, which
        /// is different from a count of zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("phy-disparity-count")]
        public global::System.Nullable<long> PhyDisparityCount {
            get {
                return this.PhyDisparityCountField;
            }
            set {
                this.PhyDisparityCountField = value;
                this.PhyDisparityCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Every setter here raises the matching Specified flag and never lowers it, so assigning
        /// null after a value still leaves the element flagged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("phy-index")]
        public global::System.Nullable<long> PhyIndex {
            get {
                return this.PhyIndexField;
            }
            set {
                this.PhyIndexField = value;
                this.PhyIndexSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-invalid-crc-count")]
        public global::System.Nullable<long> PhyInvalidCrcCount {
            get {
                return this.PhyInvalidCrcCountField;
            }
            set {
                this.PhyInvalidCrcCountField = value;
                this.PhyInvalidCrcCountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-invalid-dword-count")]
        public global::System.Nullable<long> PhyInvalidDwordCount {
            get {
                return this.PhyInvalidDwordCountField;
            }
            set {
                this.PhyInvalidDwordCountField = value;
                this.PhyInvalidDwordCountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-link-changed-count")]
        public global::System.Nullable<long> PhyLinkChangedCount {
            get {
                return this.PhyLinkChangedCountField;
            }
            set {
                this.PhyLinkChangedCountField = value;
                this.PhyLinkChangedCountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-reset-count")]
        public global::System.Nullable<long> PhyResetCount {
            get {
                return this.PhyResetCountField;
            }
            set {
                this.PhyResetCountField = value;
                this.PhyResetCountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("phy-sync-losses-count")]
        public global::System.Nullable<long> PhySyncLossesCount {
            get {
                return this.PhySyncLossesCountField;
            }
            set {
                this.PhySyncLossesCountField = value;
                this.PhySyncLossesCountSpecified = true;
            }
        }
    }
}
