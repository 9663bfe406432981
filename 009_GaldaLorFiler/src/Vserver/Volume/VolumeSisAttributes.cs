using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume {
    /// <summary>
    /// Type to hold information about attributes that are associated
    /// with any volume that has ever had some sort of deduplication
    /// managed operations on it.
    /// </summary>
    [XmlRootAttribute("volume-sis-attributes")]
    public partial class VolumeSisAttributes : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompressionSpaceSavedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeduplicationSpaceSavedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisLoggingEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisStateEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisVolumeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompressionSpaceSavedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageDeduplicationSpaceSavedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageTotalSpaceSavedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSpaceSavedSpecified;
        //  Number of bytes saved due to compression savings.
        private Nullable<Decimal> CompressionSpaceSavedField;
        /// <summary>
        /// Byte counts are Decimal, so values past the Int64 range still parse.
        /// </summary>
        [XmlElement("compression-space-saved")]
        public Nullable<Decimal> CompressionSpaceSaved {
            get {
                return CompressionSpaceSavedField;
            }
            set {
                CompressionSpaceSavedField = value;
                // Assigning, even null, flags CompressionSpaceSavedSpecified. The same pattern
                // holds for every nullable member below.
                CompressionSpaceSavedSpecified = true;
            }
        }

        //  Number of bytes saved due to deduplication.
        private Nullable<Decimal> DeduplicationSpaceSavedField;
        [XmlElement("deduplication-space-saved")]
        public Nullable<Decimal> DeduplicationSpaceSaved {
            get {
                return DeduplicationSpaceSavedField;
            }
            set {
                DeduplicationSpaceSavedField = value;
                DeduplicationSpaceSavedSpecified = true;
            }
        }

        //  Number of bytes saved by sharing within the volume.
        private Decimal DeduplicationSpaceSharedField;
        /// <summary>
        /// Plain Decimal with no Specified flag. When the element is absent this reads 0, which
        /// looks the same as a real zero saving.
        /// </summary>
        [XmlElement("deduplication-space-shared")]
        public Decimal DeduplicationSpaceShared {
            get {
                return DeduplicationSpaceSharedField;
            }
            set {
                DeduplicationSpaceSharedField = value;
            }
        }

        // Flag indicating whether SIS logging is enabled on the volume.
        private Nullable<bool> IsSisLoggingEnabledField;
        [XmlElement("is-sis-logging-enabled")]
        public Nullable<bool> IsSisLoggingEnabled {
            get {
                return IsSisLoggingEnabledField;
            }
            set {
                IsSisLoggingEnabledField = value;
                IsSisLoggingEnabledSpecified = true;
            }
        }

        // Flag indicating whether SIS is enabled or disabled on the volume.
        private Nullable<bool> IsSisStateEnabledField;
        [XmlElement("is-sis-state-enabled")]
        public Nullable<bool> IsSisStateEnabled {
            get {
                return IsSisStateEnabledField;
            }
            set {
                IsSisStateEnabledField = value;
                IsSisStateEnabledSpecified = true;
            }
        }

        // Flag indicating whether the volume is enabled for sis operations.
        private Nullable<bool> IsSisVolumeField;
        [XmlElement("is-sis-volume")]
        public Nullable<bool> IsSisVolume {
            get {
                return IsSisVolumeField;
            }
            set {
                IsSisVolumeField = value;
                IsSisVolumeSpecified = true;
            }
        }

        //  Percent of bytes saved due to compression savings,
        // calculated as PercentageTotalSaved - PercentageDeuplicationSaved.
        private Nullable<int> PercentageCompressionSpaceSavedField;
        /// <summary>
        /// Derived as total minus deduplication percentage. Example: total 60 and deduplication 45
        /// give 15. Null when either part is not reported.
        /// </summary>
        [XmlElement("percentage-compression-space-saved")]
        public Nullable<int> PercentageCompressionSpaceSaved {
            get {
                return PercentageCompressionSpaceSavedField;
            }
            set {
                PercentageCompressionSpaceSavedField = value;
                PercentageCompressionSpaceSavedSpecified = true;
            }
        }

        //  Percent of bytes saved due to deduplication (0-100).
        private Nullable<int> PercentageDeduplicationSpaceSavedField;
        /// <summary>
        /// Whole percent from 0 to 100, not a fraction. Example: 45 means 45%, not 0.45.
        /// </summary>
        [XmlElement("percentage-deduplication-space-saved")]
        public Nullable<int> PercentageDeduplicationSpaceSaved {
            get {
                return PercentageDeduplicationSpaceSavedField;
            }
            set {
                PercentageDeduplicationSpaceSavedField = value;
                PercentageDeduplicationSpaceSavedSpecified = true;
            }
        }

        //  Percent of bytes saved overall (0-100).
        private Nullable<int> PercentageTotalSpaceSavedField;
        /// <summary>
        /// Same 0 to 100 scale. It is the minuend in the compression percentage above.
        /// </summary>
        [XmlElement("percentage-total-space-saved")]
        public Nullable<int> PercentageTotalSpaceSaved {
            get {
                return PercentageTotalSpaceSavedField;
            }
            set {
                PercentageTotalSpaceSavedField = value;
                PercentageTotalSpaceSavedSpecified = true;
            }
        }

        //  Number of bytes saved overall.
        private Nullable<Decimal> TotalSpaceSavedField;
        [XmlElement("total-space-saved")]
        public Nullable<Decimal> TotalSpaceSaved {
            get {
                return TotalSpaceSavedField;
            }
            set {
                TotalSpaceSavedField = value;
                TotalSpaceSavedSpecified = true;
            }
        }
    }
}
