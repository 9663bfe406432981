/*
 * Holds counters and state values as an XML record under <phy-expander-info>, with an optional
 * nested DongleInfo. Counters use int? or long?, while state and identifiers use strings, and
 * every property is a direct field wrapper with no checks. BayNumber, PhyNumber, PowerCycleCount,
 * ReleaseCount and ReserveCount are the only properties with Specified flags, which their setters
 * raise. The long? counters and the string fields have no flag governing their output.
 */
namespace GaldaLor.Filer.Cluster.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("phy-expander-info")]
    public partial class PhyExpanderInfo : GaldaLor.NaSerializable {
        private int? BayNumberField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer uses it to decide whether
        /// &lt;bay-number&gt; is written, and sets it when reading that element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayNumberSpecified;
        /// <summary>
        /// A long? counter with no Specified flag, unlike the int? fields that have one. An unset
        /// value reads as null, not zero.
        /// </summary>
        private long? CrcErrorCountField;
        /// <summary>
        /// Nested DongleInfo under &lt;dongle-data&gt;; null leaves the element out.
        /// </summary>
        private GaldaLor.Filer.Cluster.Ses.DongleInfo DongleDataField;
        private long? InvalidDwordCountField;
        /// <summary>
        /// Link rate is text, not a number, so no unit conversion happens here.
        /// </summary>
        private string LinkRateField;
        private long? LossDwordCountField;
        private long? PathwayTimeoutField;
        private long? PhyChangeCountField;
        private int? PhyNumberField;
        /// <summary>
        /// Same role as BayNumberSpecified, for &lt;phy-number&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhyNumberSpecified;
        /// <summary>
        /// Power status is free text under &lt;phy-power-status&gt;.
        /// </summary>
        private string PhyPowerStatusField;
        private long? PhyResetProblemField;
        /// <summary>
        /// State strings such as PhyState and PortState are stored verbatim; no allowed values are
        /// checked.
        /// </summary>
        private string PhyStateField;
        private string PhyTypeField;
        /// <summary>
        /// Port identifier kept as a string rather than a number.
        /// </summary>
        private string PortIdField;
        private string PortStateField;
        /// <summary>
        /// PowerCycleCount, ReleaseCount and ReserveCount are int?, narrower than the long? error
        /// counters, and each has its own Specified flag.
        /// </summary>
        private int? PowerCycleCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerCycleCountSpecified;
        private int? ReleaseCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReleaseCountSpecified;
        private int? ReserveCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReserveCountSpecified;
        private long? RunningDisparityCountField;
        
        /// <summary>
        /// Maps to &lt;bay-number&gt;. Because the type is int?, a value beyond the int range fails
        /// during XML reading rather than here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("bay-number")]
        public int? BayNumber {
            get {
                return BayNumberField;
            }
            set {
                BayNumberField = value;
                // Raised on every set, null included, so a null BayNumber still counts as
                // specified.
                BayNumberSpecified = true;
            }
        }
        
        /// <summary>
        /// Stored exactly as given, with no lower or upper bound enforced. Text outside the long
        /// range fails during XML reading rather than here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("crc-error-count")]
        public long? CrcErrorCount {
            get {
                return CrcErrorCountField;
            }
            set {
                CrcErrorCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dongle-data")]
        public GaldaLor.Filer.Cluster.Ses.DongleInfo DongleData {
            get {
                return DongleDataField;
            }
            set {
                DongleDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("invalid-dword-count")]
        public long? InvalidDwordCount {
            get {
                return InvalidDwordCountField;
            }
            set {
                InvalidDwordCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("link-rate")]
        public string LinkRate {
            get {
                return LinkRateField;
            }
            set {
                LinkRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("loss-dword-count")]
        public long? LossDwordCount {
            get {
                return LossDwordCountField;
            }
            set {
                LossDwordCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pathway-timeout")]
        public long? PathwayTimeout {
            get {
                return PathwayTimeoutField;
            }
            set {
                PathwayTimeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-change-count")]
        public long? PhyChangeCount {
            get {
                return PhyChangeCountField;
            }
            set {
                PhyChangeCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-number")]
        public int? PhyNumber {
            get {
                return PhyNumberField;
            }
            set {
                PhyNumberField = value;
                // Same rule as BayNumber: any assignment marks <phy-number> as present.
                PhyNumberSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-power-status")]
        public string PhyPowerStatus {
            get {
                return PhyPowerStatusField;
            }
            set {
                PhyPowerStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-reset-problem")]
        public long? PhyResetProblem {
            get {
                return PhyResetProblemField;
            }
            set {
                PhyResetProblemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-state")]
        public string PhyState {
            get {
                return PhyStateField;
            }
            set {
                PhyStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("phy-type")]
        public string PhyType {
            get {
                return PhyTypeField;
            }
            set {
                PhyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-id")]
        public string PortId {
            get {
                return PortIdField;
            }
            set {
                PortIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port-state")]
        public string PortState {
            get {
                return PortStateField;
            }
            set {
                PortStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("power-cycle-count")]
        public int? PowerCycleCount {
            get {
                return PowerCycleCountField;
            }
            set {
                PowerCycleCountField = value;
                // Raised even when null is assigned.
                PowerCycleCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("release-count")]
        public int? ReleaseCount {
            get {
                return ReleaseCountField;
            }
            set {
                ReleaseCountField = value;
                // Raised even when null is assigned.
                ReleaseCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reserve-count")]
        public int? ReserveCount {
            get {
                return ReserveCountField;
            }
            set {
                ReserveCountField = value;
                // Raised even when null is assigned.
                ReserveCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The final counter; like CrcErrorCount, it has no Specified flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("running-disparity-count")]
        public long? RunningDisparityCount {
            get {
                return RunningDisparityCountField;
            }
            set {
                RunningDisparityCountField = value;
            }
        }
    }
}
