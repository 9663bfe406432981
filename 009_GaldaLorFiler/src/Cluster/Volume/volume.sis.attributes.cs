/*
 * Holds one volume's storage efficiency figures as read from or written to XML. These are kilobyte
 * totals saved by compression and deduplication, the matching whole-number percentages, and three
 * enable flags. Every nullable member is paired with a Specified flag that its setter raises, so
 * only values that were assigned or read are written back out. DeduplicationSpaceShared is the
 * exception: a plain decimal with no flag. The class only stores these figures and derives none of
 * them from the others.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
    [XmlRoot("volume-sis-attributes")]
    public partial class VolumeSisAttributes : NaSerializable
    {
        /// <summary>
        /// Kilobyte amounts are nullable decimals; for example, 1048576 KB saved is stored as that
        /// number, with no conversion to bytes or other units.
        /// </summary>
        private decimal? CompressionSpaceSavedField;
        /// <summary>
        /// Flags like this one are never written as elements; XmlSerializer reads them to decide
        /// whether the paired element is written, and sets them when that element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompressionSpaceSavedSpecified;
        private decimal? DeduplicationSpaceSavedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeduplicationSpaceSavedSpecified;
        /// <summary>
        /// Not nullable and with no Specified flag, so deduplication-space-shared is always
        /// written, defaulting to 0, and an absent element cannot be told apart from a reported 0.
        /// </summary>
        private decimal DeduplicationSpaceSharedField;
        private bool? IsSisLoggingEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisLoggingEnabledSpecified;
        private bool? IsSisStateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisStateEnabledSpecified;
        private bool? IsSisVolumeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSisVolumeSpecified;
        /// <summary>
        /// Percentages are ints, so a value such as 37 fits, but fractional text like 37.5 in the
        /// XML would fail to parse.
        /// </summary>
        private int? PercentageCompressionSpaceSavedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompressionSpaceSavedSpecified;
        private int? PercentageDeduplicationSpaceSavedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageDeduplicationSpaceSavedSpecified;
        private int? PercentageTotalSpaceSavedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageTotalSpaceSavedSpecified;
        /// <summary>
        /// Kept as received; nothing here checks that it equals the compression and deduplication
        /// figures combined.
        /// </summary>
        private decimal? TotalSpaceSavedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSpaceSavedSpecified;

        /// <summary>
        /// <para>Number of kilobytes saved by compression.</para>
        /// </summary>

        [XmlElement("compression-space-saved")]
        public decimal? CompressionSpaceSaved {
            get { return CompressionSpaceSavedField; }
            // Each setter stores the value and raises its flag, even for null. Clearing the flag
            // afterwards is the only way to omit an element that was set.
            set { CompressionSpaceSavedField = value; CompressionSpaceSavedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Number of kilobytes saved by deduplication.</para>
        /// </summary>

        [XmlElement("deduplication-space-saved")]
        public decimal? DeduplicationSpaceSaved {
            get { return DeduplicationSpaceSavedField; }
            set { DeduplicationSpaceSavedField = value; DeduplicationSpaceSavedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Number of kilobytes shared by deduplication.</para>
        /// </summary>

        [XmlElement("deduplication-space-shared")]
        public decimal DeduplicationSpaceShared {
            get { return DeduplicationSpaceSharedField; }
            // Unlike its neighbours, this setter raises no flag, because this member is serialized
            // regardless.
            set { DeduplicationSpaceSharedField = value; }
        }
        
        /// <summary>
        /// <para>Deduplication metadata change logging (enabled or
        /// disabled).</para>
        /// </summary>

        [XmlElement("is-sis-logging-enabled")]
        public bool? IsSisLoggingEnabled {
            get { return IsSisLoggingEnabledField; }
            set { IsSisLoggingEnabledField = value; IsSisLoggingEnabledSpecified = true; }
        }
        
        /// <summary>
        /// <para>Storage Efficiency state (enabled or disabled).</para>
        /// </summary>

        [XmlElement("is-sis-state-enabled")]
        public bool? IsSisStateEnabled {
            get { return IsSisStateEnabledField; }
            set { IsSisStateEnabledField = value; IsSisStateEnabledSpecified = true; }
        }
        
        /// <summary>
        /// <para>Is VOLUME configured for Storage Effiency or
        /// not?</para>
        /// </summary>

        [XmlElement("is-sis-volume")]
        public bool? IsSisVolume {
            get { return IsSisVolumeField; }
            set { IsSisVolumeField = value; IsSisVolumeSpecified = true; }
        }
        
        /// <summary>
        /// <para>Percentage of space in the volume saved by
        /// compression.</para>
        /// </summary>

        [XmlElement("percentage-compression-space-saved")]
        public int? PercentageCompressionSpaceSaved {
            get { return PercentageCompressionSpaceSavedField; }
            set { PercentageCompressionSpaceSavedField = value; PercentageCompressionSpaceSavedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Percentage of space in the volume saved by
        /// deduplication.</para>
        /// </summary>

        [XmlElement("percentage-deduplication-space-saved")]
        public int? PercentageDeduplicationSpaceSaved {
            get { return PercentageDeduplicationSpaceSavedField; }
            set { PercentageDeduplicationSpaceSavedField = value; PercentageDeduplicationSpaceSavedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Percentage of space in the volume saved by
        /// compression+deduplication.</para>
        /// </summary>

        [XmlElement("percentage-total-space-saved")]
        public int? PercentageTotalSpaceSaved {
            // Returns the stored percentage unchanged; no range check keeps it within 0 to 100.
            get { return PercentageTotalSpaceSavedField; }
            set { PercentageTotalSpaceSavedField = value; PercentageTotalSpaceSavedSpecified = true; }
        }
        
        /// <summary>
        /// <para>Number of kilobytes saved by compression and
        /// deduplication.</para>
        /// </summary>

        [XmlElement("total-space-saved")]
        public decimal? TotalSpaceSaved {
            get { return TotalSpaceSavedField; }
            set { TotalSpaceSavedField = value; TotalSpaceSavedSpecified = true; }
        }
        
    }
}
