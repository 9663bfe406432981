/*
 * Holds a volume's hybrid-cache settings as three strings that XmlSerializer maps to and from a
 * volume-hybrid-cache-attributes element, one child element per property.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Volume {
    using System = global::System;
    [XmlRoot("volume-hybrid-cache-attributes")]
    public partial class VolumeHybridCacheAttributes : NaSerializable{
        /// <summary>
        /// These backing fields are plain strings with no Specified flag, so a null value just
        /// leaves its element out of the serialized XML.
        /// </summary>
        private string CachingPolicyField;
        private string EligibilityField;
        private string WriteCacheIneligibilityReasonField;

    /// <summary>
    ///
    /// Policy for caching blocks
    ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("caching-policy")]
        public string CachingPolicy {
            get {
                return this.CachingPolicyField;
            }
            set {
                this.CachingPolicyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("eligibility")]
        public string Eligibility {
            get {
                return this.EligibilityField;
            }
            set {
                this.EligibilityField = value;
            }
        }

        /// <summary>
        /// Nothing here checks the value, so any string that is set is written as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("write-cache-ineligibility-reason")]
        public string WriteCacheIneligibilityReason {
            get {
                return this.WriteCacheIneligibilityReasonField;
            }
            set {
                this.WriteCacheIneligibilityReasonField = value;
            }
        }
    }
}
