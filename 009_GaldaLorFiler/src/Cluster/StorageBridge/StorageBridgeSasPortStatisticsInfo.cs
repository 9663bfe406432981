/*
 * Maps a <storage-bridge-sas-port-statistics-info> element to seven nullable long values, one of
 * them a phy index and the rest counters. Each one has a Specified flag that its setter raises,
 * and XmlSerializer writes an element only when that flag is true.
 */
namespace GaldaLor.Filer.Cluster.StorageBridge {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-bridge-sas-port-statistics-info")]
    public partial class StorageBridgeSasPortStatisticsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// A nullable long, so a counter far beyond the int range still fits. A reply without
        /// &lt;phy-disparity-count&gt; leaves it null.
        /// </summary>
        private global::System.Nullable<long> PhyDisparityCountField;
        /// <summary>
        /// False on a new object. Reading the element or assigning the property raises it, and
        /// nothing in this class lowers it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyDisparityCountSpecified;
        /// <summary>
        /// This is an index rather than a count, yet it is handled the same way, with its own flag
        /// below.
        /// </summary>
        private global::System.Nullable<long> PhyIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyIndexSpecified;
        /// <summary>
        /// Stays null when &lt;phy-invalid-crc-count&gt; is missing, which keeps an absent value
        /// apart from a real 0.
        /// </summary>
        private global::System.Nullable<long> PhyInvalidCrcCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyInvalidCrcCountSpecified;
        /// <summary>
        /// Follows the same pattern as the other counters: a nullable long plus a Specified flag.
        /// </summary>
        private global::System.Nullable<long> PhyInvalidDwordCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyInvalidDwordCountSpecified;
        private global::System.Nullable<long> PhyLinkChangedCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyLinkChangedCountSpecified;
        /// <summary>
        /// The reset counter is held as a nullable long. An absent element leaves it null.
        /// </summary>
        private global::System.Nullable<long> PhyResetCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyResetCountSpecified;
        /// <summary>
        /// The sync-loss counter, paired with PhySyncLossesCountSpecified like the rest.
        /// </summary>
        private global::System.Nullable<long> PhySyncLossesCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhySyncLossesCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("phy-disparity-count")]
        public System.Nullable<long> PhyDisparityCount {
            get {
                return this.PhyDisparityCountField;
            }
            set {
                this.PhyDisparityCountField = value;
                this.PhyDisparityCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-index")]
        public System.Nullable<long> PhyIndex {
            get {
                return this.PhyIndexField;
            }
            set {
                this.PhyIndexField = value;
                // PhyIndex = 4 stores 4 and raises PhyIndexSpecified, so <phy-index>4</phy-index>
                // is written.
                this.PhyIndexSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-invalid-crc-count")]
        public System.Nullable<long> PhyInvalidCrcCount {
            get {
                return this.PhyInvalidCrcCountField;
            }
            set {
                this.PhyInvalidCrcCountField = value;
                this.PhyInvalidCrcCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-invalid-dword-count")]
        public System.Nullable<long> PhyInvalidDwordCount {
            get {
                return this.PhyInvalidDwordCountField;
            }
            set {
                this.PhyInvalidDwordCountField = value;
                this.PhyInvalidDwordCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-link-changed-count")]
        public System.Nullable<long> PhyLinkChangedCount {
            get {
                return this.PhyLinkChangedCountField;
            }
            set {
                this.PhyLinkChangedCountField = value;
                // Raised on every assignment, null included. Only setting
                // PhyLinkChangedCountSpecified to false by hand takes the element out again.
                this.PhyLinkChangedCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-reset-count")]
        public System.Nullable<long> PhyResetCount {
            get {
                return this.PhyResetCountField;
            }
            set {
                this.PhyResetCountField = value;
                this.PhyResetCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-sync-losses-count")]
        public System.Nullable<long> PhySyncLossesCount {
            get {
                return this.PhySyncLossesCountField;
            }
            set {
                // Each assignment here stores the value first and then raises
                // PhySyncLossesCountSpecified.
                this.PhySyncLossesCountField = value;
                this.PhySyncLossesCountSpecified = true;
            }
        }
    }
}
