/*
 * Maps mediascrub-detail-info: status and raid-group strings plus an optional completion
 * percentage.
 */
namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("mediascrub-detail-info")]
    public class MediascrubDetailInfo : NaSerializable {
        [XmlElement("mediascrub-status")]
        public string MediascrubStatus { get; set; }

        private int? percentageCompleteField;

        [XmlElement("percentage-complete")]
        public int? PercentageComplete {
            get { return percentageCompleteField; }
            // Assigning PercentageComplete, even to null, sets PercentageCompleteSpecified, which
            // XmlSerializer checks before writing percentage-complete.
            set {
                percentageCompleteField = value;
                PercentageCompleteSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool PercentageCompleteSpecified;

        /// <summary>
        /// RaidGroup is plain text with no flag; a null value is left out on writing.
        /// </summary>
        [XmlElement("raid-group")]
        public string RaidGroup { get; set; }
    }
}
