/*
 * Reports scrub status for one RAID group as a scrub-detail-info element, with XmlSerializer
 * mapping each child element to a property. Two of the nullable numbers pair with Specified flags
 * that decide whether they are written.
 */
namespace GaldaLor.Filer.Volume {
    
    /// <summary>
    /// Scrub details for a WAFL RAID group.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("scrub-detail-info")]
    public partial class ScrubDetailInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// No Specified flag is declared, so whether is-suspended is present is carried only by the
        /// nullable value.
        /// </summary>
        private bool? IsSuspendedField;
        private int? LastScrubTimestampField;
        /// <summary>
        /// The LastScrubTimestamp setter sets this to true, including when XmlSerializer reads the
        /// element; while it is false, the serializer omits last-scrub-timestamp.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastScrubTimestampSpecified;
        private int? PercentageCompleteField;
        /// <summary>
        /// Works the same way for percentage-complete: assigning 45 sets the flag and writes 45,
        /// while never assigning leaves the element out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompleteSpecified;
        /// <summary>
        /// Holds the RAID group's identifier as raw text, unparsed.
        /// </summary>
        private string RaidGroupField;
        [global::System.Xml.Serialization.XmlElementAttribute("is-suspended")]
        public bool? IsSuspended {
            get {
                return this.IsSuspendedField;
            }
            set {
                this.IsSuspendedField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("last-scrub-timestamp")]
        public int? LastScrubTimestamp {
            get {
                return this.LastScrubTimestampField;
            }
            set {
                this.LastScrubTimestampField = value;
                this.LastScrubTimestampSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("percentage-complete")]
        public int? PercentageComplete {
            get {
                return this.PercentageCompleteField;
            }
            set {
                this.PercentageCompleteField = value;
                this.PercentageCompleteSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("raid-group")]
        public string RaidGroup {
            get {
                return this.RaidGroupField;
            }
            set {
                this.RaidGroupField = value;
            }
        }
    }
}
